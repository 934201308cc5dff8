/*
 * Mirrors AbilityRow on screen: slot changes set the icon of the matching view, and selection
 * events recolour the frames.
 */
using UnityEngine;

public sealed class AbilityRowView : MonoBehaviour
{
    [SerializeField] private AbilityRow _row;
    [SerializeField] private AllAbilities _allAbilities;
    [SerializeField] private AbilityRowCellView[] _views;

    private void OnEnable()
    {
        _row.AbilityChanges += OnAbilityChanges;
        _row.Selected += OnSelected;
        _row.Deselected += OnDeselected;
    }

    private void OnDisable()
    {
        _row.AbilityChanges -= OnAbilityChanges;
        _row.Selected -= OnSelected;
        _row.Deselected -= OnDeselected;
    }

    private void OnAbilityChanges(int cellIndex, int abilityIndex)
    {
        // abilityIndex is the position in AllAbilities that the row sends, and views are matched
        // to the row's cells by array position.
        _views[cellIndex].SetIcon(_allAbilities[abilityIndex].Icon);
    }

    private void OnDeselected(int index)
    {
        _views[index].Deselect();
    }

    private void OnSelected(int index)
    {
        _views[index].Select();
    }
}
