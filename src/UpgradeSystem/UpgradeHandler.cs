/*
 * Owns every upgrade controller, buys upgrades with soft currency, and saves and loads their
 * levels. OnEnable hooks each view to its upgrade before Start runs Init, so the first computed
 * values reach the views. Visibility is rechecked after each purchase, reset and load, because
 * conditions read other upgrades' levels. A purchase validates the index, checks affordability,
 * takes the cost, levels the upgrade up and raises Upgraded. Saves hold only levels, and value and
 * cost are recomputed from the formulas on load.
 */
using Currency;
using System;
using UnityEngine;
using UnityEngine.Events;
using SaveSystem;

namespace UpgradeSystem
{
    public class UpgradeHandler : MonoBehaviour,IUpgradeHandler,ISaveable<UpgradeSaveData>
    {
        private const int DefoultUpgradeLevel = 1;

        [SerializeField] private SoftCurrency _softCurrency;
        [SerializeField] private UpgradeController[] _upgradeControllers;
        
        /// <summary>
        /// Casts the enum to an array index, so the inspector array must list controllers in
        /// UpgradesNames order. Conditions read levels through this indexer.
        /// </summary>
        public UpgradeController this[UpgradesNames name] => _upgradeControllers[(int)name];

        public event UnityAction NotEnoughGold;
        public event UnityAction Upgraded;

        private void OnEnable()
        {
            foreach (var upgrade in _upgradeControllers)
            {
                upgrade.Enable();
            }
        }

        private void Start()
        {
            foreach (var upgrade in _upgradeControllers)
            {
                upgrade.Upgrade.Init();
            }

            UpdateVisibility();
        }

        private void OnDisable()
        {
            foreach (var upgrade in _upgradeControllers)
            {
                upgrade.Disable();
            }
        }

        /// <summary>
        /// An out-of-range index throws instead of being ignored. An unaffordable upgrade only
        /// raises NotEnoughGold and changes nothing.
        /// </summary>
        public void TryUpgrade(int index)
        {
            if (!IsValidIndex(index))
            {
                throw new Exception($"Index: {index} is Invalid.");
            }

            if (!HasEnoughGold(index))
            {
                NotEnoughGold?.Invoke();
                return;
            }

            Upgrade(index);
        }

        private bool IsValidIndex(int index)
        {
            return index >= 0 && index < _upgradeControllers.Length;
        }

        private bool HasEnoughGold(int index)
        {
            return _softCurrency.CanGet(_upgradeControllers[index].Upgrade.Cost);
        }

        private void Upgrade(int index)
        {
            // The cost is taken at the current level before Upgarade raises Level and recomputes
            // Cost. Swapping these two lines would charge the next level's price.
            _softCurrency.Get(_upgradeControllers[index].Upgrade.Cost);
            _upgradeControllers[index].Upgrade.Upgarade();
            Upgraded?.Invoke();
            // Rechecked last because the new level may now satisfy a LevelUpgradeCondition on
            // another upgrade.
            UpdateVisibility();
        }

        private void UpdateVisibility()
        {
            foreach (var upgrade in _upgradeControllers)
            {
                upgrade.UpdateVisibility(this);
            }
        }

        /// <summary>
        /// Resets every upgrade to level 1 and not to 0, then rechecks visibility against the reset
        /// levels.
        /// </summary>
        internal void OnRestartPlus()
        {
            foreach (var upgrade in _upgradeControllers)
            {
                // SetLevel recomputes value and cost and raises ValuesChanged, so each enabled
                // view refreshes as its upgrade is reset.
                upgrade.Upgrade.SetLevel(DefoultUpgradeLevel);
            }

            UpdateVisibility();
        }

        public UpgradeSaveData Save()
        {
            var save = new UpgradeSaveData();

            foreach (var upgrade in _upgradeControllers)
            {
                // Levels are appended in controller order, and Load relies on that same order.
                save.Levels.Add(upgrade.Upgrade.Level);
            }

            return save;
        }

        public void Load(UpgradeSaveData save)
        {
            // Loops over the saved count, so controllers beyond it keep their current levels. The
            // save must not hold more levels than there are controllers.
            for (int i = 0; i < save.Levels.Count; i++)
            {
                _upgradeControllers[i].Upgrade.SetLevel(save.Levels[i]);
            }

            UpdateVisibility();
        }
    }
}
