using BreakInfinity;
using SaveSystem;
using UnityEngine;
using UnityEngine.Events;

namespace Currency
{
    /// <summary>
    /// A balance of one currency. ValueChanges carries the new balance on every change, Added the
    /// amount of each gain.
    /// </summary>
    public abstract class CurrencyBase : MonoBehaviour, ISaveable<CurrencySaveData>
    {
        public BigDouble Value { get; private set; }

        public event UnityAction<BigDouble> ValueChanges;
        public event UnityAction<BigDouble> Added;

        public void Add(BigDouble amount)
        {
            Value += amount;
            Added?.Invoke(amount);
            ValueChanges?.Invoke(Value);
        }

        public bool CanGet(BigDouble amount)
        {
            return Value >= amount;
        }

        /// <summary>
        /// Spends the amount; callers check CanGet first.
        /// </summary>
        public void Get(BigDouble amount)
        {
            Value -= amount;
            ValueChanges?.Invoke(Value);
        }

        public CurrencySaveData Save()
        {
            return new CurrencySaveData { Value = Value };
        }

        public void Load(CurrencySaveData save)
        {
            Value = save.Value;
            ValueChanges?.Invoke(Value);
        }
    }
}
