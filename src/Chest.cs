/*
 * Clicking raises Clicked, then grants the player one random item through the loot spawner.
 */
using UnityEngine;
using UnityEngine.Events;

public sealed class Chest : MonoBehaviour
{
    public event UnityAction Clicked;
    [SerializeField] private LootSpawner _lootSpawner;
    [SerializeField] private Player _player;

    public void Click()
    {
        Clicked?.Invoke();
        _lootSpawner.AddItem(_player);
    }
}
