/*
 * Plays each main job of the game from start to finish through the GameTest helpers. Load starts a
 * scene and Do feeds scripted clicks, keys, drags, presses and waits. Text, Shown, Obj, Get and
 * Count then read the resulting scene back. Continue is given a lambda that edits the save data,
 * so a test can jump to a prepared state instead of playing up to it. Every Do acts on the state
 * the previous step left, so the order of steps inside a test matters.
 */
using System.Linq;
using Inventory;
using SaveSystem;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One short test a job, played from the player's input.
    /// </summary>
    public sealed class JobTests : GameTest
    {
        [Fact]
        public void Opening_ChoosingALanguageFadesIntoTheGame_AndTheNextStartSkipsTheChooser()
        {
            // Scene 0 is the language chooser; clicking a language starts the fade at once, but
            // the scene only changes after a one-second wait.
            Load(0);
            Do("click English");
            Assert.True(Shown("FadeImage"));
            Assert.Equal(0, Engine.ActiveScene);
            Do("wait 1");
            Assert.Equal(1, Engine.ActiveScene);

            // After the reset, loading scene 0 lands directly in scene 1, so the language choice
            // must outlive the reset.
            Engine.Reset();
            Load(0);
            Assert.Equal(1, Engine.ActiveScene);
        }

        [Fact]
        public void GameStart_ShowsLevelOne_AndLearnedSkillsGrantGoldAbilitiesAndThePig()
        {
            Load();
            Assert.Equal("Level: 1", Text("LevelText"));
            Assert.Equal(0, Get<Slider>("Progress").value);
            Assert.False(Shown("AbilityRow"));

            // Levels {0,1,1,1,1,0} learn the four middle skills; together they are expected to
            // grant 10 gold, both abilities, the ability row and its button, and an enabled pig
            // mediator.
            Continue(save => save.Skills.Levels = new() { 0, 1, 1, 1, 1, 0 });
            Assert.Equal("10", Text("GoldText"));
            Assert.True(Obj("StunAbility").activeSelf && Obj("ExecuteAbility").activeSelf);
            Assert.True(Shown("AbilityRow") && Shown("AbilitiesButton"));
            Assert.True(Get<Hiddenobjects.HidenObjectMediator>("GhostPigs").enabled);
        }

        [Fact]
        public void Fight_AHitLowersTheEnemy_AndTheTurnsEndBringsTheCounterattack()
        {
            Load();
            Goblin();
            // The first click moves the enemy HP text off 75. The second still leaves the player
            // at 110. Only the third click ends the turn, and the counterattack takes 9 HP, down
            // to 101.
            Do("click Enemy");
            Assert.NotEqual("75", Text("EnemyHP"));
            Do("click Enemy");
            Assert.Equal("110 / 110", Text("HPText"));
            Do("click Enemy");
            Assert.Equal("101 / 110", Text("HPText"));
        }

        [Fact]
        public void Progress_AKillPaysGold_TheLastEnemyBringsTheChest_WhichASaveKeeps_AndItsLootStartsTheNextLevel()
        {
            Load();
            // Clearing the level pays 1 gold and removes the enemy; Continue with an empty edit
            // checks that a save taken here brings the chest back, not an enemy.
            KillLevel();
            Assert.Equal("1", Text("GoldText"));
            Assert.False(Shown("Enemy"));
            Continue(_ => { });
            Assert.True(Shown("Chest"));
            Assert.False(Shown("Enemy"));
            // Opening the chest moves to level 2, stores exactly one item and spawns the next
            // enemy.
            Do("click Chest");
            Assert.Equal("Level: 2", Text("LevelText"));
            Assert.Single(Get<PlayerInventory>("Inventory").Storage.Items);
            Assert.True(Shown("Enemy"));
        }

        [Fact]
        public void Upgrades_BuyingSpendsTheCostAndRaisesTheStat()
        {
            Load();
            // With 12 gold, one damage upgrade costs 5, leaving 7, and widens the damage range to
            // 2 - 3.
            Continue(save => save.SoftCurrency.Value = 12);
            Do("key E", "click DamageUpgrade");
            Assert.Equal("7", Text("GoldText"));
            Assert.Equal("Level 2", Text("DamageLevel"));
            Assert.Equal("2 - 3", Text("DamageText"));
        }

        [Fact]
        public void Inventory_AnItemDraggedIntoItsSlotAddsItsBonus_AndHoveringFillsTheHint()
        {
            Load();
            KillLevel();
            // Hovering the looted cell fills the hint with Shield and 2. Dropping it on ArmorSlot
            // sets armor to 1, raises max HP from 110 to 120 and reparents the cell under the
            // slot.
            Do("click Chest", "key I", "enter Cell");
            Assert.Equal("Shield", Text("HintName"));
            Assert.Equal("2", Text("HintValue"));
            Do("drag Cell to ArmorSlot");
            Assert.Equal("1", Text("ArmorText"));
            Assert.Equal("120 / 120", Text("HPText"));
            Assert.Equal("ArmorSlot", Obj("Cell").transform.parent.gameObject.name);
        }

        [Fact]
        public void Abilities_AnAbilityInARowSlotIsUsedOnThatSlotsTurn_AndHoveringShowsItsDescription()
        {
            Load();
            // Skills {1,0,1,0,0,0} unlock the stun. The first enemy click uses row slot 0 and
            // shows no stun; only the second click, on slot 1's turn, uses it.
            Goblin(skills: new[] { 1, 0, 1, 0, 0, 0 });
            Do("key A", "enter StunAbility");
            Assert.StartsWith("A light hit", Text("AbilityDescription"));
            Do("drag StunAbility to RowSlot1", "click Enemy");
            Assert.Equal(0, Count("Stun!"));
            Do("click Enemy");
            Assert.Equal(1, Count("Stun!"));
            Assert.Equal("Stun", Get<Image>("RowSlot1Icon").sprite.name);
        }

        [Fact]
        public void Skills_AfterDeathTheButtonsWork_AndBuyingSpendsGemsAndRaisesTheLevel()
        {
            Load();
            Goblin(hp: 5);
            Continue(save => save.HardCurrency.Value = 3);
            // Before death, clicking Skill0 leaves the 3 gems untouched; after the turn, the wait
            // and the death button, the same click spends one gem and shows level 1 of 3.
            Do("key S", "click Skill0");
            Assert.Equal("3", Text("GemsText"));
            Turn();
            Do("wait 2", "click DeathButton", "click Skill0");
            Assert.Equal("2", Text("GemsText"));
            Assert.Equal("1 / 3", Text("SkillLevel"));
        }

        [Fact]
        public void DeathAndRestart_HoldingRestartResetsTheRunKeepsTheRestAndReloads()
        {
            Load();
            KillLevel();
            Do("click Chest");
            Goblin(hp: 5);
            Turn();
            // The death screen appears in stages: the figure after one second, the button after
            // one more.
            Assert.False(Shown("DeathFigure"));
            Do("wait 1");
            Assert.True(Shown("DeathFigure"));
            Assert.False(Shown("DeathButton"));
            Do("wait 1");
            Assert.True(Shown("DeathButton"));
            // A 2.5-second hold released early drops the fill back to 0 without restarting; only a
            // hold past 3 seconds resets the run.
            Do("click DeathButton", "press RestartButton", "wait 2.5", "release RestartButton");
            Assert.Equal(0, Get<Image>("RestartButton").fillAmount);
            Do("press RestartButton", "wait 3.1", "release RestartButton", "wait 0.1");

            // The reset run is back on level 1 facing a Rat, with no gold, full 110 HP and an
            // empty inventory, while shards read 2 and a save file still exists.
            Assert.Equal("Level: 1", Text("LevelText"));
            Assert.Equal("Rat", Get<Image>("Enemy").sprite.name);
            Assert.Equal("0", Text("GoldText"));
            Assert.Equal("2", Text("ShardsText"));
            Assert.Equal("110 / 110", Text("HPText"));
            Assert.Empty(Get<PlayerInventory>("Inventory").Storage.Items);
            Assert.True(Saver.IsFileExist("save"));
        }

        [Fact]
        public void SaveAndContinue_TheMenusContinueLoadsEverySystemBack()
        {
            Load();
            KillLevel();
            // The save is taken after equipping the shield and hitting the enemy; the enemy HP
            // text is recorded so the reloaded enemy can be compared with it.
            Do("click Chest", "key I", "drag Cell to ArmorSlot", "click Enemy", "wait 1.5");
            Get<SaveMediator>("SaveMediator").Save();
            var hp = Text("EnemyHP");
            Do("key Escape", "click Continue", "wait 0.1");

            Assert.Equal("Level: 2", Text("LevelText"));
            Assert.Equal(hp, Text("EnemyHP"));
            Assert.Equal("1", Text("GoldText"));
            Assert.Equal("1", Text("ArmorText"));
            Assert.Equal("ArmorSlot", Obj("Cell").transform.parent.gameObject.name);
            Assert.Equal("Level 1", Text("DamageLevel"));
            Assert.Equal("120 / 120", Text("HPText"));
            // The hit count is restored as 4 and keeps counting from there: one more click makes
            // 5.
            Assert.Equal("4 ", Text("StatHits"));
            Do("click Enemy");
            Assert.Equal("5 ", Text("StatHits"));
        }

        [Fact]
        public void Statistics_KillsHitsDamageGoldAndItemsShowInTheWindow()
        {
            Load();
            KillLevel();
            Do("click Chest", "key J");
            Assert.True(Shown("StatisticWindow"));
            // Statistic texts end with a space, so the expected strings carry it too.
            Assert.Equal("1 ", Text("StatKills"));
            Assert.Equal("1 ", Text("StatGold"));
            Assert.Equal("1 ", Text("StatItemsFindet"));
            Assert.NotEqual("0", Text("StatHits"));
            Assert.NotEqual("0", Text("StatDamageDealed"));
        }

        [Fact]
        public void HiddenPig_CollectingAShownPigPaysTheLevelInGold()
        {
            ShowPig();
            // The pig pays the field level in gold, so the expected total is the gold before plus
            // the level.
            var gold = int.Parse(Text("GoldText"));
            var level = Get<Field>("Field").Level;
            Do(Shown("Pig0") ? "click Pig0" : "click Pig1");
            Assert.Equal((gold + level).ToString(), Text("GoldText"));
            Assert.Equal("1 ", Text("StatPigsCatched"));
        }

        [Fact]
        public void Timer_SixtySecondsPlayedAddOneToTheTimeStatistic()
        {
            Load();
            // At 59 seconds the statistic still reads 0; another 1.1 seconds crosses the minute
            // and shows 1 min.
            Do("wait 59");
            Assert.Equal("0", Text("StatTime"));
            Do("wait 1.1");
            Assert.Equal("1 min", Text("StatTime"));
        }

        [Fact]
        public void Windows_AKeyOpensItsWindowAndClosesTheOthers_AndTheSameKeyClosesIt()
        {
            Load();
            Do("key E");
            Assert.True(Shown("UpgradesWindow"));
            Do("key I");
            Assert.True(Shown("InventoryWindow"));
            Assert.False(Shown("UpgradesWindow"));
            Do("key I");
            Assert.False(Shown("InventoryWindow"));
        }

        [Fact]
        public void MainMenu_NewGameOverASaveAsksFirst_ThenStartsFresh()
        {
            Load();
            KillLevel();
            Do("click Chest");
            Get<SaveMediator>("SaveMediator").Save();
            // With a save on disk, New Game asks for confirmation first; confirming deletes the
            // save file and starts over at level 1 with no gold.
            Do("key Escape", "click NewGame");
            Assert.True(Shown("ConfirmWindow"));
            Do("click Confirm", "wait 0.1");
            Assert.False(Saver.IsFileExist("save"));
            Assert.Equal("Level: 1", Text("LevelText"));
            Assert.Equal("0", Text("GoldText"));
        }

        [Fact]
        public void Music_TheClipsPlayInTurnAndLoop()
        {
            Load(0);
            // Theme starts first and Battle follows between 2.9 and 3.1 seconds; after 4 more
            // seconds Theme has played a second time, so the clips loop.
            Do("wait 2.9");
            Assert.Equal(1, Count("plays Theme"));
            Assert.Equal(0, Count("plays Battle"));
            Do("wait 0.2");
            Assert.Equal(1, Count("plays Battle"));
            Do("wait 4");
            Assert.Equal(2, Count("plays Theme"));
        }

        [Fact]
        public void FX_AHitTakenSoundsAndHurts_AndGoldGainedPopsARisingNumber()
        {
            Load();
            Goblin();
            // The hurt effect sits in the private field _fullScreenEffect, so it is read by
            // reflection to check whether it is active.
            var hurt = (ScriptableRendererFeature)typeof(FX.RenderFicherController).GetField("_fullScreenEffect",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Get<FX.RenderFicherController>("HurtEffect"));
            Assert.False(hurt.isActive);
            Turn();
            Assert.Equal(1, Count("DamageSound plays Hurt"));
            Assert.True(hurt.isActive);
            // An enemy with 1 HP dies on one click, paying 1 gold and spawning a "+ 1" pop-up.
            Continue(save => save.Field = new FieldSaveData { Level = 1, EnemiesLeft = 1, EnemySaveData = new EnemySaveData { ID = 4, CurrentHp = 1 } });
            Do("click Enemy");
            var popUp = Engine.SceneObjects.Single(o => o.name == "PopUp" && o.GetComponent<TMPro.TMP_Text>().text == "+ 1");
            var start = popUp.transform.position.y;
            Do("wait 0.5");
            Assert.True(popUp.transform.position.y > start);
            Do("wait 0.6");
            // The pop-up rises during its first half second and is gone by 1.1 seconds; Unity's
            // overloaded equality reports a destroyed object as null.
            Assert.True(popUp == null);
        }
    }
}
