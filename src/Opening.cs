/*
 * Opening screen. If a settings save already exists, it jumps straight to scene 1. Otherwise,
 * choosing a language writes default settings, fades the screen and opens scene 1 one second
 * later.
 */
using System.Collections;
using UnityEngine;

public class Opening : MonoBehaviour
{
    [SerializeField] private SceneLoader _sceneLoader;
    [SerializeField] private FX.FadePanel _fadePanel;

    private void Start()
    {
        if (SaveSystem.Saver.IsFileExist("settings"))
            _sceneLoader.Open(1);
    }

    public void ChoseLanguage(int language)
    {
        // Writing the settings file here is what makes Start skip this screen on the next launch.
        SaveSystem.Saver.SaveData(new SaveSystem.SettingsSaveData(), "settings");
        StartCoroutine(LoadRoutine(language));
    }

    public IEnumerator LoadRoutine(int language)
    {
        _fadePanel.FadeIn();
        yield return new WaitForSeconds(1f);
        _sceneLoader.Open(1);
    }
}
