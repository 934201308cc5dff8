/*
 * Grants loot: it picks a random item from the list chosen by CalculateIndex and adds one of it to
 * the player inventory.
 */
using System;
using UnityEngine;

[Serializable]
public sealed class LootSpawner
{
    [SerializeField] private Inventory.PlayerInventory _inventory;
    [SerializeField] private Inventory.ItemsList[] _itemsLists;

    public void AddItem(Player player)
    {
        var index = CalculateIndex(player);
        var item = _itemsLists[index].GetRandom();
        _inventory.AddItem(item, 1);
    }

    private int CalculateIndex(Player player)
    {
        return 0;
    }
}
