/*
 * Models one enemy's combat state. Stats come from a level and an EnemyData asset, and damage and
 * healing change CurrentHP and raise events. Ability actions call TakeDamage or Kill or attach
 * effects, and a caller must drive Tick to advance effects and remove the finished ones.
 */
using BreakInfinity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public sealed class Enemy : SaveSystem.ISaveable<SaveSystem.EnemySaveData>, IEffectRecepient
{
    public BigDouble MaxHP {  get; private set; }
    public BigDouble CurrentHP { get; private set; }
    public BigDouble Armor { get; private set; }
    public BigDouble Damage { get; private set; }

    public EnemyData Data { get; private set; }

    /// <summary>
    /// Counts active stuns, so overlapping stuns keep the enemy stunned until each one is removed.
    /// </summary>
    private int _stunAmounts;


    private readonly List<BaseEffect> _effects = new List<BaseEffect>();

    public event UnityAction HPChanged;
    public event UnityAction<BigDouble> DamageTaken;
    public event UnityAction<Enemy> Died;

    public Enemy(BigDouble level, EnemyData data)
    {
        Data = data;
        // Example: at level 12, an HP multiplier of 2 gives MaxHP 120. Armor uses floor(12/20)=0,
        // so it equals ArmorModifier, and Damage is (2+1) times data.Damage.
        MaxHP = BigDouble.Round(level * 5 * data.HP);
        CurrentHP = MaxHP;
        Armor = BigDouble.Floor(level / 20) * data.ArmorMultiplier + data.ArmorModifier;
        Damage = (BigDouble.Floor(level / 5) + 1) * data.Damage;
    }

    public void TakeDamage(IPlayerReadOnly player, float abilityModifier = 1)
    {
        var damage = CalculateDamage(player, abilityModifier);
        TakeDamage(damage);
    }

    public void TakeDamage(BigDouble damage)
    {
        CurrentHP -= damage;
        DamageTaken?.Invoke(damage);
        HPChanged?.Invoke();

        // Died is raised on every hit that leaves HP at zero or below, not only on the first.
        if (CurrentHP <= 0)
        {
            Died?.Invoke(this);
        }
    }

    public bool CanAct()
    {
        return _stunAmounts <= 0;
    }
    
    public void Kill()
    {
        // Goes through the plain damage path, so armor is skipped and all damage events fire.
        TakeDamage(MaxHP);
    }

    /// <summary>
    /// Rolls between min and max, scales by the modifier and by the crit multiplier on a crit,
    /// subtracts armor, and floors at zero.
    /// </summary>
    private BigDouble CalculateDamage(IPlayerReadOnly player, float abilityModifier)
    {
        var minDamage = player.MinDamage;
        var damageRange = player.MaxDamage - player.MinDamage;

        var rand = UnityEngine.Random.value;

        // Example: with min 10, max 20 and rand 0.37, the range 3.7 rounds to 4. A modifier of 1.5
        // then gives 21, and 5 armor leaves 16.
        damageRange = BigDoubleExtensions.Round(damageRange * rand);

        var playerDamage = (minDamage + damageRange) * abilityModifier;
        if (player.IsCrit()) playerDamage *= player.CritMultiplier;
        var damage = playerDamage - Armor;

        var clampedDamage = BigDoubleExtensions.Clamp(damage, 0, new BigDouble(1, long.MaxValue));
        return clampedDamage;
    }

    public void Load(SaveSystem.EnemySaveData save)
    {
        // Only HP and armor are restored; MaxHP and Damage keep the values set by the constructor.
        CurrentHP = save.CurrentHp;
        Armor = save.Armor;
        HPChanged?.Invoke();
    }

    public SaveSystem.EnemySaveData Save()
    {
        var data = new SaveSystem.EnemySaveData()
        {
            CurrentHp = CurrentHP,
            Armor = Armor,
            ID = Data.Id
        };
        return data;
    }

    public void Tick(float delta)
    {
        foreach(var effect in _effects)
        {
            effect.Tick(delta);
        }
        // Finished effects are removed in a second, backwards pass, so RemoveAt does not shift
        // entries still to be checked and nothing is removed while the first loop enumerates.
        for(int i = _effects.Count - 1; i >= 0; i--)
        {
            if(_effects[i].IsFinished())
            {
                _effects[i].Remove();
                _effects.RemoveAt(i);
            }
        }
    }

    public void Apply(BaseEffect effect)
    {
        _effects.Add(effect);
    }

    public void AddStun()
    {
        _stunAmounts++;
    }

    public void RemoveStun()
    {
        _stunAmounts--;
    }

    public void Heal(BigDouble healAmount)
    {
        CurrentHP += healAmount;
        CurrentHP = BigDoubleExtensions.Clamp(CurrentHP, 0, MaxHP);
        HPChanged?.Invoke();
    }
}
