/*
 * Runs the level loop. Level N spawns N enemies one after another and pays the player's gold
 * income for each kill. After the last kill a chest appears, and clicking it starts level N+1.
 * When the turn counter runs out, the living enemy strikes the player, and Attak forwards input to
 * the player's abilities together with the counter. The field's state is _level, _enemiesLeft and
 * _currentEnemy. Save and Load round-trip that state; with no saved enemy, Load shows the chest
 * instead. The events let other components follow level changes, remaining enemies, spawns and
 * chests.
 */
using SaveSystem;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public sealed class Field : MonoBehaviour, ISaveable<FieldSaveData>
{
    [SerializeField] private Player _player;
    [SerializeField] private Currency.SoftCurrency _softCurrency;
    [SerializeField] private TurnCounter _counter;
    [SerializeField] private EnemySpawner _spawner;
    [SerializeField] private Chest _chest;
    [SerializeField] private GameObject _enemyButton;

    private int _level;
    private int _enemiesLeft;
    private Enemy _currentEnemy;


    public event UnityAction<int> NextLevelStarted;
    public event UnityAction LevelComplited;
    public event UnityAction<int, int> EnemiesLeftChanged;
    public event UnityAction<Enemy> NewEnemySpawned;
    public event UnityAction ChestSpawned;


    public int Level => _level;

    public void Launch()
    {
        StartNextLevel();
    }

    private void OnEnable()
    {
        _counter.TurnEndet += OnTurnEndet;
        _chest.Clicked += OnChestClicked;
    }

    private void OnDisable()
    {
        _counter.TurnEndet -= OnTurnEndet;
        _chest.Clicked -= OnChestClicked;
    }

    /// <summary>
    /// Fires when the turn counter runs out. A dead enemy gets no counterattack, so a killing blow
    /// that also ends the turn costs the player no HP. After the strike the enemy's effects tick by
    /// one turn.
    /// </summary>
    private void OnTurnEndet()
    {
        if (_currentEnemy.CurrentHP <= 0)
            return;

        if (_currentEnemy.CanAct())
            _player.TakeDamage(_currentEnemy);

        _currentEnemy.Tick(1);
    }

    private void OnChestClicked()
    {
        _chest.gameObject.SetActive(false);
        _enemyButton.SetActive(true);
        LevelComplited?.Invoke();
        StartNextLevel();
    }

    private void StartNextLevel()
    {
        _level++;
        // The enemy count equals the level number, so level 3 needs three kills.
        _enemiesLeft = _level;

        NextLevelStarted?.Invoke(_level);
        EnemiesLeftChanged?.Invoke(_enemiesLeft, _level);

        SpawnNewEnemy();
    }
    private void SpawnNewEnemy()
    {
        EnemyData data = _spawner.GetEnemy(_level);
        _currentEnemy = new Enemy(_level, data);
        // The subscription is removed again in OnEnemyDied, so a defeated enemy stops reporting to
        // the field.
        _currentEnemy.Died += OnEnemyDied;
        NewEnemySpawned?.Invoke(_currentEnemy);

        // Every enemy starts with a full turn of 3 points.
        _counter.Reset(3f);
    }

    private void SpawnLoadedEnemy(int id)
    {
        EnemyData data = _spawner.GetConcreteEnemy(id);
        _currentEnemy = new Enemy(_level, data);
        _currentEnemy.Died += OnEnemyDied;
        NewEnemySpawned?.Invoke(_currentEnemy);

        _counter.Reset(3f);
    }

    private void OnEnemyDied(Enemy enemy)
    {
        enemy.Died -= OnEnemyDied;
        _enemiesLeft--;
        EnemiesLeftChanged?.Invoke(_enemiesLeft, _level);

        _softCurrency.Add(_player.GoldIncome);

        // Once the last enemy of the level falls, the chest replaces the next spawn.
        if (_enemiesLeft <= 0)
        {
            SpawnChest();
        }
        else
        {
            StartCoroutine(DeathRoutine());
        }
    }

    private void SpawnChest()
    {
        _chest.gameObject.SetActive(true);
        _enemyButton.SetActive(false);
        ChestSpawned?.Invoke();
    }

    /// <summary>
    /// This hides the enemy button for one frame before the next enemy of the same level spawns.
    /// </summary>
    private IEnumerator DeathRoutine()
    {
        _enemyButton.SetActive(false);
        yield return null;
        _enemyButton.SetActive(true);
        SpawnNewEnemy();
    }

    public void Attak()
    {
        // If Attak is called before any enemy has spawned, nothing happens.
        if (_currentEnemy == null)
            return;

        _player.ApplyAbility(_currentEnemy, _counter);
    }

    public FieldSaveData Save()
    {
        // An enemy is written only while enemies remain. With zero left the save holds null, which
        // Load reads as the chest-showing state.
        return new FieldSaveData
        {
            Level = _level,
            EnemiesLeft = _enemiesLeft,
            EnemySaveData = _enemiesLeft > 0 ? _currentEnemy?.Save() : null
        };
    }

    /// <summary>
    /// Load does not go through StartNextLevel, so the level is not incremented. Instead it replays
    /// the level events with the saved numbers. The enemy is rebuilt from its saved id, and its own
    /// state is then restored by Enemy.Load.
    /// </summary>
    public void Load(FieldSaveData save)
    {
        _level = save.Level;
        _enemiesLeft = save.EnemiesLeft;

        NextLevelStarted?.Invoke(_level);
        EnemiesLeftChanged?.Invoke(_enemiesLeft, _level);

        if (save.EnemySaveData != null)
        {
            SpawnLoadedEnemy(save.EnemySaveData.ID);
            _currentEnemy.Load(save.EnemySaveData);
        }
        else
        {
            SpawnChest();
        }
    }

    /// <summary>
    /// Puts the field back to level 1 with one enemy, hiding the chest and raising the level events
    /// as a level start does. That enemy always uses spawner id 4 instead of the random level pick.
    /// </summary>
    internal void OnRestartPlus()
    {
        _level = 1;
        _enemiesLeft = 1;
        _chest.gameObject.SetActive(false);
        _enemyButton.SetActive(true);
        NextLevelStarted?.Invoke(_level);
        EnemiesLeftChanged?.Invoke(_enemiesLeft, _level);
        SpawnLoadedEnemy(4);
    }
}
