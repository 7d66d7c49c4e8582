/*
 * Drives the game through GameTest helpers to check AI mode: toggling it with the o key in Town,
 * walking to goals and talking, buying from a baker, answering dialog, and in combat eating bread,
 * attacking and fleeing. Each test sets up state through a lambda given to Enter or Fight, presses
 * keys or waits frames, then asserts on gs.state, the screen text, the sounds that AudioSource
 * records, or the scene name. The last two tests call scrAIDialogHandler and scrAILogicHandler
 * directly with hand-built histories to pin down their choices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Pathfinding;
using Xunit;

/// <summary>AI mode in the world, in combat and answering questions, and the rules they rest on.</summary>
public class AITests : GameTest {
	/// <summary>
	/// Found anew on each access, so it follows whatever scene is loaded.
	/// </summary>
	static scrNavHandler Nav => Find<scrNavHandler>();
	/// <summary>
	/// Adds times usage records of one bread, each with the given hp (10 unless set) and the fixed
	/// 25, to the combat or out-of-combat history passed in.
	/// </summary>
	static void Use(scrGameState.ItemUsageHolder holder, int times, string bread, int hp = 10) {
		for (int i = 0; i < times; i++) holder.addItemUsage(hp, 25, scrGameState.breadItems[bread]);
	}

	[Fact]
	public void OTogglesAIModeAndTheHeroWalksToAGoalAndUsesIt() {
		Enter("Town");
		Keys("o", "wait 2");
		Assert.True(gs.isInAIMode());
		Assert.Equal(0, Find<grumbleAMP>().getCurrentLayerNumber());
		Assert.Contains("AI icon: AI MODE", screen.ToString());
		WaitFor(() => Dialog.isCurrentlyInDialog());
		Assert.NotEqual(-1, gs.getNPCTalkingTo());
		Assert.Equal(0f, Find<scrCameraShader>().screenDullness);
		ReadDialog();
		Keys("o", "wait 60");
		Assert.False(gs.isInAIMode());
		// soundsPlayed holds clip names cut after the last '/', so filtering on the AIMode prefix
		// checks that the on and off sounds played once each, in that order.
		Assert.Equal(new[] { "AIModeOn", "AIModeOff" }, Engine.soundsPlayed.FindAll(s => s.StartsWith("AIMode")));
		Assert.Equal(0.5f, Find<scrCameraShader>().screenDullness);
	}

	[Fact]
	public void APermanentGoalIsFollowedAndOtherInteractablesAnswerWithTheSnark() {
		Enter("Town");
		Nav.setPermanentGoal(Named<scrDialogInteractable>("Deron"));
		PlaceHero(-400, 240);
		Keys("l");
		ReadDialog();
		Assert.Contains("Hellloooooo? Were you even listening?", screen.ToString());
		PlaceHero(-400, 240);
		Keys("o");
		WaitFor(() => Dialog.isCurrentlyInDialog());
		Assert.Equal(1, gs.getNPCTalkingTo());
		Assert.False(Nav.hasPermanentGoal());
	}

	[Fact]
	public void AForbiddenToggleShowsTheSnarkAndADisabledButtonDoesNothing() {
		Enter("Town");
		Nav.disableAIModeButton = true;
		Keys("o");
		Assert.False(gs.isInAIMode());
		Nav.disableAIModeButton = false;
		Nav.gameForcesAIModeOff = true;
		Keys("o");
		ReadDialog();
		Keys("wait 2");
		Assert.False(gs.isInAIMode());
		Assert.Contains("No, no. We don't want him in AI Mode.", screen.ToString());
	}

	[Fact]
	public void AnUnreachableGoalIsGivenUpForTheNext() {
		Enter("Town");
		Keys("o");
		Vector3 first = Nav.getDestination();
		Hero.GetComponent<scrPlayerMovement>().OnPathComplete(new Path { error = true });
		Assert.NotEqual(first, Nav.getDestination());
	}

	[Fact]
	public void InCombatTheAIQueuesBuffAndHealingBreadThenAttacksThePositionsThatWonBefore() {
		Fight(0, 0, s => {
			s.HP = 10;
			for (int i = 0; i < 3; i++) {
				// Three past wins over enemy type 0, each with position 1 on all three turns and
				// Spicy Bread used.
				scrGameState.EnemyEncounter won = new scrGameState.EnemyEncounter(0, new List<int> { 1, 1, 1 });
				won.usedBread(scrGameState.breadItems["Spicy Bread"]);
				s.addEnemyEncounter(won);
			}
			Use(s.itemsUsedInCombat, 5, "Plain Old Bread");
			s.breadInventory.Add(scrGameState.breadItems["Spicy Bread"]);
			s.breadInventory.Add(scrGameState.breadItems["Plain Old Bread"]);
		});
		scrEnemy scorpion = Find<scrCombatHandler>().getEnemyList()[0];
		Keys("o");
		WaitFor(() => scorpion.getNumTimesAttacked() == 2);
		// Both breads added above are gone and only Yesterday's Bread is left; 6 - 2 - 2 matches
		// the 6 HP registered for Enemies/preScorpion, less 2 for each of the two hits waited for.
		Assert.Equal(new[] { "Yesterday's Bread" }, gs.state.breadInventory.ConvertAll(b => b.name));
		Assert.Equal(25, gs.state.HP);
		Assert.Equal(6 - 2 - 2, scorpion.HP);
	}

	[Fact]
	public void InCombatTheAIEatsWhenItsBreadPlanFillsTheTurn() {
		Fight(0, 0, s => {
			s.HP = 1;
			// Two usages at each of HP 1, 6, 11 and 16 make eight records of Yesterday's Bread,
			// with three loaves in the bag.
			foreach (int hp in new[] { 1, 6, 11, 16 }) Use(s.itemsUsedInCombat, 2, "Yesterday's Bread", hp);
			for (int i = 0; i < 3; i++) s.breadInventory.Add(scrGameState.breadItems["Yesterday's Bread"]);
		});
		Keys("o");
		WaitFor(() => gs.state.breadInventory.Count == 0);
		Assert.Equal("CombatScene", Scene);
	}

	[Fact]
	public void InCombatTheAIRunsFromEnemyTypesFoughtTooRarely() {
		Fight(0, 0, s => s.money = 50);
		Keys("o");
		Arrive("area8");
		// Running costs 5 of the 50: the fight is left for area8 with 45.
		Assert.Equal(45, gs.state.money);
	}

	[Fact]
	public void InAIModeABakerSellsWhatTheHistorySaysWithoutAConfirm() {
		Enter("Town", s => { s.money = 100; Use(s.itemsUsedInCombat, 5, "Gus's Bread"); });
		Nav.setPermanentGoal(Named<scrBakerDialogInteractable>("Gus"));
		Keys("o");
		WaitFor(() => gs.state.money != 100, 6000);
		// 80 of the 100 is spent, and the bread bought sits second in the inventory, at index 1.
		Assert.Equal(20, gs.state.money);
		Assert.Equal("Gus's Bread", gs.state.breadInventory[1].name);
	}

	[Fact]
	public void InAIModeWendellGetsTheAnswerWrittenForHim() {
		Enter("Town");
		Nav.setPermanentGoal(Named<scrWendellDialogInteractable>("Wendell"));
		Keys("o");
		WaitFor(() => gs.getNPCTalkingTo() == 29, 6000);
		WaitFor(() => !Dialog.isCurrentlyInDialog(), 6000);
		Assert.Contains("dialog: Music isn't really my thing, Wendell.", screen.ToString());
	}

	[Fact]
	public void TheAIPicksBreadByUsagePriorityAndAnswersOtherQuestionsWithTheirLastOption() {
		Enter("Town");
		scrAIDialogHandler ai = Find<scrAIDialogHandler>();
		gs.displayDialog(1);
		Assert.Equal("3", ai.getResponse(3, new List<int>()));
		gs.stopDialog();
		Use(gs.state.itemsUsedOutOfCombat, 4, "White Bread");
		gs.displayDialog(9);
		Assert.Equal("3", ai.getResponse(3, new List<int>()));
		gs.stopDialog();
		scrAIDialogHandler fresh = ai.gameObject.AddComponent<scrAIDialogHandler>();
		Use(gs.state.itemsUsedOutOfCombat, 1, "White Bread");
		Use(gs.state.itemsUsedInCombat, 5, "Hearty Bread");
		driver.Wait(1);
		gs.displayDialog(9);
		Assert.Equal("0", fresh.getResponse(3, new List<int>()));
		gs.displayDialog(16);
		Assert.Equal("0", fresh.getResponse(3, new List<int>()));
	}

	[Fact]
	public void TheAIFleesBelowThreeFightsAttacksTheMostCommonPositionLaterOnesWinningTiesAndProposesEachBreadOnce() {
		Fight(0, 0, s => {
			s.addEnemyEncounter(new scrGameState.EnemyEncounter(0, new List<int> { 0, 2 }));
			s.addEnemyEncounter(new scrGameState.EnemyEncounter(0, new List<int> { 2, 1 }));
		});
		scrAILogicHandler logic = Find<scrAILogicHandler>();
		Assert.Empty(logic.requestCombatCommands(2));
		gs.state.addEnemyEncounter(new scrGameState.EnemyEncounter(0, new List<int> { 0, 1, 1 }));
		// Turn 0 reads positions 0, 2 and 0 from the three fights, so 0; turn 1 reads 2, 1 and 1,
		// so 1; each turn gives 0 followed by that position. With four turns, turn 2 reads 0, 2
		// and 1, a tie won by the latest fight's 1, and turn 3 reads 2, 1 and 0, won by 0.
		Assert.Equal(new List<int> { 0, 0, 0, 1 }, logic.requestCombatCommands(2));
		// Past a shorter fight's end its positions start over: turn 3 of a three-turn fight is its turn 0.
		Assert.Equal(new List<int> { 0, 0, 0, 1, 0, 1, 0, 0 }, logic.requestCombatCommands(4));
		Assert.Empty(logic.requestItemCommands(2));
		gs.state.HP = 10;
		gs.state.breadInventory.Add(scrGameState.breadItems["Plain Old Bread"]);
		foreach (int hp in new[] { 10, 20 }) Use(gs.state.itemsUsedInCombat, 3, "Plain Old Bread", hp);
		// With HP 10, one Plain Old Bread and six usages of it at HP 10 and 20, one item command,
		// 1, comes back where the call before this setup gave none.
		Assert.Equal(new List<int> { 1 }, logic.requestItemCommands(2));
	}
}
