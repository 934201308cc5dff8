/*
 * A configurable ability asset. Using it runs each of its actions in array order against the
 * player and enemy, then charges its Cost to the turn counter.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Ability", menuName = "ScriptableObject / Abilities / Ability")]
public class Ability : ScriptableObject
{
    [field: SerializeField] public int Id { get; private set; }
    [field: SerializeField] public string Name { get; private set; }
    [field: SerializeField] public string Description { get; private set; }
    [field: SerializeField] public Sprite Icon { get; private set; }
    [SerializeField] private AbilityActionBase[] _actions;
    [field: SerializeField] public float Cost { get; private set; }

    /// <summary>
    /// Cost is charged once per use, after all actions have run.
    /// </summary>
    public void Aplly(Enemy enemy, Player player, TurnCounter counter)
    {
        foreach(var action in _actions)
        {
            action.Apply(player, enemy);
        }
        counter.ApplyAction(Cost);
    }
}
