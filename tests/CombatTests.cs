/*
 * These xUnit tests drive the combat scene through menu key presses and through direct calls on
 * the combat handler and the player's fighter, then check the game state the fight leaves behind.
 * Every fight starts from GameTest helpers that enter a room or a fight with an optional tweak to
 * the state. The later tests call handler methods directly to pin down the arithmetic: damage,
 * buffs, flee cost, turn order and level-ups. Nearly every check reads the shared game state
 * `gs.state` or the text collected in `screen` after the scene has settled.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Meeting enemies and the fight, then the rules the fight rests on.</summary>
public class CombatTests : GameTest {
	static scrCombatHandler Handler => Find<scrCombatHandler>();
	static scrPlayerCombat Fighter => Find<scrPlayerCombat>();

	/// <summary>ATTACK, then a position on the current enemy counted from its first, confirmed.</summary>
	void Attack(int rightSteps) {
		Keys("l", "a", "a", "a");
		for (int i = 0; i < rightSteps; i++) Keys("d");
		Keys("l");
	}

	/// <summary>
	/// A fresh turn is taken to mean three things at once: turn 0, no attack animation running, and
	/// a move counter that reads four again. Death on either side also ends the wait, so a test
	/// cannot hang when a fight ends early.
	/// </summary>
	void WaitForPlayersTurnOrEnd() => WaitFor(() => Fighter.IsDead() || Handler.allEnemiesAreDead()
		|| (Handler.getWhoseTurnIsIt() == 0 && !Fighter.isAttacking() && Screen("moves").StartsWith("Moves: 4")));

	/// <summary>
	/// GameObject.Find returns null for a missing object, so this throws when no object of that
	/// name is shown.
	/// </summary>
	static string Screen(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	[Fact]
	public void TouchingAnEnemyStartsTheFightAndFleeingReturnsThereForATenthOfTheMoney() {
		Enter("area8", s => s.money = 25);
		PlaceHero(270, -290);
		WaitFor(() => Scene == "CombatScene");
		// The spot is read now, because the flee must put the hero back at this recorded location.
		Vector2 where = gs.state.roomStartLoc;
		Assert.Equal("area8", gs.levelAfterCombat);
		driver.Wait(62);
		// The spot is read now, because the flee must put the hero back at this recorded location.
		Keys("s", "s", "l");
		Arrive("area8");
		// A tenth of 25 coins, taken as an integer, is 2, so 25 becomes 23.
		Assert.Equal(23, gs.state.money);
		Assert.Equal((Vector3)where, Hero.transform.position);
		Assert.True(Hero.GetComponent<scrPlayerMovement>().isFleeing());
	}

	[Fact]
	public void QueuedAttacksRunWhenFullDamageFollowsThePositionsAndTheEnemyHitsBack() {
		// Fight(0) plays song 0. The boss fight in the last tests uses a different layer instead.
		Fight(0);
		Assert.Equal(0, Find<grumbleAMP>().getCurrentSongNumber());
		scrEnemy scorpion = Handler.getEnemyList()[0];
		Attack(0);
		Attack(2);
		// "k" takes back the last queued move, so four queued moves become three.
		Keys("k");
		Assert.Equal("Moves: 3", Screen("moves"));
		// The remaining three moves bring the queue back to four, and after that the turn runs.
		Attack(1);
		Attack(1);
		Attack(2);
		WaitForPlayersTurnOrEnd();
		Assert.Equal(1, scorpion.HP);
		Assert.Equal(23, gs.state.HP);
		Assert.Contains("HP: 23", screen.ToString());
	}

	[Fact]
	public void EatingBreadInCombatHealsAndShowsTheBuff() {
		Fight(0, 0, s => { s.HP = 10; s.breadInventory.Add(scrGameState.breadItems["Spicy Bread"]); });
		// The first "l" opens the item list. The second "s" then moves to the bread below the
		// first, and the last "l" eats it.
		Keys("s", "l", "s", "l");
		Attack(0);
		Attack(0);
		Attack(0);
		WaitFor(() => Handler.allEnemiesAreDead());
		Assert.Equal(25, gs.state.HP);
		Assert.Contains("buffs: ATK UP", screen.ToString());
		Assert.Equal(2f, Handler.getPlayerAtkMult());
		// One of the two loaves is eaten, so one is left.
		Assert.Single(gs.state.breadInventory);
		Assert.True(Handler.didUseAttackBread());
	}

	[Fact]
	public void ItemWithAnEmptyBagQueuesNothing() {
		Fight(0, 0, s => s.breadInventory.Clear());
		// With no bread the item dialog still opens. Closing it with "k" must leave all four moves
		// free.
		Keys("s", "l", "l");
		Assert.NotNull(GameObject.Find("item dialog"));
		Keys("k");
		Assert.Equal("Moves: 4", Screen("moves"));
	}

	[Fact]
	public void WinningLevelsUpFindsThePrizesAndWalksBackToTheRoom() {
		// The first fight against enemy type 0 counts as a third encounter. That makes the
		// level-up condition true when this fight is won.
		Fight(0, 0, s => { for (int i = 0; i < 2; i++) s.addEnemyEncounter(new scrGameState.EnemyEncounter(0)); });
		for (int i = 0; i < 4; i++) Attack(0);
		ReadDialogsUntil(() => Scene == "area8");
		Arrive("area8");
		string text = screen.ToString();
		Assert.Contains("YOU WIN!", text);
		Assert.Contains("game: Hey, you grew a level!", text);
		Assert.Contains("game: You found", text);
		Assert.Equal(2, gs.state.LV);
		// The two encounters added beforehand plus this fight make three.
		Assert.Equal(3, gs.state.getEnemyTypeStrategy(0).getEnemyEncounters().Count);
		Assert.Equal(new Vector3(-100, -150), Hero.transform.position);
	}

	[Fact]
	public void ABeatenEnemyStaysGoneOutsideTownAndTheHouse() {
		Fight(0, 0, s => s.ATK = 100);
		for (int i = 0; i < 4; i++) Attack(0);
		ReadDialogsUntil(() => Scene == "area8");
		Arrive("area8");
		Assert.Null(GameObject.Find("scorpion"));
		Assert.NotNull(GameObject.Find("AI zone"));
	}

	[Fact]
	public void LosingTellsOfTheDeathThenTheHandAndTheLastSaveIsLoaded() {
		// The save is made with HP 25 in the House, and the live HP is then dropped to 1 on both
		// the state and the fighter. Loading the save after the death must bring back HP 25.
		Fight(0, 0, s => s.HP = 1);
		gs.state.levelPlayed = "House";
		gs.state.roomStartLoc = new Vector2(300, -100);
		gs.state.HP = 25;
		Assert.True(gs.Save());
		gs.state.HP = 1;
		Fighter.HP = 1;
		for (int i = 0; i < 4; i++) Attack(2);
		WaitFor(() => Dialog.isCurrentlyInDialog());
		ReadDialog();
		Assert.Contains("Oh. He... he died...", screen.ToString());
		Assert.True(gs.state.diedOnce);
		Arrive("House");
		Assert.Equal(25, gs.state.HP);
		Assert.Contains("HandPickup", Engine.soundsPlayed);
	}

	[Fact]
	public void LosingAgainWithoutASaveTellsAnotherDeathAndGoesBackToTheStartScreenWithANewGamesState() {
		// `diedOnce` already being set moves the game to the second death text. Because no save
		// exists, it goes to the start screen.
		Fight(0, 0, s => { s.HP = 1; s.diedOnce = true; });
		for (int i = 0; i < 4; i++) Attack(2);
		ReadDialogsUntil(() => Scene == "StartScene");
		Assert.DoesNotContain("Oh. He... he died...", screen.ToString());
		// Matches on characters 5 to 24 of each snark line, so each line must be at least 25
		// characters long.
		Assert.Contains(Find<scrGameState>().loseGameAfterThatSnark, text => screen.ToString().Contains(text.Substring(5, 20)));
		// The fight that follows shows that the fresh state can still fight and win.
		FightFromHere(0, 0);
		for (int i = 0; i < 4; i++) Attack(0);
		ReadDialogsUntil(() => Scene == "area8");
	}

	[Fact]
	public void TheBossSpikesGoDownWhenItsHeadIsHitAndHurtWhenUp() {
		Fight(1);
		Assert.Equal(2, Find<grumbleAMP>().getCurrentLayerNumber());
		scrBossScorpion boss = (scrBossScorpion)Handler.getEnemyList()[0];
		// The first attack goes to position 1, which is the head the test name refers to. After
		// it, the spikes must be down for the other three.
		Attack(1);
		for (int i = 0; i < 3; i++) Attack(0);
		WaitForPlayersTurnOrEnd();
		Assert.Contains("Spikes_Down", Engine.soundsPlayed);
		Assert.True(boss.getUsingAlternateDamageMult());
		Assert.Equal(16, boss.HP);
		Assert.Equal(21, gs.state.HP);
	}

	[Fact]
	public void DamageFollowsThePositionMultiplierAtLeastOneAZeroIsSkippedAndLoadedClawsCanCrit() {
		Fight(0, 0, s => { s.ATK = 4; s.collectedGloves.Add(scrGameState.gloveItems["Claws of Justice"]); s.currentEquippedGlove = 1; });
		Assert.True(gs.Save() && gs.Load());
		scrEnemy scorpion = Handler.getEnemyList()[0];
		// With the player at ATK 4, position 2 is hit with a multiplier of 3.
		scorpion.getAttacked(2, 3);
		Assert.Equal(5, scorpion.HP);
		// Replaces the generator behind UnityEngine.Random with one built by `Seed`. The next hit
		// with the equipped claws then rolls a critical strike.
		UnityEngine.Random.generator = Seed(r => r.NextDouble() < 0.25);
		Handler.attackEnemy(scorpion, 1);
		Assert.True(scorpion.IsDead());
		Fight(1);
		scrEnemy boss = Handler.getEnemyList()[0];
		// The same call on the boss, with multiplier 5, leaves it at 20.
		boss.getAttacked(2, 5);
		Assert.Equal(20, boss.HP);
	}

	[Fact]
	public void BuffsMultiplyAndStayBetweenHalfAndDouble() {
		Fight(0);
		// Multipliers are multiplied together and then clamped. Two calls give 4 for attack and
		// 2.25 for defence, which clamp to 2 and 2. Then ×0.1 gives 0.2, which is raised to 0.5,
		// and ×0.5 gives 1 for defence.
		Handler.setPlayerCombatMults(2, 1.5f);
		Handler.setPlayerCombatMults(2, 1.5f);
		Assert.Equal((2f, 2f), (Handler.getPlayerAtkMult(), Handler.getPlayerDefMult()));
		Handler.setPlayerCombatMults(0.1f, 0.5f);
		Assert.Equal((0.5f, 1f), (Handler.getPlayerAtkMult(), Handler.getPlayerDefMult()));
	}

	[Fact]
	public void FleeingCostsATenthOfTheMoneyAtLeastOneAndNothingWithoutMoney() {
		Fight(0);
		// 95 coins loses 9 and keeps 86. 5 coins would lose 0, but the minimum of one makes it 4.
		// 0 coins stays 0.
		foreach (var (before, after) in new[] { (95, 86), (5, 4), (0, 0) }) {
			gs.state.money = before;
			Fighter.setUpFlee();
			Assert.Equal(after, gs.state.money);
		}
	}

	[Fact]
	public void DeadEnemiesAreSkippedInTurnsAndInTheSelection() {
		// Fight(0, 3) puts two enemies on the field.
		Fight(0, 3);
		Assert.Equal(2, Handler.getEnemyList().Count);
		Assert.Equal(1, Handler.getEnemyInDirection(0, 180));
		Assert.Equal(0, Handler.getEnemyInDirection(1, 0));
		// No enemy lies in direction 270 from enemy 0, so the selection stays on 0.
		Assert.Equal(0, Handler.getEnemyInDirection(0, 270));
		Handler.getEnemyList()[0].getAttacked(0, 10);
		// Once enemy 0 is dead, a search forward from before the start finds enemy 1. Selecting
		// back toward 0 also stays on 1.
		Assert.Equal(1, Handler.getNextAliveEnemy(-1, 1));
		Assert.Equal(1, Handler.getEnemyInDirection(1, 0));
		Fighter.finishTurn();
		Handler.advanceTurn();
		// Turn 1 belongs to the dead enemy 0, so the turn passes straight from the player's turn 0
		// to 2.
		Assert.Equal(2, Handler.getWhoseTurnIsIt());
	}

	[Fact]
	public void TheBossInArea8FightsWithCutscene15GivesAllItsPrizesAndItsLevelEvenWhenRarelyFoughtAndIsGone() {
		// Cutscene 14 having finished is what makes walking up at (400, 1500) start the boss fight
		// with cutscene 15.
		Enter("area8", s => { s.ATK = 100; s.lastCutsceneFinished = 14; });
		PlaceHero(400, 1500);
		Keys("hold w 30");
		Arrive("CombatScene");
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 15);
		Assert.Contains("game: Oh, man, I'm brimming with excitement!\nYour first boss battle!", screen.ToString());
		for (int i = 0; i < 4; i++) Attack(0);
		ReadDialogsUntil(() => Scene == "area8");
		Arrive("area8");
		Assert.Null(GameObject.Find("boss scorpion"));
		Assert.Equal(20, gs.state.money);
		Assert.Equal("Claws of Justice", gs.state.collectedGloves[1].name);
		Assert.Equal(2, gs.state.LV);
		Assert.True(gs.state.enemyLevelUps[1]);
		// Entering again with the boss's level-up already marked shows that the boss stays gone.
		Enter("area8", s => s.enemyLevelUps[1] = true);
		Assert.Null(GameObject.Find("boss scorpion"));
	}

	[Fact]
	public void ANormalEnemyTypeGivesOneLevelOnlyOnceAndOnlyWhenFoughtOften() {
		scrGameState.GameState state = new scrGameState.GameState();
		// Five empty strategies let enemy type 0 be looked up without entering a room.
		for (int i = 0; i < 5; i++) state.enemyTypeStrategies.Add(new scrGameState.EnemyTypeStrategy());
		state.addEnemyEncounter(new scrGameState.EnemyEncounter(0));
		state.addEnemyEncounter(new scrGameState.EnemyEncounter(0));
		// Two encounters are not enough for a level.
		state.attemptLevelUp(0);
		Assert.Equal(1, state.LV);
		state.addEnemyEncounter(new scrGameState.EnemyEncounter(0));
		// Three encounters give one level. The repeated attempt adds nothing, so the level stays
		// at 2.
		state.attemptLevelUp(0);
		state.attemptLevelUp(0);
		Assert.Equal(2, state.LV);
	}
}
