/*
 * Holds the ability chosen for each row slot and uses them in turn. Slots report drops and clears,
 * which update the stored ability and raise AbilityChanges. Apply uses the selected slot and then
 * moves the selection on, raising Deselected and Selected for the view.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public sealed class AbilityRow : MonoBehaviour
{
    [SerializeField] private AbilityRowCell[] _cells;
    [SerializeField] private AllAbilities _allAbilities;
    [SerializeField] private Ability[] _abilities;
    int _index;

    public event UnityAction<int, int> AbilityChanges;
    public event UnityAction<int> Deselected;
    public event UnityAction<int> Selected;

    private void Awake()
    {
        // Every slot starts with the first ability in AllAbilities, and a slot gets that same
        // ability again after it is cleared.
        _abilities = new Ability[_cells.Length];
        for (int i = 0; i < _cells.Length; i++)
        {
            _abilities[i] = _allAbilities[0];
        }
    }

    private void OnEnable()
    {
        foreach (var cell in _cells)
        {
            cell.Droped += OnDroped;
            cell.Cleared += OnCleared;
        }
    }

    private void Start()
    {
        // Announces the starting selection, index 0, once so that the first slot is highlighted.
        Selected?.Invoke(_index);
    }

    private void OnDisable()
    {
        foreach (var cell in _cells)
        {
            cell.Droped -= OnDroped;
            cell.Cleared -= OnCleared;
        }
    }

    private void OnCleared(BaseDrop drop)
    {
        var index = GetIndex(drop);
        _abilities[index] = _allAbilities[0];
        AbilityChanges?.Invoke(index, 0);
    }

    private void OnDroped(BaseDrop drop, int index)
    {
        var dropIndex = GetIndex(drop);
        // index is the dropped ability's Id, used as a position in AllAbilities, so each Id must
        // equal its position there.
        _abilities[dropIndex] = _allAbilities[index];
        AbilityChanges?.Invoke(dropIndex, index);
    }

    private int GetIndex(BaseDrop drop)
    {
        for (int i = 0; i < _cells.Length; i++)
        {
            if (_cells[i] == drop) return i;
        }
        throw new Exception("Invalid Raw Cell index. Add raw Cell to cells Array");
    }

    public void Apply(Enemy enemy, Player player, TurnCounter counter)
    {
        var ability = _abilities[_index];
        ability.Aplly(enemy, player, counter);
        IncreaseIndex();
    }

    private void IncreaseIndex()
    {
        Deselected?.Invoke(_index);
        _index++;
        // Wraps around: with three slots, index 2 becomes 3 and then 0.
        _index %= _abilities.Length;
        Selected?.Invoke(_index);
    }
}
