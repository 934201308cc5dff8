/*
 * Drives the screens after the player dies. On Died it shows one object after one second and a
 * button after another second. Continue then hides the fade panel, turns off user input, opens the
 * skills panel with its close button hidden, and shows the restart button.
 */
using System.Collections;
using UnityEngine;
using UserInterface;

public class DeathMediator : MonoBehaviour
{
    [SerializeField] private Player _player;
    [SerializeField] private GameObject _fadePanel;
    [SerializeField] private GameObject _gevaterTot;
    [SerializeField] private GameObject _button;
    [SerializeField] private UserInput _userInput;
    [SerializeField] private GameObject _skillsPanel;
    [SerializeField] private GameObject _closeButton;
    [SerializeField] private RestartButton _restartButton;

    private void OnEnable()
    {
        _player.Died += OnPlayerDied;
    }

    private void OnDisable()
    {
        _player.Died -= OnPlayerDied;
    }

    private void OnPlayerDied()
    {
        // The routine runs on this component, so it stops if this object is deactivated partway
        // through.
        StartCoroutine(DeathRoutine());
    }

    public void OnButtonPressed()
    {
        _fadePanel.SetActive(false);
    }

    private IEnumerator DeathRoutine()
    {
        yield return new WaitForSeconds(1);
        _gevaterTot.SetActive(true);
        yield return new WaitForSeconds(1);
        _button.SetActive(true);

    }

    public void Continue()
    {
        _fadePanel.SetActive(false);
        _userInput.enabled = false;
        _skillsPanel.SetActive(true);
        _closeButton.SetActive(false);
        _restartButton.gameObject.SetActive(true);
    }
}
