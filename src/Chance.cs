/*
 * One weighted entry for enemy selection: an enemy type and its weight.
 */
using System;
using UnityEngine;

[Serializable]
public sealed class Chance
{
    [field: SerializeField] public EnemyData Data { get; private set; }
    [field: SerializeField] public float Width { get; private set; }
}
