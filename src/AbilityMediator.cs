/*
 * Links hover events from the ability tiles to the description label: hovering shows the ability's
 * Description and leaving blanks the label.
 */
using UnityEngine;

public class AbilityMediator : MonoBehaviour
{
    [SerializeField] private AbilityRow _row;
    [SerializeField] private AbilityCell[] _cells;
    [SerializeField] private AbilityDiscriptionText _discriptionText;

    /// <summary>
    /// Handlers are attached here and detached in OnDisable, so a disabled mediator stops updating
    /// the label.
    /// </summary>
    private void OnEnable()
    {
        foreach(var cell in _cells)
        {
            cell.Entered += OnCellEntered;
            cell.Exited += OnCellExited;
        }
    }

    private void OnDisable()
    {
        foreach(var cell in _cells)
        {
            cell.Entered -= OnCellEntered;
            cell.Exited -= OnCellExited;
        }
    }

    private void OnCellExited()
    {
        _discriptionText.SetText(string.Empty);
    }

    private void OnCellEntered(Ability ability)
    {
        _discriptionText.SetText(ability.Description);
    }
}
