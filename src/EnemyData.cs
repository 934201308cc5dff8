/*
 * Settings for one enemy type, which Enemy scales by level: HP times five times level,
 * ArmorMultiplier per twenty levels plus ArmorModifier, and Damage per five levels. Saves store
 * the Id.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EnemyData", menuName = "ScriptableObject / Enemies / EnemyData")]
public sealed class EnemyData : ScriptableObject
{
    [Header("Data")]
    [field: SerializeField] public int Id { get; private set; }
    [field: SerializeField] public string Name { get; private set; }
    [field: SerializeField] public Sprite Sprite { get; private set; }

    [Header("Modifiers")]
    [field: SerializeField] public float HP { get; private set; }
    [field: SerializeField] public float ArmorMultiplier { get; private set; }
    [field: SerializeField] public float ArmorModifier { get; private set; }
    [field: SerializeField] public float Damage { get; private set; }
}
