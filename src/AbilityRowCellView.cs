/*
 * Visual for one row slot: the frame turns green when selected and red when deselected, and the
 * icon shows its ability.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityRowCellView : MonoBehaviour
{
    [SerializeField] private Image _frame;
    [SerializeField] private Image _icon;

    internal void Select()
    {
        _frame.color = Color.green;
    }

    internal void Deselect()
    {
        _frame.color = Color.red;
    }

    internal void SetIcon(Sprite icon)
    {
        _icon.sprite = icon;
    }
}
