/*
 * Holds the player's combat and income stats. Each stat is recomputed from its upgrade value plus
 * inventory bonuses when one of those sources reports a change, and listeners are told through
 * events. Field calls TakeDamage when an enemy strikes and ApplyAbility when the player attacks,
 * which delegates to the ability row. HP and MaxHP are the only values written to the save.
 */
using BreakInfinity;
using SaveSystem;
using SkillSystem;
using Inventory;
using UnityEngine;
using UnityEngine.Events;
using UpgradeSystem;

public sealed class Player : MonoBehaviour, IPlayerReadOnly, ISaveable<PlayerSaveData>
{
    [SerializeField] private UpgradeHandler _upgradeHandler;
    [SerializeField] private SkillsHandler _skills;
    [SerializeField] private AbilityRow _abilityRow;
    [SerializeField] private PlayerInventory _inventory;

    /// <summary>
    /// These defaults hold until the matching recalculation runs.
    /// </summary>
    public BreakInfinity.BigDouble MinDamage { get; private set; } = 1;
    public BreakInfinity.BigDouble MaxDamage { get; private set; } = 2;
    public BreakInfinity.BigDouble GoldIncome { get; private set; } = 1;
    public BreakInfinity.BigDouble CritChance { get; private set; } = 0.01f;
    public BreakInfinity.BigDouble CritMultiplier { get; private set; } = 1.2;
    public BreakInfinity.BigDouble MaxHP { get; private set; } = 100;
    public BreakInfinity.BigDouble HP { get; private set; } = 100;
    public BreakInfinity.BigDouble Armor { get; private set; } = 0;

    public event UnityAction StatsChanged;
    public event UnityAction<BigDouble, BigDouble> HPChanged;
    public event UnityAction<BigDouble> DamageTaken;
    public event UnityAction Died;
    public event UnityAction Attacked;

    private void OnEnable()
    {
        // Each upgrade's change recomputes only its own stat. An inventory update recomputes all
        // of them.
        _upgradeHandler[UpgradesNames.Damage].Upgrade.ValuesChanged += OnDamageValuesChanged;
        _upgradeHandler[UpgradesNames.Income].Upgrade.ValuesChanged += OnincomeValuesChanged;
        _upgradeHandler[UpgradesNames.CritChance].Upgrade.ValuesChanged += OnCritChanceValuesChanged;
        _upgradeHandler[UpgradesNames.Health].Upgrade.ValuesChanged += OnHealthValuesChanged;
        _upgradeHandler[UpgradesNames.CritMultiplier].Upgrade.ValuesChanged += OnCritMultiplierValuesChanged;

        _inventory.ValuesUpdated += OnInventoryValuesUpdated;
    }

    private void Start()
    {
        // This sends the current HP to listeners once at start.
        HPChanged?.Invoke(HP, MaxHP);
    }

    private void OnDisable()
    {
        _upgradeHandler[UpgradesNames.Damage].Upgrade.ValuesChanged -= OnDamageValuesChanged;
        _upgradeHandler[UpgradesNames.Income].Upgrade.ValuesChanged -= OnincomeValuesChanged;
        _upgradeHandler[UpgradesNames.CritChance].Upgrade.ValuesChanged -= OnCritChanceValuesChanged;
        _upgradeHandler[UpgradesNames.Health].Upgrade.ValuesChanged -= OnHealthValuesChanged;
        _upgradeHandler[UpgradesNames.CritMultiplier].Upgrade.ValuesChanged -= OnCritMultiplierValuesChanged;

        _inventory.ValuesUpdated -= OnInventoryValuesUpdated;
    }

    private void OnDamageValuesChanged(IUpgradeReadOnly upgrade) => RecalculateDamage();

    private void OnincomeValuesChanged(IUpgradeReadOnly upgrade) => RecalculateGoldIncome();

    private void OnHealthValuesChanged(IUpgradeReadOnly upgrade) => RecalculateHealth();

    private void OnCritChanceValuesChanged(IUpgradeReadOnly upgrade) => RecalculateCritChance();

    private void OnCritMultiplierValuesChanged(IUpgradeReadOnly upgrade) => RecalculateCritMultiplier();

    public void TakeDamage(Enemy currentEnemy)
    {
        BigDouble damage = CalculateDamage(currentEnemy);
        HP -= damage;
        // HP is rounded to one decimal. For example, 97.46 becomes 974.6, rounds to 975, and ends
        // as 97.5.
        HP = BreakInfinity.BigDouble.Round(HP * 10) / 10;
        HPChanged?.Invoke(HP, MaxHP);
        DamageTaken?.Invoke(damage);

        // Died is raised whenever a hit leaves HP at or below zero.
        if (HP <= 0)
            Died?.Invoke();
    }

    private BreakInfinity.BigDouble CalculateDamage(Enemy currentEnemy)
    {
        // Armor reduces each hit, but every hit costs at least 0.1. For example, enemy damage 5
        // against armor 7 gives 0.1. The upper bound is a huge BigDouble.
        return (currentEnemy.Damage - Armor).Clamp(0.1f, new BigDouble(1.0, long.MaxValue));
    }

    public void ApplyAbility(Enemy currentEnemy, TurnCounter counter)
    {
        _abilityRow.Apply(currentEnemy, this, counter);
        Attacked?.Invoke();
    }

    public bool IsCrit()
    {
        // Random.value lies between 0 and 1, so a CritChance of 0.01 gives about a 1% chance.
        return UnityEngine.Random.value < CritChance;
    }

    private void RecalculateDamage()
    {
        MinDamage = _upgradeHandler[UpgradesNames.Damage].Upgrade.Value + _inventory.GetBust(StatType.MinDamage);
        // MaxDamage sits one above the upgrade value, with the max-damage bonus added on top.
        MaxDamage = _upgradeHandler[UpgradesNames.Damage].Upgrade.Value + _inventory.GetBust(StatType.MaxDamage) + 1;

        StatsChanged?.Invoke();
    }

    private void RecalculateGoldIncome()
    {
        // Income comes from the upgrade alone, with no inventory bonus.
        GoldIncome = _upgradeHandler[UpgradesNames.Income].Upgrade.Value;
    }

    private void RecalculateHealth()
    {
        // HP moves by the same amount as MaxHP, so missing health is kept. For example, with MaxHP
        // 100 and HP 60, raising the max to 120 gives HP 80. A lower max lowers HP the same way.
        BigDouble previousHealth = MaxHP;
        BigDouble hp = _skills.InitialHP + _upgradeHandler[UpgradesNames.Health].Upgrade.Value + _inventory.GetBust(StatType.Health);
        BigDouble increase = hp - previousHealth;

        MaxHP = hp;
        HP += increase;

        HPChanged?.Invoke(HP, MaxHP);
    }

    private void RecalculateCritChance()
    {
        CritChance = _upgradeHandler[UpgradesNames.CritChance].Upgrade.Value + _inventory.GetBust(StatType.CritChance);
        StatsChanged?.Invoke();
    }
   
    private void RecalculateCritMultiplier()
    {
        CritMultiplier = _upgradeHandler[UpgradesNames.CritMultiplier].Upgrade.Value + _inventory.GetBust(StatType.CritValue);
        StatsChanged?.Invoke();
    }

    private void RecalculateArmor()
    {
        Armor = _inventory.GetBust(StatType.Armor);
        StatsChanged?.Invoke();
    }

    private void OnInventoryValuesUpdated()
    {
        RecalculateDamage();
        RecalculateGoldIncome();
        RecalculateHealth();
        RecalculateCritChance();
        RecalculateCritMultiplier();
        RecalculateArmor();
    }

    public PlayerSaveData Save()
    {
        return new PlayerSaveData
        {
            HP = HP,
            MaxHP = MaxHP,
        };
    }

    public void Load(PlayerSaveData save)
    {
        // A saved MaxHP of 0 marks a new or restarted run. In that case HP is rebuilt at full from
        // the current skills, upgrade and inventory values.
        if (save.MaxHP != 0)
        {
            HP = save.HP;
            MaxHP = save.MaxHP;
            HPChanged?.Invoke(HP, MaxHP);
        }
        else
        {
            MaxHP = _skills.InitialHP + _upgradeHandler[UpgradesNames.Health].Upgrade.Value + _inventory.GetBust(StatType.Health);
            HP = MaxHP;
            HPChanged?.Invoke(HP, MaxHP);
        }
    }

    /// <summary>
    /// With MaxHP zeroed, the next Save writes 0, and Load reads that as a fresh start.
    /// </summary>
    internal void OnRestartPlus()
    {
        MaxHP = 0;
    }
}
