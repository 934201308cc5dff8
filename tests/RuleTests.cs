/*
 * Checks the rules under the jobs: combat branches, level rewards, costs and unlock conditions,
 * inventory slots and item ids, formulas, number formatting, weighted enemy picks, turn counting
 * and the save file round trip. Scene tests use the same GameTest helpers as the jobs and prepare
 * state through Continue edits. The formula, enemy, turn and item tests build assets or plain
 * objects directly, with Asset and New taking a name followed by field and value pairs, and need
 * no scene.
 */
using System;
using System.Linq;
using BreakInfinity;
using Inventory;
using Inventory.IncrementalStrategies;
using SaveSystem;
using SkillSystem;
using UnityEngine;
using UnityEngine.UI;
using UpgradeSystem;
using UpgradeSystem.Formulas;
using Xunit;
using static Example.Builder;

namespace Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public sealed class RuleTests : GameTest
    {
        /// <summary>
        /// Collects the text of every pop-up in the scene, so a test can check both how many
        /// appeared and what they said.
        /// </summary>
        private string[] PopUps() => Engine.SceneObjects.Where(o => o.name == "PopUp").Select(o => o.GetComponent<TMPro.TMP_Text>().text).ToArray();

        /// <summary>
        /// Continues with a single item of id 0 at the given level as the whole inventory, and with
        /// the given shards.
        /// </summary>
        private void Sword(int level, int shards = 0) => Continue(save =>
        {
            save.Inventory.Items = new[] { new ItemSaveData(0, level, false) };
            save.ShardsCurrency.Value = shards;
        });

        [Fact]
        public void Abilities_AStunSparesThePlayerForItsTurns_AKillKills_AndAClearedSlotFallsBackToTheAttack()
        {
            Load();
            Goblin(skills: new[] { 1, 0, 1, 1, 0, 0 });
            // The stun in slot 0 is used on the first turn; clearing the slot afterwards shows the
            // plain Attack icon.
            Do("key A", "drag StunAbility to RowSlot0");
            Turn();
            Do("drag StunAbility to nothing");
            Assert.Equal("Attack", Get<Image>("RowSlot0Icon").sprite.name);
            Turn();
            // The stun spares the player on the next turn, keeping 110 HP; the turn after brings
            // the 9-point hit to 101, and only one stun was ever used.
            Assert.Equal("110 / 110", Text("HPText"));
            Turn();
            Assert.Equal("101 / 110", Text("HPText"));
            Assert.Equal(1, Count("Stun!"));

            // Execute in slot 0 kills the goblin on the first click, adding one kill.
            Do("drag ExecuteAbility to RowSlot0", "click Enemy");
            Assert.Equal("1 ", Text("StatKills"));
        }

        [Fact]
        public void Fight_WithCritChanceOneEveryHitIsMultiplied()
        {
            Load();
            // Level 20 in the third upgrade entry gives a crit chance of one, so every hit is
            // multiplied; a base of 1 or 2 shows as 1.1 or 2.2.
            Continue(save => save.Upgrades.Levels = new() { 1, 1, 20, 1, 1 });
            Goblin();
            Do("click Enemy", "click Enemy");
            Assert.Equal(2, PopUps().Length);
            Assert.All(PopUps(), text => Assert.Contains(text, new[] { "1.1", "2.2" }));
        }

        [Fact]
        public void Progress_AGemOnLevelSix_NoneOnLevelFive()
        {
            Load();
            // A chest opened on level 4 reaches level 5 without a gem; from level 5 the chest
            // reaches level 6 and pays one.
            Continue(save => save.Field = new FieldSaveData { Level = 4 });
            Do("click Chest");
            Assert.Equal("Level: 5", Text("LevelText"));
            Assert.Equal("0", Text("GemsText"));
            Continue(save => save.Field = new FieldSaveData { Level = 5 });
            Do("click Chest");
            Assert.Equal("1", Text("GemsText"));
        }

        [Fact]
        public void Upgrades_TooLittleGoldChangesNothing_AndALevelConditionShowsAHiddenUpgradeOnceMet()
        {
            Load();
            // With no gold, the buy only shows a pop-up and the level stays at 1.
            Do("key E", "click DamageUpgrade");
            Assert.Equal(new[] { "Not Enough Gold" }, PopUps());
            Assert.Equal("Level 1", Text("DamageLevel"));

            Continue(save => save.SoftCurrency.Value = 20);
            // 20 gold buys two damage upgrades, costing 5 then 15 and leaving 0; the crit chance
            // upgrade stays hidden after the first and appears after the second.
            Do("key E", "click DamageUpgrade");
            Assert.False(Shown("CritChanceUpgrade"));
            Do("click DamageUpgrade");
            Assert.Equal("0", Text("GoldText"));
            Assert.True(Shown("CritChanceUpgrade"));
        }

        [Fact]
        public void Player_AMaxHPChangeCarriesTheWoundOver_AndAHitCostsAtLeastATenth()
        {
            Load();
            Continue(save =>
            {
                save.SoftCurrency.Value = 10;
                save.Upgrades.Levels = new() { 2, 1, 1, 1, 1 };
                save.Player = new PlayerSaveData { HP = 60, MaxHP = 110 };
            });
            // At 60 of 110, the health upgrade raises max HP to 120 and keeps the 50-point wound,
            // giving 70.
            Do("key E", "click HealthUpgrade");
            Assert.Equal("70 / 120", Text("HPText"));

            Continue(save =>
            {
                // With item id 1 at level 20 equipped against enemy id 4, one turn takes the
                // player from 100 HP to 99.9, so the hit still costs 0.1.
                save.Inventory.Items = new[] { new ItemSaveData(1, 20, true) };
                save.Field = new FieldSaveData { Level = 1, EnemiesLeft = 1, EnemySaveData = new EnemySaveData { ID = 4, CurrentHp = 100 } };
                save.Player = new PlayerSaveData { HP = 100, MaxHP = 100 };
            });
            Turn();
            Assert.Equal(99.9, Get<Player>("Player").HP);
        }

        [Fact]
        public void Inventory_AWrongSlotSendsTheItemBack_CountOfCountsTheStoredItems_AndLoadFindsItemsById()
        {
            Load();
            Sword(1);
            // A sword dropped on the armor slot returns to the Content list, and the damage range
            // stays at 1 - 2.
            Do("key I", "drag Cell to ArmorSlot");
            Assert.Equal("Content", Obj("Cell").transform.parent.gameObject.name);
            Assert.Equal("1 - 2", Text("DamageText"));

            var inventory = Get<PlayerInventory>("Inventory");
            var storage = (InventoryStorage)inventory.Storage;
            // Adding item 0 twice gives a count of 2, and an item never added counts 0.
            inventory.AddItem(inventory.AllItems[0], 2);
            Assert.Equal(2, storage.CountOf(inventory.AllItems[0]));
            Assert.Equal(0, storage.CountOf(inventory.AllItems[1]));

            // With AllItems reordered to item 3 then item 0, loading id 0 still yields the Sword,
            // so items are found by id, not by position.
            Set(inventory, "AllItems", Asset<AllItems>("Reordered", "_allItems", new[] { inventory.AllItems[3], inventory.AllItems[0] }));
            inventory.Load(new InventorySaveData { Items = new[] { new ItemSaveData(0, 1, false) } });
            Assert.Equal("Sword", storage.Items.Last().ItemData.Name);
        }

        [Fact]
        public void Inventory_BreakingPaysTheTotalCost_AndUpgradingNeedsTheShards()
        {
            Load();
            Sword(3);
            // At level 3 with no shards, the upgrade only shows a pop-up; with 4 shards it spends
            // all 4, reaches level 4 and plays the anvil once.
            Do("key I", "enter Cell", "click Upgrade");
            Assert.Equal(new[] { "Not Enough Shards" }, PopUps());
            Assert.Equal("3", Text("CellLevel"));

            Sword(3, shards: 4);
            Do("key I", "enter Cell", "click Upgrade");
            Assert.Equal("0", Text("ShardsText"));
            Assert.Equal("4", Text("CellLevel"));
            Assert.Equal(1, Count("BlacksmithSound plays Anvil"));
            // Breaking the level-4 sword pays 11 shards and removes its cell.
            Do("enter Cell", "click Break");
            Assert.Equal("11", Text("ShardsText"));
            Assert.False(Shown("Cell"));
        }

        [Fact]
        public void Skills_FrameColoursShowMaxUnaffordableAndAffordable_AndALevelConditionShowsAHiddenSkill()
        {
            Load();
            Assert.False(Obj("Skill2").activeSelf);
            // One gem and skill 0 at level 3 reveal Skill2. The frames then read yellow for the
            // maxed Skill0, green for the affordable Skill1 and red for the unaffordable Skill2,
            // while Skill5 stays hidden.
            Continue(save =>
            {
                save.HardCurrency.Value = 1;
                save.Skills.Levels = new() { 3, 0, 0, 0, 0, 0 };
            });
            Assert.True(Obj("Skill2").activeSelf);
            Assert.Equal(Color.yellow, Get<Image>("Skill0Frame").color);
            Assert.Equal(Color.green, Get<Image>("Skill1Frame").color);
            Assert.Equal(Color.red, Get<Image>("Skill2Frame").color);
            Assert.False(Obj("Skill5").activeSelf);
        }

        [Fact]
        public void Menus_TheAbilitiesKeyWaitsForTheAbilities_AndContinueIsHiddenWithoutASave()
        {
            Load();
            // Without learned abilities the A key opens nothing; the menu then shows New Game but
            // hides Continue, because no save exists.
            Do("key A");
            Assert.False(Shown("AbilitiesWindow"));
            Do("key Escape", "wait 0.02");
            Assert.False(Shown("Continue"));
            Assert.True(Shown("NewGame"));
        }

        [Fact]
        public void HiddenPig_TheChestCountsAShownPigAsMissed()
        {
            ShowPig();
            Assert.True(Shown("Pig0") || Shown("Pig1"));
            // Clearing the level while a pig is shown counts it as missed and hides both pigs.
            KillLevel();
            Assert.Equal("1 ", Text("StatPigsMissed"));
            Assert.False(Shown("Pig0") || Shown("Pig1"));
        }

        [Fact]
        public void Music_ASecondMusicPlayerRemovesItself()
        {
            Load(0);
            // Entering scene 1 brings a second music player, which removes itself, leaving one
            // player and the theme started once.
            Do("click English", "wait 1.1");
            Assert.Equal(1, Engine.ActiveScene);
            Assert.Single(Engine.SceneObjects, o => o.name == "MusicPlayer");
            Assert.Equal(1, Count("plays Theme"));
        }

        [Fact]
        public void NumberFormatter_FormatsFractionsSuffixesExponentsNegativesAndNaN()
        {
            // 1.5 keeps its fraction while 12.7 shows as 12; 1234567 becomes 1.23M, and 1e70 falls
            // back to exponent form.
            Assert.Equal("1.5", NumberFormatter.Format(1.5));
            Assert.Equal("12", NumberFormatter.Format(12.7f));
            Assert.Equal("1.23M", NumberFormatter.Format(1234567));
            Assert.Equal("1e70", NumberFormatter.Format(1e70));
            Assert.Equal("-5", NumberFormatter.Format(-5));
            Assert.Equal("NaN", NumberFormatter.Format(double.NaN));
            // BigDouble takes a mantissa and an exponent: 4.5 times 10^10 shows as 45B, 4.5 times
            // 10^70 as 4.5e70, and dividing by zero gives NaN.
            Assert.Equal("17", NumberFormatter.Format(new BigDouble(17.7, 0)));
            Assert.Equal("45B", NumberFormatter.Format(new BigDouble(4.5, 10)));
            Assert.Equal("4.5e70", NumberFormatter.Format(new BigDouble(4.5, 70)));
            Assert.Equal("-1.5", NumberFormatter.Format(new BigDouble(-1.5, 0)));
            Assert.Equal("NaN", NumberFormatter.Format(new BigDouble(1, 0) / 0));
        }

        [Fact]
        public void Formulas_CostValueAndIncrementStrategies()
        {
            // The cost at level 4 is 10. The linear value formula with modifier 2 and offset 1
            // gives 2 x 3 + 1 = 7 at level 3, and the linear increment gives 3 x 2 = 6.
            Assert.Equal(10, Asset<ArifmethicProgressionCostFormula>("Cost").CalculateCost(4));
            Assert.Equal(7, Asset<LinearUpgradeValueFormula>("Value", "_modifier", 2f, "_offset", 1).CalculateValue(3));
            Assert.Equal(6, Asset<LinearIncrementStrategy>("Linear").GetValue(3, 2));
            // With base 2, the stair strategy returns 2 at 9 and 4 at 10, so a step lies between
            // those two values.
            var stair = Asset<StairIncrementalStrategy>("Stair");
            Assert.Equal(2, stair.GetValue(9, 2));
            Assert.Equal(4, stair.GetValue(10, 2));
        }

        [Fact]
        public void Enemies_ScaleWithLevel_AndTheListPicksByWidthOrThrowsOnABadSum()
        {
            // At level 20, HP 2, armor multiplier 3, armor modifier 1 and damage 4 are expected to
            // give 200 max HP, 4 armor and 20 damage.
            var data = Asset<EnemyData>("Ogre", "HP", 2f, "ArmorMultiplier", 3f, "ArmorModifier", 1f, "Damage", 4f);
            var enemy = new Enemy(20, data);
            Assert.Equal(200, enemy.MaxHP);
            Assert.Equal(4, enemy.Armor);
            Assert.Equal(20, enemy.Damage);

            var other = Asset<EnemyData>("Imp");
            Chance Chance(EnemyData d, float width) => New<Chance>("Data", d, "Width", width);
            // Widths 1 and 3 over a sum of 4 should pick the imp about 3 times in 4, about 300 of
            // 400 draws; the range 260 to 340 leaves room for chance.
            var list = Asset<EnemyList>("List", "_chances", new[] { Chance(data, 1), Chance(other, 3) }, "_sum", 4f);
            var imps = Enumerable.Range(0, 400).Count(_ => list.Get() == other);
            Assert.InRange(imps, 260, 340);
            // The widths total 1 while the sum is 10, and the test expects a draw that lands on no
            // entry to throw within 50 draws.
            var bad = Asset<EnemyList>("Bad", "_chances", new[] { Chance(data, 1) }, "_sum", 10f);
            Assert.Throws<Exception>(() => Enumerable.Range(0, 50).Select(_ => bad.Get()).ToList());
        }

        [Fact]
        public void TurnCounter_EndsATurnWhenThePointsRunOut_AndRefills()
        {
            var counter = new TurnCounter();
            var ends = 0;
            counter.TurnEndet += () => ends++;
            // Three actions of 1 end the first turn. 2.5 then 1 ends the second, and after
            // Reset(1) a single action of 1 ends the third.
            counter.ApplyAction(1);
            counter.ApplyAction(1);
            Assert.Equal(0, ends);
            counter.ApplyAction(1);
            Assert.Equal(1, ends);
            counter.ApplyAction(2.5f);
            counter.ApplyAction(1);
            Assert.Equal(2, ends);
            counter.Reset(1);
            counter.ApplyAction(1);
            Assert.Equal(3, ends);
        }

        [Fact]
        public void Item_UpgradeAndTotalCostGrowWithLevelAndTier()
        {
            // Tier 3 at level 2 costs 9 to upgrade, with a total of 10; after one upgrade the next
            // costs 12, and the total grows by the 9 just paid, to 19.
            var item = new Item(Asset<ItemData>("Crown", "Tier", 3), 2);
            Assert.Equal(9, item.UpgradeCost);
            Assert.Equal(10, item.TotalCost);
            item.Upgrade();
            Assert.Equal(12, item.UpgradeCost);
            Assert.Equal(19, item.TotalCost);
        }

        [Fact]
        public void Handlers_ThrowOnABadIndexOrANegativeAmount()
        {
            Load();
            // Skill index 6 is past the six skills; a negative upgrade index and a negative item
            // level also throw.
            Assert.Throws<Exception>(() => Get<SkillsHandler>("Skills").TryUpgrade(6));
            Assert.Throws<Exception>(() => Get<UpgradeHandler>("Upgrades").TryUpgrade(-1));
            Assert.Throws<Exception>(() => Get<PlayerInventory>("Inventory").Load(
                new InventorySaveData { Items = new[] { new ItemSaveData(0, -1, false) } }));
        }

        [Fact]
        public void Saver_RoundTripsASave_AndFindsNoMissingFile()
        {
            // 10^400 times 10 is 10^401, far past the range of double, so the round trip checks
            // that BigDouble's exponent survives the save; a name never saved loads as false.
            Saver.SaveData(new CurrencySaveData { Value = new BigDouble(1, 400) * 10 }, "gems");
            Assert.True(Saver.TryLoadData(out CurrencySaveData loaded, "gems"));
            Assert.Equal(new BigDouble(1, 401), loaded.Value);
            Assert.False(Saver.TryLoadData(out CurrencySaveData _, "missing"));
        }
    }
}
