/*
 * Polls the keyboard every frame and opens a window through WindowsController for each bound key
 * pressed in that frame. Keys and windows are set in the inspector, with the defaults shown below.
 * The abilities key does nothing until ActivateAbilities has been called.
 */
using UnityEngine;

namespace UserInterface
{
    public class UserInput:MonoBehaviour
    { 
        [Header("Keys")]
        [SerializeField] private KeyCode _pause = KeyCode.Escape;
        [SerializeField] private KeyCode _upgrades = KeyCode.E;
        [SerializeField] private KeyCode _inventory = KeyCode.I;
        [SerializeField] private KeyCode _skills = KeyCode.S;
        [SerializeField] private KeyCode _abilities= KeyCode.A;
        [SerializeField] private KeyCode _statistic = KeyCode.J;
        [SerializeField] private KeyCode _bestiarium = KeyCode.B;

        [Header("Windows")]
        [SerializeField] private Window _menuWindow;
        [SerializeField] private Window _upgradeWindow;
        [SerializeField] private Window _inventoryWindow;
        [SerializeField] private Window _skillsWindow;
        [SerializeField] private Window _abilitiesWindow;
        [SerializeField] private Window _statisticWindow;
        [SerializeField] private Window _bestiariumWindow;

        [Header("Components")]
        [SerializeField] private WindowsController _windowsController;

        /// <summary>
        /// False until ActivateAbilities runs, and it gates only the abilities key.
        /// </summary>
        private bool _isAbilitiesEnabled;

        private void Update()
        {
            ReadInput();
        }

        private void ReadInput()
        {
            // The checks are independent ifs, so several keys pressed in the same frame each call
            // Open in this order, with the statistic window opened last.
            if (Input.GetKeyDown(_pause))
            {
                _windowsController.Open(_menuWindow);
            }

            if (Input.GetKeyDown(_upgrades))
            {
                _windowsController.Open(_upgradeWindow);
            }

            if (Input.GetKeyDown(_inventory))
            {
                _windowsController.Open(_inventoryWindow);
            }

            if (Input.GetKeyDown(_skills))
            {
                _windowsController.Open(_skillsWindow);
            }

            if (Input.GetKeyDown(_abilities) && _isAbilitiesEnabled)
            {
                _windowsController.Open(_abilitiesWindow);
            }

            if (Input.GetKeyDown(_bestiarium))
            {
                _windowsController.Open(_bestiariumWindow);
            }

            if (Input.GetKeyDown(_statistic))
            {
                _windowsController.Open(_statisticWindow);
            }
        }

        /// <summary>
        /// Turns on the abilities shortcut for the rest of this component's life. Nothing in this
        /// class turns it off again.
        /// </summary>
        public void ActivateAbilities()
        {
            _isAbilitiesEnabled = true;
        }
    }
}
