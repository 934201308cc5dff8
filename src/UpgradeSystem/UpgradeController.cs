/*
 * Bundles an upgrade with the view that shows it and the condition that decides whether that view
 * is visible.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UpgradeSystem.Conditions;
using UserInterface;

namespace UpgradeSystem
{
    [Serializable]
    public sealed class UpgradeController
    {
        [field: SerializeField] public Upgrade Upgrade { get; private set; }
        [field: SerializeField] public UpgradeView View { get; private set; }
        [field: SerializeField] public UpgradeConditionBase Condition { get; private set; }

        public void Enable()
        {
            // Every ValuesChanged from the upgrade refreshes the view, including the one that Init
            // raises.
            Upgrade.ValuesChanged += View.OnValuesChanged;
        }

        public void Disable()
        {
            Upgrade.ValuesChanged -= View.OnValuesChanged;
        }

        public void UpdateVisibility(IUpgradeHandler upgradeHandler)
        {
            // Deactivates the view's GameObject while the condition fails and reactivates it when
            // the condition passes.
            View.gameObject.SetActive(Condition.IsAwailiable(upgradeHandler));
        }
    }
}
