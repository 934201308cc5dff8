/*
 * Grants hard currency at the start of certain levels, with the reward growing logarithmically.
 */
using UnityEngine;
using Currency;

public sealed class TurnMediator : MonoBehaviour
{
    [SerializeField] private Field _field;
    [SerializeField] private HardCurrency _hardCurrency;

    private void OnEnable()
    {
        _field.NextLevelStarted += OnNextLevelStarted;
    }
    private void OnDisable()
    {
        _field.NextLevelStarted -= OnNextLevelStarted;
    }

    private void OnNextLevelStarted(int level)
    {        
        // This pays at levels 6, 11, 16 and so on. The level/5 term uses integer division: level 6
        // gives log2(1) = 0, paying 1; level 11 gives 2, paying 2; level 21 gives 4, paying 3.
        if ((level-1) % 5 == 0 && level >= 5)
            _hardCurrency.Add(1 + Mathf.FloorToInt(Mathf.Log(level/5, 2)));
    }


}
