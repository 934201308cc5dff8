/*
 * Read-only view of an upgrade: its level, cost, current value and next value.
 */
using BreakInfinity;

namespace UpgradeSystem
{
    public interface IUpgradeReadOnly
    {
        int Level { get; }
        BigDouble Cost { get; }
        BigDouble Value { get; }
        BigDouble NextValue { get; }
    }
}
