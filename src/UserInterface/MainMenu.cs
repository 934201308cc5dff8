/*
 * Main menu actions: start a new game, continue a saved one, or quit. The Continue button is
 * hidden when no save file exists. Starting a new game over an existing save first opens a
 * confirmation window instead of deleting the save.
 */
using SaveSystem;
using UnityEngine;

namespace UserInterface
{
    public class MainMenu:MonoBehaviour
    {
        private const string SaveFileName = "save";
        private const int SceneToLoad = 1;

        [SerializeField] private SceneLoader _sceneLoader;
        [SerializeField] private GameObject _continueButton;
        [SerializeField] private Window _confirmWindow;
        [SerializeField] private WindowsController _windowsController;

        private void Start()
        {
            if (Saver.IsFileExist(SaveFileName) == false)
            {
                _continueButton.SetActive(false);
            }
        }

        public void OnNewGameClick()
        {
            if (Saver.IsFileExist(SaveFileName))
            {
                _windowsController.Open(_confirmWindow);
            }
            else
            {
                StartNewGame();
            }
        }

        /// <summary>
        /// Deletes the save before opening the scene, so no save file remains when the scene opens.
        /// </summary>
        public void StartNewGame()
        {
            if (Saver.IsFileExist(SaveFileName))
            {
                Saver.DeleteFile(SaveFileName);
            }

            Load();
        }

        /// <summary>
        /// Opens scene SceneToLoad without touching the save file, so any existing save stays in
        /// place.
        /// </summary>
        public void Load()
        {
            _sceneLoader.Open(SceneToLoad);
        }

        public void Quit()
        {
            // Application.Quit has no effect inside the Unity editor.
            Application.Quit();
        }
    }
}
