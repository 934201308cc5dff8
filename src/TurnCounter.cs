/*
 * Holds a turn's action points. Each action subtracts its cost, and when the points reach zero the
 * counter refills to the max and raises TurnEndet.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public sealed class TurnCounter
{
    private float _max = 3f;
    private float _value = 3f;

    public event UnityAction TurnEndet;

    public void ApplyAction(float cost)
    {
        _value -= cost;

        // Overspend is not carried over. For example, 3 − 2 − 2 = −1, which still refills to 3.
        if (_value > 0)
            return;

        Reset();
        TurnEndet?.Invoke();
    }

    public void Reset()
    {
        _value = _max;
    }

    public void Reset(float newMax)
    {
        _max = newMax;
        Reset();
    }
}
