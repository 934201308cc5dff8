using System;
using System.Linq;
using BreakInfinity;
using Currency;
using FX;
using GameTime;
using Hiddenobjects;
using Inventory;
using Inventory.IncrementalStrategies;
using PopUps;
using SaveSystem;
using SkillSystem;
using Statistic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using UpgradeSystem;
using UpgradeSystem.Conditions;
using UpgradeSystem.Formulas;
using UserInterface;
using static Example.Builder;

namespace Example
{
    /// <summary>
    /// The game's two scenes, built in code as the engine would load them: 0 the opening, 1 the game.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(0, Opening);
            Engine.RegisterScene(1, Game);
        }

        private static void Opening()
        {
            var canvas = Common();
            var opening = Go("Opening");
            var loader = opening.AddComponent<SceneLoader>();
            var menu = Add<Opening>(opening, "_sceneLoader", loader, "_fadePanel", Fade(canvas));
            Button("English", canvas, () => menu.ChoseLanguage(0));
            Button("Russian", canvas, () => menu.ChoseLanguage(1));
        }

        private static void Game()
        {
            var canvas = Common();
            var loader = Go("SceneLoader").AddComponent<SceneLoader>();
            var fade = Fade(canvas);

            var gold = Go("Gold").AddComponent<SoftCurrency>();
            var gems = Go("Gems").AddComponent<HardCurrency>();
            var shards = Go("Shards").AddComponent<CraftCrystals>();
            foreach (var (currency, name) in new (CurrencyBase, string)[] { (gold, "GoldText"), (gems, "GemsText"), (shards, "ShardsText") })
            {
                var text = Text(name, canvas);
                Add<CurrencyView>(text.gameObject, "_currency", currency, "_text", text);
            }

            // Windows, their buttons and keys.
            Window Window(string name) => Go(name, canvas, false).AddComponent<Window>();
            var menu = Window("MenuWindow");
            var upgradesWindow = Window("UpgradesWindow");
            var inventoryWindow = Window("InventoryWindow");
            var skillsWindow = Window("SkillsWindow");
            var abilitiesWindow = Window("AbilitiesWindow");
            var statisticWindow = Window("StatisticWindow");
            var bestiariumWindow = Window("BestiariumWindow");
            var confirmWindow = Window("ConfirmWindow");
            var windows = Add<WindowsController>(Go("WindowsController"), "_windows", new[]
            {
                menu, upgradesWindow, inventoryWindow, skillsWindow, abilitiesWindow, statisticWindow, bestiariumWindow, confirmWindow,
            });
            foreach (var window in new[] { menu, upgradesWindow, inventoryWindow, skillsWindow, statisticWindow, bestiariumWindow })
            {
                Button(window.name.Replace("Window", "Button"), canvas, () => windows.Open(window));
            }
            var abilitiesButton = Button("AbilitiesButton", canvas, () => windows.Open(abilitiesWindow), false);
            var skillsClose = Button("SkillsClose", skillsWindow.transform, skillsWindow.Close);
            var input = Add<UserInput>(Go("UserInput"), "_menuWindow", menu, "_upgradeWindow", upgradesWindow,
                "_inventoryWindow", inventoryWindow, "_skillsWindow", skillsWindow, "_abilitiesWindow", abilitiesWindow,
                "_statisticWindow", statisticWindow, "_bestiariumWindow", bestiariumWindow, "_windowsController", windows);

            // The fight.
            var player = Go("Player").AddComponent<Player>();
            var field = Go("Field").AddComponent<Field>();
            var chestObject = Button("Chest", canvas, null, false);
            Image(chestObject, "Chest");
            var chest = chestObject.AddComponent<Chest>();
            chestObject.GetComponent<Button>().onClick.AddListener(chest.Click);
            var enemyObject = Button("Enemy", canvas, field.Attak);
            Add<EnemyView>(enemyObject, "_field", field, "_HPText", Text("EnemyHP", enemyObject.transform),
                "_armorText", Text("EnemyArmor", enemyObject.transform), "_image", Image(enemyObject));

            var enemies = new[]
            {
                Enemy(0, "Slime", 1, 0, 0, 2), Enemy(1, "Goblin", 1.5f, 0.5f, 0, 3), Enemy(2, "Wolf", 1.2f, 0, 1, 4),
                Enemy(3, "Skeleton", 2, 1, 1, 5), Enemy(4, "Rat", 0.8f, 0, 0, 1),
            };
            var allEnemies = Enemies("AllEnemies", enemies.Select(e => (e, 1f)).ToArray());
            var spawner = New<EnemySpawner>("_allEnemies", allEnemies, "_enemyList", new[]
            {
                Enemies("Levels1-5", (enemies[0], 3), (enemies[4], 1)),
                Enemies("Levels6-10", (enemies[1], 2), (enemies[2], 1)),
                Enemies("Levels11+", (enemies[2], 1), (enemies[3], 1)),
            });
            Set(field, "_player", player, "_softCurrency", gold, "_spawner", spawner, "_chest", chest, "_enemyButton", enemyObject);
            Add<TurnMediator>(Go("TurnMediator"), "_field", field, "_hardCurrency", gems);
            var timer = Go("GameTimer").AddComponent<GameTimer>();

            // Abilities.
            var attack = Ability(0, "Attack", "Hits the enemy.", 1, Asset<EnemyDamageAction>("Hit", "_modifier", 1f));
            var stun = Ability(1, "Stun", "A light hit that stuns the enemy for two turns.", 1,
                Asset<EnemyDamageAction>("LightHit", "_modifier", 0.5f), Asset<EnemyStunAction>("StunAction", "_chance", 1f, "_duration", 2),
                Asset<DebugAbilityAction>("StunLog", "_message", "Stun!"));
            var execute = Ability(2, "Execute", "Kills the enemy outright; takes the whole turn.", 3, Asset<KillAction>("KillAction", "_chance", 1f));
            var allAbilities = Asset<AllAbilities>("AllAbilities", "_abilities", new[] { attack, stun, execute });
            var hand = Go("AbilityHand", abilitiesWindow.transform).AddComponent<AbilityHand>();
            AbilityCell Cell(Ability ability)
            {
                var cell = Add<AbilityCell>(Go(ability.Name + "Ability", hand.transform, false), "_ability", ability);
                Image(cell.gameObject, ability.Name);
                Add<DragAndDrop>(cell.gameObject, "_canvas", canvas, "_hand", hand);
                return cell;
            }
            var abilityCells = new[] { Cell(stun), Cell(execute) };
            var rowObject = Go("AbilityRow", canvas, false);
            var slots = Enumerable.Range(0, 3).Select(i => Go($"RowSlot{i}", rowObject.transform)).ToArray();
            var row = Add<AbilityRow>(rowObject, "_cells", slots.Select(s => s.AddComponent<AbilityRowCell>()).ToArray(),
                "_allAbilities", allAbilities, "_abilities", new[] { attack, attack, attack });
            Add<AbilityRowView>(rowObject, "_row", row, "_allAbilities", allAbilities, "_views", slots.Select(s =>
                Add<AbilityRowCellView>(s, "_frame", Image(s), "_icon", Image(Go(s.name + "Icon", s.transform), attack.Icon.name))).ToArray());
            var description = Text("AbilityDescription", abilitiesWindow.transform);
            Add<AbilityMediator>(Go("AbilityMediator"), "_row", row, "_cells", abilityCells,
                "_discriptionText", Add<AbilityDiscriptionText>(description.gameObject, "_text", description));

            // Upgrades.
            var upgrades = Go("Upgrades").AddComponent<UpgradeHandler>();
            var always = Asset<DefoultUpgradeCondition>("Always");
            UpgradeConditionBase Level(UpgradesNames name, int level) => Asset<LevelUpgradeCondition>($"{name}{level}", "_upgradesName", name, "_level", level);
            UpgradeController Upgrade(UpgradesNames name, string about, int first, float difference, float modifier, int offset, UpgradeConditionBase condition)
            {
                var view = Button($"{name}Upgrade", upgradesWindow.transform, () => upgrades.TryUpgrade((int)name));
                var t = view.transform;
                return New<UpgradeController>("Upgrade", New<Upgrade>("Level", 1,
                        "_costFormula", Asset<ArifmethicProgressionCostFormula>($"{name}Cost", "first", first, "_difference", difference),
                        "_valueFormula", Asset<LinearUpgradeValueFormula>($"{name}Value", "_modifier", modifier, "_offset", offset)),
                    "View", Add<UpgradeView>(view, "_nameText", Text($"{name}Name", t, name.ToString()), "_descriptionText", Text($"{name}About", t, about),
                        "_valueText", Text($"{name}Value", t), "_costText", Text($"{name}Cost", t), "_levelText", Text($"{name}Level", t)),
                    "Condition", condition);
            }
            Set(upgrades, "_softCurrency", gold, "_upgradeControllers", new[]
            {
                Upgrade(UpgradesNames.Damage, "Damage of a hit", 5, 5, 1, 0, always),
                Upgrade(UpgradesNames.Income, "Gold for a kill", 10, 10, 1, 0, always),
                Upgrade(UpgradesNames.CritChance, "Chance of a critical hit", 20, 20, 0.05f, 0, Level(UpgradesNames.Damage, 3)),
                Upgrade(UpgradesNames.Health, "Max HP", 10, 10, 10, 0, Asset<OrUpgradeCondition>("Damage2OrIncome2",
                    "_first", Level(UpgradesNames.Damage, 2), "_second", Level(UpgradesNames.Income, 2))),
                Upgrade(UpgradesNames.CritMultiplier, "Damage of a critical hit", 30, 30, 0.1f, 1, Asset<ComplexUpgradeCondition>("CritChance2AndDamage5",
                    "_conditions", new[] { Level(UpgradesNames.CritChance, 2), Asset<OrUpgradeCondition>("Damage5", "_first", Level(UpgradesNames.Damage, 5),
                        "_second", Asset<DisableUpgradeCondition>("Never")) })),
            });

            // Skills.
            var skills = Go("Skills").AddComponent<SkillsHandler>();
            var toolTip = Go("SkillToolTip", skillsWindow.transform, false).transform;
            Add<ToolTipWindow>(toolTip.gameObject, "_nameText", Text("SkillName", toolTip), "_discriptionText", Text("SkillAbout", toolTip),
                "_levelText", Text("SkillLevel", toolTip), "_costText", Text("SkillCost", toolTip), "_valueText", Text("SkillValue", toolTip));
            var skillData = new[]
            {
                Skill(0, "Vitality", "Starting HP", 3, new float[] { 100, 120, 150, 200 }, 1, 2, 3),
                Skill(1, "Wealth", "Gold at every start", 3, new float[] { 0, 10, 50, 100 }, 1, 2, 3),
                Skill(2, "Stun", "Unlocks the stun ability", 1, new float[] { -1, -1 }, 2),
                Skill(3, "Execute", "Unlocks the execute ability", 1, new float[] { -1, -1 }, 3),
                Skill(4, "Ghost Pig", "A pig sometimes shows; catch it for gold", 1, new float[] { -1, -1 }, 1),
                Skill(5, "Bestiary", "Not yet in the game", 1, new float[] { -1, -1 }, 5),
            };
            SkillCondition SkillLevel(int id, int level) => Asset<SkillLevelCondition>($"Skill{id}Level{level}", "_data", skillData[id], "_level", level);
            var skillDefault = Asset<SkillDefoultCondition>("SkillAlways");
            var skillConditions = new[]
            {
                skillDefault, skillDefault, SkillLevel(0, 1),
                Asset<SkillComplexCondion>("Skill0And2", "_conditions", new[] { SkillLevel(0, 1), SkillLevel(2, 1) }),
                skillDefault, Asset<SkillDisableCondition>("SkillNever"),
            };
            Set(skills, "_hardCurrency", gems, "_player", player, "_skillControllers", skillData.Select((data, i) =>
            {
                var view = Button($"Skill{i}", skillsWindow.transform, () => skills.TryUpgrade(i), interactable: false);
                return New<SkillController>("Skill", New<Skill>("Data", data), "Condition", skillConditions[i],
                    "View", Add<SkillView>(view, "_toolTip", toolTip.GetComponent<ToolTipWindow>(), "_image", Image(view, data.Name),
                        "_frame", Image(Go($"Skill{i}Frame", view.transform)), "_button", view.GetComponent<Button>()));
            }).ToArray());

            // Inventory.
            var inventoryObject = Go("Inventory");
            var inventory = inventoryObject.AddComponent<PlayerInventory>();
            var linear = Asset<LinearIncrementStrategy>("Linear");
            var stair = Asset<StairIncrementalStrategy>("Stair", "_step", 5);
            ItemStat Stat(StatType type, float value, StatIncrementStrategy strategy) =>
                New<ItemStat>("StatType", type, "BaseValue", value, "IncrementStrategy", strategy);
            var items = new[]
            {
                Item(0, "Sword", ItemType.Weapon, 1, Stat(StatType.MinDamage, 1, linear), Stat(StatType.MaxDamage, 2, linear)),
                Item(1, "Shield", ItemType.Armor, 1, Stat(StatType.Armor, 1, linear), Stat(StatType.Health, 10, stair)),
                Item(2, "Axe", ItemType.Weapon, 2, Stat(StatType.MaxDamage, 3, stair), Stat(StatType.CritChance, 0.05f, linear)),
                Item(3, "Helmet", ItemType.Armor, 2, Stat(StatType.Health, 5, linear), Stat(StatType.CritValue, 0.1f, stair)),
            };
            Set(inventory, "AllItems", Asset<AllItems>("AllItems", "_allItems", items), "_usedItems", new Item[2],
                "_stats", new BigDouble[6], "_craftCrystals", shards);
            Set(chest, "_player", player, "_lootSpawner", New<LootSpawner>("_inventory", inventory, "_itemsLists", new[]
            {
                Asset<ItemsList>("Tier1Loot", "_items", items.Take(2).ToArray(), "Tier", 1),
                Asset<ItemsList>("Tier2Loot", "_items", items.Skip(2).ToArray(), "Tier", 2),
            }));
            var content = Go("Content", inventoryWindow.transform).AddComponent<InventoryHand>();
            var drops = new[] { ItemType.Weapon, ItemType.Armor }
                .Select(type => Add<InventoryDrop>(Go($"{type}Slot", inventoryWindow.transform), "_itemType", type)).ToArray();
            var cellObject = Engine.Prefab(Go("Cell"));
            var cell = cellObject.AddComponent<InventoryCell>();
            Set(cell, "_dragAndDrop", cellObject.GetComponent<DragAndDrop>());
            Add<InventoryCellView>(cellObject, "_cell", cell, "_colorList", Asset<ColorList>("TierColors", "_colors",
                    new[] { new Color(0.8f, 0.8f, 0.8f), new Color(0.2f, 0.4f, 1f) }),
                "_breakButton", Button("Break", cellObject.transform, cell.Break, false).GetComponent<Button>(),
                "_upgradeButton", Button("Upgrade", cellObject.transform, cell.TryUpgrade, false).GetComponent<Button>(),
                "_nameText", Text("CellName", cellObject.transform), "_levelText", Text("CellLevel", cellObject.transform),
                "_frame", Image(cellObject), "_icon", Image(Go("CellIcon", cellObject.transform)));
            Add<PlayerInventoryView>(inventoryObject, "_cellTemplate", cell, "_content", content, "_inventory", inventory,
                "_canvas", canvas, "_drops", drops);
            var hint = Go("ItemHint", inventoryWindow.transform).transform;
            Add<ItemHint>(hint.gameObject, "_nameText", Text("HintName", hint), "_valueText", Text("HintValue", hint),
                "_upgrafeCostText", Text("HintUpgradeCost", hint), "_descriptionText", Text("HintStats", hint));
            Set(player, "_upgradeHandler", upgrades, "_skills", skills, "_abilityRow", row, "_inventory", inventory);

            // The hidden pig.
            var pigs = Go("GhostPigs").AddComponent<HidenObjectMediator>();
            pigs.enabled = false;
            Set(pigs, "_field", field, "_softCurrency", gold, "_counter", New<GhostPigCounter>("_buttons",
                new[] { Button("Pig0", canvas, pigs.Collect, false), Button("Pig1", canvas, pigs.Collect, false) }));

            // Statistics.
            var statistic = Go("Statistic").AddComponent<StatisticMediator>();
            Set(statistic, "_softCurrency", gold, "_hardCurrency", gems, "_hidenObject", pigs, "_player", player, "_field", field,
                "_upgradeHandler", upgrades, "_inventory", inventory, "_gameTimer", timer, "_handler", New<StatisticHandler>("_controllers",
                    Enum.GetValues<StatisticElements>().Select(e => New<StatisticCellController>("_cell", New<StatisticCell>(),
                        "_view", New<StatisticView>("_text", Text($"Stat{e}", statisticWindow.transform, "0"),
                            "_postfix", e == StatisticElements.Time ? "min" : string.Empty))).ToArray()));

            // Saving, death and restart.
            var save = Add<SaveMediator>(Go("SaveMediator"), "_softCurrency", gold, "_hardCurrency", gems, "_craftCrystals", shards,
                "_field", field, "_upgradeHandler", upgrades, "_skillsHandler", skills, "_inventory", inventory,
                "_statistic", statistic, "_timer", timer, "_player", player);
            var restartObject = Go("RestartButton", canvas, false);
            var restart = restartObject.AddComponent<RestartButton>();
            Add<RestartButtonView>(restartObject, "_restartButton", restart, "_image", Add<Image>(restartObject, "fillAmount", 0f));
            Set(skills, "_restartButton", restart);
            var panel = fade.transform.GetChild(0);
            var death = Go("DeathMediator").AddComponent<DeathMediator>();
            var figure = Go("DeathFigure", panel, false);
            Image(figure, "Reaper");
            Set(death, "_player", player, "_fadePanel", panel.gameObject, "_gevaterTot", figure,
                "_button", Button("DeathButton", panel, death.Continue, false), "_userInput", input,
                "_skillsPanel", skillsWindow.gameObject, "_closeButton", skillsClose, "_restartButton", restart);
            Add<RestrtMediator>(Go("RestartMediator"), "_restartButton", restart, "_saveMediator", save, "_sceneLoader", loader,
                "SoftCurrency", gold, "Upgrades", upgrades, "Field", field, "Inventory", inventory, "Player", player);

            // Effects, sounds and pop-ups.
            var pitch = Asset<PitchRandomisePolisy>("PitchRandomise");
            SFXPlayer Sound(string name, params string[] clips)
            {
                var sound = Go(name).AddComponent<SFXPlayer>();
                return Set(sound, "_source", sound.GetComponent<AudioSource>(), "_playPolicies", new SoundPlayPolicy[] { pitch },
                    "_list", Asset<SoundsList>(name, "_clips", clips.Select(c => new AudioClip(c, 1)).ToArray()));
            }
            var sounds = new[]
            {
                Sound("CoinsSound", "Coins1", "Coins2"), Sound("ChestSound", "ChestOpen"), Sound("DamageSound", "Hurt1", "Hurt2"),
                Sound("EnemyDamageSound", "Hit1", "Hit2"), Sound("BlacksmithSound", "Anvil"),
            };
            var hurt = Add<FX.RenderFicherController>(Go("HurtEffect"), "_fullScreenEffect", Asset<ScriptableRendererFeature>("FullScreenHurt"),
                "_material", new Material("HurtMaterial"));
            Add<FXMediator>(Go("FX"), "_player", player, "_softCurrency", gold, "_craftCrystals", shards, "_chest", chest, "_field", field,
                "_inventory", inventory, "_hurtFX", hurt, "_fade", fade, "_coinsPlayer", sounds[0], "_chestPlayer", sounds[1],
                "_damagePlayer", sounds[2], "_damageEnemy", sounds[3], "_blackSmith", sounds[4]);
            var popUp = Engine.Prefab(Go("PopUp"));
            var goldPoint = Go("GoldPoint", canvas);
            goldPoint.transform.localPosition = new Vector3(-300, 200, 0);
            var gemsPoint = Go("GemsPoint", canvas);
            gemsPoint.transform.localPosition = new Vector3(-300, 150, 0);
            Add<PopUpMediator>(Go("PopUps"), "_spawner", New<PopUpSpawner>("_parent", canvas,
                    "_template", Add<PopUp>(popUp, "_text", Add<TMP_Text>(popUp))),
                "_softCurrency", gold, "_hardCurrency", gems, "_upgradeHandler", upgrades, "_field", field, "_inventory", inventory,
                "_goldSpawnPoint", goldPoint.transform, "_runesSpawnPoints", gemsPoint.transform);

            // Views.
            var hpBar = Go("HPBar", canvas);
            Add<HPBarView>(hpBar, "_player", player, "_text", Text("HPText", hpBar.transform), "_slider", hpBar.AddComponent<Slider>());
            Add<LevelView>(Go("Level", canvas), "_field", field, "_text", Text("LevelText", canvas));
            var progress = Go("Progress", canvas);
            Add<ProgressBarView>(progress, "_field", field, "_bar", progress.AddComponent<Slider>());
            var stats = Go("StatsPanel", canvas);
            Add<StatsPanelView>(stats, "_player", player, "_damageText", Text("DamageText", stats.transform),
                "_armorText", Text("ArmorText", stats.transform), "_critChanceText", Text("CritChanceText", stats.transform),
                "_critValueText", Text("CritValueText", stats.transform));
            var statsToolTip = Go("StatsToolTip", stats.transform, false);
            Text("StatsToolTipText", statsToolTip.transform, "Damage, armour, crit chance and crit multiplier");
            Add<Tooltipable>(stats, "_toolTip", statsToolTip);

            // The main menu.
            var mainMenu = Go("MainMenu", menu.transform).AddComponent<MainMenu>();
            var colors = Asset<ColorList>("MenuColors", "_colors", new[] { Color.white, Color.yellow, Color.green });
            GameObject MenuButton(string name, UnityEngine.Events.UnityAction onClick)
            {
                var button = Button(name, menu.transform, onClick);
                Add<MenuButtonView>(button, "_text", Text(name + "Text", button.transform, name), "_colors", colors);
                return button;
            }
            Set(mainMenu, "_sceneLoader", loader, "_confirmWindow", confirmWindow, "_windowsController", windows,
                "_continueButton", MenuButton("Continue", mainMenu.Load));
            MenuButton("NewGame", mainMenu.OnNewGameClick);
            MenuButton("Quit", mainMenu.Quit);
            Text("ConfirmText", confirmWindow.transform, "Start a new game? The save will be lost.");
            Button("Confirm", confirmWindow.transform, mainMenu.StartNewGame);
            Button("Cancel", confirmWindow.transform, confirmWindow.Close);

            // Made last, so that its Start, which loads the save, runs after the others' Start.
            Add<Bootstraper>(Go("Bootstraper"), "_softCurrency", gold, "_skillsHandler", skills, "_userInput", input,
                "_hidenObjectMediator", pigs, "_saveMediator", save, "_field", field, "_abilityActivator", New<AbilityActivator>(
                    "_icons", abilityCells.Select(c => c.gameObject).ToArray(), "_button", abilitiesButton, "_row", rowObject));
        }

        /// <summary>
        /// What both scenes hold: the event system, the camera, the music and the canvas.
        /// </summary>
        private static Transform Common()
        {
            Go("EventSystem").AddComponent<EventSystem>();
            Go("Main Camera").AddComponent<Camera>();
            var music = Go("MusicPlayer");
            Add<MusicPlayer>(music, "_audioSource", music.AddComponent<AudioSource>(),
                "_clips", new[] { new AudioClip("Theme", 3), new AudioClip("Battle", 4) });
            return Go("Canvas").transform;
        }

        private static FadePanel Fade(Transform canvas)
        {
            var fade = Go("Fade", canvas);
            var image = Image(Go("FadeImage", fade.transform, false));
            image.color = new Color(0, 0, 0, 0);
            return Add<FadePanel>(fade, "_image", image);
        }

        private static EnemyData Enemy(int id, string name, float hp, float armorMultiplier, float armorModifier, float damage) =>
            Asset<EnemyData>(name, "Id", id, "Name", name, "Sprite", new Sprite(name), "HP", hp,
                "ArmorMultiplier", armorMultiplier, "ArmorModifier", armorModifier, "Damage", damage);

        private static EnemyList Enemies(string name, params (EnemyData data, float width)[] chances) =>
            Asset<EnemyList>(name, "_sum", chances.Sum(c => c.width),
                "_chances", chances.Select(c => New<Chance>("Data", c.data, "Width", c.width)).ToArray());

        private static Ability Ability(int id, string name, string description, float cost, params AbilityActionBase[] actions) =>
            Asset<Ability>(name, "Id", id, "Name", name, "Description", description, "Icon", new Sprite(name), "_actions", actions, "Cost", cost);

        private static SkillData Skill(int id, string name, string description, int maxLevel, float[] values, params int[] costs) =>
            Asset<SkillData>(name, "Id", id, "Name", name, "Descripion", description, "MaxLevel", maxLevel, "Values", values,
                "Costs", costs.Select(c => (BigDouble)c).ToArray());

        private static ItemData Item(int id, string name, ItemType type, int tier, params ItemStat[] stats) =>
            Asset<ItemData>(name, "ID", id, "Name", name, "Type", type, "Sprite", new Sprite(name), "Description", name, "Tier", tier, "Stats", stats);
    }
}
