/*
 * Owns the skill list and spends hard currency to upgrade skills by index. On Start it initializes
 * each controller and refreshes every view against the current balance. After that, any balance
 * change, upgrade or load refreshes them again, so availability and frame colours follow the
 * currency. It saves and restores skill levels as a list in array order, and on player death it
 * shows the restart button and re-enables every skill button.
 */
using System;
using BreakInfinity;
using SaveSystem;
using UnityEngine;
using UnityEngine.Events;

namespace SkillSystem
{
    public class SkillsHandler : MonoBehaviour, ISkillHandler, ISaveable<SkillSaveData>
    {
        [SerializeField] private Currency.HardCurrency _hardCurrency;
        [SerializeField] private SkillController[] _skillControllers;
        [SerializeField] private Player _player;
        [SerializeField] private UserInterface.RestartButton _restartButton;
        public event UnityAction NotEnoughGold;

        /// <summary>
        /// Indexed by array position; SkillLevelCondition looks skills up here by their data Id.
        /// </summary>
        public SkillController this[int index] => _skillControllers[index];

        /// <summary>
        /// Starting health is the first skill's value, so slot 0 must hold the skill that sets it.
        /// </summary>
        public BigDouble InitialHP => _skillControllers[0].Skill.GetValue();

        private void OnEnable()
        {
            _player.Died += OnRestarted;
           _hardCurrency.ValueChanges += OnValueChanges;
        }

        private void Start()
        {
            foreach (var skillController in _skillControllers)
            {
                skillController.Init();
            }
            UpdateVisibility(_hardCurrency.Value);
        }


        private void OnDisable()
        {
            _player.Died -= OnRestarted;
            _hardCurrency.ValueChanges -= OnValueChanges;
        }

        private void OnRestarted()
        {
            _restartButton.Show();
            foreach (var skillController in _skillControllers)
            {
                skillController.View.EnableButton();
            }
        }

        private void OnValueChanges(BigDouble amount)
        {
            UpdateVisibility(amount);
        }

        public void TryUpgrade(int index)
        {
            if (!IsValidIndex(index))
            {
                // An out-of-range index throws, while a shortage raises NotEnoughGold and leaves
                // the level and balance unchanged.
                throw new Exception($"Index: {index} is Invalid.");
            }
            
            if (!HasEnoughGold(_skillControllers[index].Skill))
            {
                NotEnoughGold?.Invoke();
                return;
            }
            
            Upgrade(index);
        }

        private void Upgrade(int index)
        {
            Skill skill = _skillControllers[index].Skill;
            // Pays for the current level before raising it; for example, at level 3 this charges
            // Costs[3] and then the level becomes 4.
            _hardCurrency.Get(skill.Data.GetCost(skill.Level));
            skill.Upgarade();
            
            // The spend has already changed the balance, and this refresh also picks up the new
            // level.
            UpdateVisibility(_hardCurrency.Value);
        }

        private void UpdateVisibility(BigDouble amount)
        {
            foreach (var skillController in _skillControllers)
            {
                skillController.UpdateVisibility(amount,this);
            }
        }

        private bool IsValidIndex(int i)
        {
            return i >= 0 && i < _skillControllers.Length;
        }

        private bool HasEnoughGold(Skill skill)
        {
            return _hardCurrency.CanGet(skill.Data.GetCost(skill.Level));
        }

        public void Load(SkillSaveData save)
        {
            for (int i = 0; i < _skillControllers.Length; i++)
            {
                // Levels map to controllers by position, so the saved list must have at least as
                // many entries as the array.
                _skillControllers[i].Skill.SetLevel(save.Levels[i]);
            }
            UpdateVisibility(_hardCurrency.Value);
        }

        public SkillSaveData Save()
        {
            var result = new SkillSaveData();

            foreach (var controller in _skillControllers)
            {
                result.Levels.Add(controller.Skill.Level);
            }

            return result;
        }
    }
}
