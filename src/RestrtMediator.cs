/*
 * When the restart button fires, this resets currency, upgrades, field, inventory and player,
 * saves the reset state, then reloads the active scene.
 */
using SaveSystem;
using UnityEngine;
using UpgradeSystem;
using UserInterface;
using Inventory;

public sealed class RestrtMediator : MonoBehaviour
{
    [SerializeField] private RestartButton _restartButton;
    [SerializeField] private SaveMediator _saveMediator;
    [SerializeField] private SceneLoader _sceneLoader;

    public Currency.SoftCurrency SoftCurrency;
    public UpgradeHandler Upgrades;
    public Field Field;
    public PlayerInventory Inventory;
    public Player Player;

    private void OnEnable()
    {
        _restartButton.Restarted += OnRestarted;
    }

    private void OnDisable()
    {
        _restartButton.Restarted -= OnRestarted;
    }

    private void OnRestarted()
    {
        SoftCurrency.OnRestartPlus();
        Upgrades.OnRestartPlus();
        Field.OnRestartPlus();
        Inventory.OnRestartPlus();
        Player.OnRestartPlus();
        // The save must come after every reset and before the reload, so that the reloaded scene
        // reads the reset values.
        _saveMediator.Save();
        _sceneLoader.Restart();
    }
}
