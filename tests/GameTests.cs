/*
 * Checks the game through the command lines that example/ reads: xUnit makes a new class instance
 * for each test, so the constructor empties the save and launches a fresh scene before every test.
 * click hands lines to Scene.run and fails on any returned message, so only calls that succeed and
 * return nothing are clicked; the checks then read scene objects by name, script fields and the
 * values in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static LinkOnObj and the save, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, then the rules it rests on; each starts from an empty save
// with the scene that example/ builds, and clicks through its commands.
public class GameTests {
	private readonly Scene scene;
	private readonly GameLogic game;

	public GameTests() {
		// Emptied before launch, so the first start finds no save and writes its defaults,
		// whatever an earlier test left.
		PlayerPrefs.DeleteAll();
		scene = launch();
		game = scene.gameLogic;
	}

	/// <summary>
	/// A second launch within one test sees the same PlayerPrefs values, which is how loading a
	/// save is checked.
	/// </summary>
	private static Scene launch() {
		Scene started = new Scene();
		started.start();
		return started;
	}

	private void click(params string[] lines) {
		foreach (string line in lines) {
			// run returns null only when a line succeeds without a result; any message fails the
			// test.
			Assert.Null(scene.run(line));
		}
	}

	private string text(string name) {
		return scene.find(name).GetComponent<Text>().text;
	}

	/// <summary>
	/// Static and given a scene, so it can also read the scene of a later launch.
	/// </summary>
	private static string skin(Scene from, string name) {
		return Scene.skinOf(from.find(name).GetComponent<MenuMonsterController>());
	}

	private EnemyController[] bots() {
		return game.objPoolEnemy.Select(o => o.GetComponent<EnemyController>()).ToArray();
	}

	[Fact]
	public void launchWritesDefaultsThenLoadsTheSave() {
		Assert.Equal(1, PlayerPrefs.GetInt("FirstStart"));
		Assert.Equal(1, PlayerPrefs.GetInt("Settings_Sound"));
		Assert.Equal(All_Variables.startValueExp, PlayerPrefs.GetInt("Data_Exp"));
		Assert.True(game.objMainMenu.activeSelf && !game.objGamePlay.activeSelf);
		Assert.Equal("Player", text("NickName"));
		Assert.Equal("Level: 1", text("Level"));
		Assert.Equal("SoundOn", scene.menu.imgSoundSpr.sprite.name);
		Assert.Equal("MenuMusic", scene.sound.sourceBackground.clip.name);

		// Type 2 is health: 3 steps give level 1 + 3 = 4 and the Body3 sprite, with damage and
		// speed left at step 0.
		click("GameLogic.setPlayerImprove 2 3", "GameLogic.setPlayerExp 1000", "name Rex");
		Scene later = launch();
		Assert.Equal("Level: 4", later.find("Level").GetComponent<Text>().text);
		Assert.Equal("1000", later.find("Exp").GetComponent<Text>().text);
		Assert.Equal("Rex", later.find("NickName").GetComponent<Text>().text);
		Assert.Equal("DamageLeft0/DamageRight0/Body3/SpeedLeft0/SpeedRight0/Tail0", skin(later, "MenuMonster"));
	}

	[Fact]
	public void playStartsAGameWithFoodBotsAndPlayer() {
		// Two health steps make the player's health 100 × (1 + 2 × 0.1) = 120, as checked below.
		click("GameLogic.setPlayerImprove 2 2", "MenuInterfaceController.butStartGame");
		Assert.True(game.objGameInterface.activeSelf && game.objGamePlay.activeSelf && !game.objMainMenu.activeSelf);
		Assert.Equal(GameLogic.INTERFACE_GAME, game.getGameStatus());
		Assert.Equal("GameMusic", scene.sound.sourceBackground.clip.name);
		Assert.True(game.objPoolEat.Select(o => o.transform.position.x).Distinct().Count() > 1);
		// The first five bot levels are fixed at 1, 1, 2, 25, 25; Bot4's 24 steps deal 8 to each
		// part, hence every sprite at step 8.
		Assert.Equal(new[] { 1, 1, 2, 25, 25 }, bots().Take(5).Select(b => b.botLevel));
		foreach (EnemyController bot in bots()) {
			Assert.NotEqual("", bot.txtBarName.text);
			Assert.Equal(bot.enemyMaxHealth, bot.enemyHealth);
			// A full health bar has its right edge at 0.
			Assert.Equal(0, bot.trsHealthBar.offsetMax.x, 3);
		}
		Assert.Equal("DamageLeft8/DamageRight8/Body8/SpeedLeft8/SpeedRight8/Tail8", skin(scene, "Bot4"));
		PlayerController player = game.plController;
		Assert.Equal(120, player.pHealth, 3);
		Assert.Equal(0, Vector3.Distance(player.transform.position, new Vector3(0, 0, 0)));
		Assert.Equal(90f, player.oldAngleRoatate);
		Assert.True(player.objTmpSpeedAvailable.fillAmount == 1f && game.InterfController.btnTempSpeed.interactable);
		// A new game after the player moved off: the bots keep away from (0,0), where it then stands.
		for (int i = 0; i < 20; i++) {
			player.playerTransform.position = new Vector3(40, 20, 0);
			click("MenuInterfaceController.butStartGame");
			Assert.All(bots(), b => Assert.True(Vector3.Distance(b.transform.position, player.transform.position) >= All_Variables.enemyDistanceSpawn));
		}
	}

	[Fact]
	public void backToMenuFromAGameAndFromItsEnd() {
		click("MenuInterfaceController.butStartGame", "MenuInterfaceController.butBackToMenu");
		Assert.True(game.objMainMenu.activeSelf && !game.objGamePlay.activeSelf);
		// Health 0 ends the game; going back from the end screen must hide it and the game
		// interface and bring back the menu music.
		click("MenuInterfaceController.butStartGame", "GameLogic.setPlayerHealth 0", "MenuInterfaceController.butBackToMenu");
		Assert.True(game.objMainMenu.activeSelf && !game.objEndGameMenu.activeSelf && !game.objGameInterface.activeSelf);
		Assert.Equal("MenuMusic", scene.sound.sourceBackground.clip.name);
	}

	[Fact]
	public void soundSwitchesOffAndOn() {
		click("MenuInterfaceController.changeSoundSettings");
		Assert.Equal(0, PlayerPrefs.GetInt("Settings_Sound"));
		Assert.Equal("SoundOff", scene.menu.imgSoundSpr.sprite.name);
		Assert.True(scene.sound.sourceBackground.mute && scene.sound.sourceSound.mute);
		click("MenuInterfaceController.changeSoundSettings");
		Assert.Equal("SoundOn", scene.menu.imgSoundSpr.sprite.name);
		Assert.False(scene.sound.sourceBackground.mute || scene.sound.sourceSound.mute);
	}

	[Fact]
	public void nicknameLosesEveryCyrillicLetterAndIsSaved() {
		// Only the digit survives "Вася1"; an empty name falls back to "Player" on screen.
		click("name Вася1");
		Assert.Equal("1", PlayerPrefs.GetString("Data_Name"));
		Assert.Equal("1", text("NickName"));
		click("name");
		Assert.Equal("Player", text("NickName"));
	}

	[Fact]
	public void shopUpgradeChargesRaisesAndSaves() {
		click("ShopController.buyImpro 1");
		Assert.True(scene.shop.subConfirmMenuBuy.activeSelf);
		Assert.Contains("damage", text("ConfirmText"));
		// The first upgrade costs shopImproCost, 100, leaving 300 - 100 = 200 experience; the next
		// one costs 100 + 50 = 150.
		Assert.Equal("100", text("ConfirmCost"));
		click("ShopController.confirmMenuAccept");
		Assert.False(scene.shop.subConfirmMenuBuy.activeSelf);
		Assert.Equal(All_Variables.startValueExp - 100, PlayerPrefs.GetInt("Data_Exp"));
		Assert.Equal(1, PlayerPrefs.GetInt("Impro_Damage"));
		Assert.Equal("Level: 2", text("Level"));
		Assert.StartsWith("DamageLeft1/DamageRight1/", skin(scene, "MenuMonster"));
		click("ShopController.buyImpro 1");
		Assert.Equal("150", text("ConfirmCost"));
	}

	[Fact]
	public void shopCancelTooLittleExperienceAndTheCap() {
		click("ShopController.buyImpro 3", "ShopController.confirmMenuCancel", "ShopController.confirmMenuAccept");
		Assert.Equal(0, game.getPlayerImprove(GameLogic.IMPROVE_SPEED));
		Assert.Equal(All_Variables.startValueExp, game.getPlayerExp());

		// 99 is one short of the 100 cost, so no dialog opens and the plus button turns inactive.
		click("GameLogic.setPlayerExp 99", "ShopController.buyImpro 2");
		Assert.False(scene.shop.subConfirmMenuBuy.activeSelf);
		Assert.Equal("PlusInactive", scene.shop.imgButHealth.sprite.name);

		// Step 8 is the cap: even with 5000 experience no offer opens and the health plus button
		// is hidden.
		click("GameLogic.setPlayerImprove 2 8", "GameLogic.setPlayerExp 5000", "ShopController.buyImpro 2");
		Assert.False(scene.shop.subConfirmMenuBuy.activeSelf);
		Assert.False(scene.shop.imgButHealth.gameObject.activeSelf);
	}

	[Fact]
	public void startOverWatchesTheVideoThenWipesProgress() {
		click("MenuInterfaceController.butAgainGame", "MenuInterfaceController.newAgainGameCancel");
		Assert.False(scene.menu.subMenuAgainGame.activeSelf);
		// A damage step, low experience and a new name are set first, so the reset has something
		// to undo.
		click("GameLogic.setPlayerImprove 1 4", "GameLogic.setPlayerExp 20", "name Rex", "MenuInterfaceController.butAgainGame");
		Assert.True(scene.menu.subMenuAgainGame.activeSelf);
		// Confirming restores the starting experience of 300, level 1 and the default name, and
		// clears the damage step.
		click("MenuInterfaceController.newAgainGameOk");
		Assert.False(scene.menu.subMenuAgainGame.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Impro_Damage"));
		Assert.Equal(All_Variables.startValueExp.ToString(), text("Exp"));
		Assert.Equal("Level: 1", text("Level"));
		Assert.Equal("Player", text("NickName"));
	}

	[Fact]
	public void playerDamageHealAndDeath() {
		// 500 is clamped to the 100 maximum, as this save has no health steps.
		click("MenuInterfaceController.butStartGame", "GameLogic.setPlayerHealth 500");
		Assert.Equal(100, game.getPlayerHealth());
		click("GameLogic.setPlayerHealth 40");
		// The bar edge is minus the missing share in percent: 40 of 100 leaves 60 missing, so the
		// edge is -60.
		Assert.Equal(-60, game.InterfController.trsHPBarUnderPlayer.offsetMax.x, 3);
		click("GameLogic.setPlayerHealth 70");
		Assert.Equal(70, game.getPlayerHealth());
		Assert.False(game.objEndGameMenu.activeSelf);
		click("GameLogic.setPlayerHealth -5");
		Assert.Equal(GameLogic.INTERFACE_END_GAME, game.getGameStatus());
		// After death the field stays shown under the end menu while the player's body stops
		// simulating.
		Assert.True(game.objEndGameMenu.activeSelf && game.objGamePlay.activeSelf);
		Assert.False(game.plController.rBody.simulated);
	}

	[Fact]
	public void botDamageDeathAndRespawn() {
		click("MenuInterfaceController.butStartGame");
		EnemyController bot = bots()[5];
		string name = bot.txtBarName.text;
		int level = bot.botLevel;
		// Half health puts the bar edge at -50, just as 40 of 100 put the player's at -60.
		click("GameLogic.setEnemyHealth Bot6 " + bot.enemyMaxHealth / 2);
		Assert.Equal(-50, bot.trsHealthBar.offsetMax.x, 3);
		Vector3 diedAt = bot.transform.position;
		// Death drops the first monster food where the bot died and respawns the same bot at full
		// health, away from the player, with its name and level kept.
		click("GameLogic.setEnemyHealth Bot6 0");
		GameObject food = game.objPoolMonsterEat[0];
		Assert.True(food.activeSelf);
		Assert.Equal(0, Vector3.Distance(food.transform.position, diedAt), 3);
		Assert.Equal(bot.enemyMaxHealth, bot.enemyHealth);
		Assert.Equal(0, bot.trsHealthBar.offsetMax.x, 3);
		Assert.True(Vector3.Distance(bot.transform.position, game.plController.transform.position) >= All_Variables.enemyDistanceSpawn);
		Assert.Equal(name, bot.txtBarName.text);
		Assert.Equal(level, bot.botLevel);
	}

	[Fact]
	public void experienceIsSavedAndShown() {
		click("GameLogic.addPlayerExp 50");
		Assert.Equal(All_Variables.startValueExp + 50, PlayerPrefs.GetInt("Data_Exp"));
		// setPlayerExp replaces where addPlayerExp adds; 7 is below the 100 cost, so the plus
		// button shows as inactive.
		click("GameLogic.setPlayerExp 7");
		Assert.Equal(7, PlayerPrefs.GetInt("Data_Exp"));
		Assert.Equal("7", text("Exp"));
		Assert.Equal("PlusInactive", scene.shop.imgButDamage.sprite.name);
	}

	[Fact]
	public void upgradeStepsStayInRangeAndMakeTheLevel() {
		// Steps 2 and 1 stick, while 9 and -1 both leave speed at 0; the level is 1 + 2 + 1 = 4.
		click("GameLogic.setPlayerImprove 1 2", "GameLogic.setPlayerImprove 2 1", "GameLogic.setPlayerImprove 3 9", "GameLogic.setPlayerImprove 3 -1");
		Assert.Equal(0, game.getPlayerImprove(GameLogic.IMPROVE_SPEED));
		click("GameLogic.countedPlayerLevel");
		Assert.Equal(4, game.getPlayerLevel());

		EnemyController bot = bots()[0];
		// Level 6 gives 5 steps, dealt to damage, health, speed, damage, health: 2, 2, 1; two
		// health steps make max health 120.
		bot.botLevel = 6;
		bot.onEnemySpawn();
		Assert.Equal(new[] { 2, 2, 1 }, new[] { 1, 2, 3 }.Select(t => game.getEnemyImprove(bot, t)));
		Assert.Equal(120, bot.enemyMaxHealth, 3);
		Assert.Equal("DamageLeft2/DamageRight2/Body2/SpeedLeft1/SpeedRight1/Tail1", skin(scene, "Bot1"));
	}

	[Fact]
	public void skinShowsTheStepOfEachPart() {
		click("SkinController.changeSkin Player 3 5 7");
		Assert.Equal("DamageLeft3/DamageRight3/Body5/SpeedLeft7/SpeedRight7/Tail7", skin(scene, "Player"));
	}

	[Fact]
	public void soundsPlayOnTheirSources() {
		click("SoundManager.playEatSound");
		Assert.Equal("Eat", scene.sound.sourceSound.clip.name);
		click("SoundManager.playButtonClick");
		Assert.Equal("ButtonClick", scene.sound.sourceSound.clip.name);
		click("SoundManager.playMonsterAttack");
		// Any of the three attack clips may be set, so only membership is checked.
		Assert.Contains(scene.sound.sourceSound.clip, scene.sound.audioMonsterAttack);
		click("SoundManager.playGameMusic");
		Assert.Equal("GameMusic", scene.sound.sourceBackground.clip.name);
		Assert.True(scene.sound.sourceBackground.isPlaying);
	}

	[Fact]
	public void rolledBotLevelsStayWithinOneToMaxLevel() {
		click("GameLogic.startNewGame");	// every bot placed: the next level is rolled
		// 300 draws per bound: from maxLevel they must include 25 and a lower level, from 1 they
		// must include 1 and a higher one.
		int[] high = Enumerable.Range(0, 300).Select(i => game.generLevelDistrib(All_Variables.maxLevel)).ToArray();
		int[] low = Enumerable.Range(0, 300).Select(i => game.generLevelDistrib(1)).ToArray();
		Assert.Equal(All_Variables.maxLevel, high.Max());
		Assert.True(high.Min() < All_Variables.maxLevel);
		Assert.Equal(1, low.Min());
		Assert.True(low.Max() > 1);
	}

	[Fact]
	public void foodAndBotsSpreadOverTheWholeField() {
		List<Vector3> spots = new List<Vector3>();
		for (int i = 0; i < 20; i++) {
			click("GameLogic.startNewGame");
			spots.AddRange(game.objPoolEat.Concat(game.objPoolEnemy).Select(o => o.transform.position));
		}
		// The 100 × 60 field around (0,0) bounds x to -50..50 and y to -30..30; some x past 30
		// shows that spawns reach the field's outer parts.
		Assert.All(spots, p => Assert.InRange(p.y, -30f, 30f));
		Assert.All(spots, p => Assert.InRange(p.x, -50f, 50f));
		Assert.Contains(spots, p => p.x > 30f);
	}
}
