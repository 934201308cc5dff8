/*
 * Declares an empty inventory contract that asks nothing of its implementers.
 */
namespace Inventory
{
    public interface IInventory
    {
    }
}
