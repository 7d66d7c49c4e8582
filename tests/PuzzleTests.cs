/*
 * These tests run the area8 block puzzle, its switches, gate and wall, and the AI zone that
 * replays pushes the player has taught it. Hand-made pushes add codes to `puzzleAIKnowledge[0]`.
 * Stepping into the zone at (96, -54) makes the hero repeat those codes on the AI copy of the
 * puzzle until `puzzleAICleared[0]` is set or the zone gives up. The later tests call the
 * knowledge, zone and goal methods directly, to pin down their rules.
 */
using UnityEngine;
using Xunit;

/// <summary>Block and switch puzzles, AI zones, and the rules they rest on.</summary>
public class PuzzleTests : GameTest {
	/// <summary>Walks up into the block standing at (x, 0) and holds on until it has been pushed.</summary>
	void PushUp(float x) {
		// The hero starts 20 below the block. He holds up for 45 and then waits 40 more, so the
		// slide has ended before the next check.
		PlaceHero(x, -20);
		Keys("hold w 45", "wait 40");
	}

	/// <summary>Pushes every block of the puzzle by hand onto its switch: plain, red, blue, yellow, green.</summary>
	void SolveByHand() {
		// The blocks stand 64 apart, from -352 to -96, so this pushes all five in order.
		for (int x = -352; x <= -96; x += 64) PushUp(x);
	}

	[Fact]
	public void PushedBlocksPressTheirSwitchesTheGateOpensTheRightSequenceRemovesTheWallAndTheZoneReplaysEveryPush() {
		Enter("area8");
		Assert.Equal(2, Find<grumbleAMP>().getCurrentSongNumber());
		SolveByHand();
		// A pushed block stops at y 16, on its switch.
		Assert.Equal(16, GameObject.Find("block R").transform.position.y);
		Assert.True(Named<scrSwitch>("switch G").isPressed() && Named<scrSwitch>("switch ?").isPressed());
		Assert.Null(GameObject.Find("gate bars"));
		Assert.False(Named<BoxCollider2D>("wall").enabled);
		// Holds one code per colored push, and nothing for the plain "?" block.
		Assert.Equal("BR0BB0BY0BG0", gs.state.puzzleAIKnowledge[0]);
		Assert.Contains("preLearnBubble(Clone): learned", screen.ToString());
		PlaceHero(96, -54);
		// A long timeout, because the zone replays every learned push.
		WaitFor(() => gs.state.puzzleAICleared[0], 6000);
		Assert.Equal(16, GameObject.Find("AI block G").transform.position.y);
	}

	[Fact]
	public void ABlockPushedIntoAWallStaysPut() {
		Enter("area8");
		PlaceHero(-330, 10);
		Keys("hold a 45", "wait 40");
		// The "?" block stays at (-352, 0) after the push to the left, and no push sound is
		// played.
		Assert.Equal(new Vector3(-352, 0), GameObject.Find("block ?").transform.position);
		Assert.DoesNotContain("BlockPush", Engine.soundsPlayed);
	}

	[Fact]
	public void TheEscalatorCarriesWhatStepsOnIt() {
		Enter("area8");
		PlaceHero(-32, -86);
		Keys("wait 30");
		// Stepping on at y -86 ends at y -64.
		Assert.Equal(new Vector3(-32, -64), Hero.transform.position);
	}

	[Fact]
	public void InTheZoneTheHeroReplaysWhatWasLearnedAndTheFinisherWinsThenCutsceneSixteenTells() {
		Enter("area8", s => s.lastCutsceneFinished = 15);
		// Only the red and blue blocks are taught here. The zone then needs no more than these to
		// clear.
		PushUp(-288);
		PushUp(-224);
		PlaceHero(96, -54);
		Assert.True(gs.isInAIMode() && gs.isInAIZone());
		WaitFor(() => gs.state.puzzleAICleared[0], 6000);
		Assert.Equal(16, GameObject.Find("AI block B").transform.position.y);
		// Clearing the zone also ends AI mode and the zone.
		Assert.False(gs.isInAIMode() || gs.isInAIZone());
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 16);
		Assert.Null(Find<scrAIZoneFinisher>());
		Assert.Contains("Y-you did it!", screen.ToString());
	}

	[Fact]
	public void WithNothingLearnedTheHeroGetsConfusedAndTheRestarterLoses() {
		Enter("area8");
		PlaceHero(96, -54);
		Assert.True(gs.isInAIZone());
		// With no knowledge, the zone ends without being cleared, and the AI gate stays shut.
		WaitFor(() => !gs.isInAIZone(), 6000);
		Assert.False(gs.isInAIMode());
		Assert.False(gs.state.puzzleAICleared[0]);
		Assert.NotNull(GameObject.Find("AI gate bars"));
	}

	[Fact]
	public void OInsideTheZoneRetreatsWithTheHand() {
		Enter("area8");
		PlaceHero(96, -54);
		Keys("o");
		WaitFor(() => !gs.isInAIZone(), 3000);
		Assert.False(gs.isInAIMode());
		Assert.Contains("HandPickup", Engine.soundsPlayed);
	}

	[Fact]
	public void AClearedPuzzleStartsSolved() {
		Enter("area8", s => s.puzzleAICleared[0] = true);
		Assert.Null(Find<scrMovableBlock>());
		Assert.Null(Find<scrAIZoneStarter>());
		Assert.False(Named<BoxCollider2D>("wall").enabled);
	}

	[Fact]
	public void BinocularsPanTheCameraUntilBack() {
		Enter("area8");
		PlaceHero(0, -190);
		Keys("l", "wait 62", "hold d 30");
		Assert.Equal(120, Find<Camera>().transform.position.x);
		Keys("k", "wait 62");
		Assert.Equal(0, Find<Camera>().transform.position.x);
	}

	[Fact]
	public void OnlyTheRightFullSequenceCountsAWrongOneResetsItsBlocksAndTheGateFollowsItsSwitches() {
		Enter("area8");
		PushUp(-96);
		PushUp(-160);
		// Pushing green before yellow is the wrong order. The green block is put back at (-96, 0),
		// and the wall stays.
		Assert.Equal(new Vector3(-96, 0), GameObject.Find("block G").transform.position);
		Assert.True(Named<BoxCollider2D>("wall").enabled);
		// the yellow block ends its slide on its switch, so green again completes the sequence
		PushUp(-96);
		Assert.False(Named<BoxCollider2D>("wall").enabled);
		Enter("area8");
		// Pressing all five switches through their AI interaction opens the gate, and ResetAll
		// closes it again.
		foreach (string color in new[] { "?", "R", "B", "Y", "G" }) Named<scrSwitch>("switch " + color).AIInteractWith();
		Assert.Null(GameObject.Find("gate bars"));
		Find<scrSwitchPuzzleHandler>().ResetAll();
		Assert.NotNull(GameObject.Find("gate bars"));
	}

	[Fact]
	public void KnowledgeAddsUpDropsUnknownsAndTheZoneKeepsItsCopy() {
		Enter("area8");
		gs.sendAIPuzzleMessage(0, "BR0");
		// A code with "?" is dropped from the knowledge.
		gs.sendAIPuzzleMessage(0, "B?1");
		// Entering the zone takes a copy of the knowledge as it stands, so "BB2", added
		// afterwards, stays out of the zone's directions.
		gs.setInAIZone(0);
		gs.sendAIPuzzleMessage(0, "BB2");
		Assert.Equal("BR0BB2", gs.state.puzzleAIKnowledge[0]);
		Assert.Equal("BR0", gs.getAIZoneDirections());
		gs.setInAIZone(-1);
		// Leaving with -1 keeps the last zone number.
		Assert.Equal(0, gs.getAIZone());
		gs.winAIZone();
		Assert.True(gs.state.puzzleAICleared[0]);
		Assert.False(gs.isInAIZone());
	}

	[Fact]
	public void PuzzleGoalCodesNameABlockFaceOrASwitch() {
		Enter("area8");
		scrGoalCreator goals = Find<scrGoalCreator>();
		Assert.Equal(new Vector3(64, 16), goals.getPuzzleGoal("BR2").getDest());
		Assert.Equal(new Vector3(160, 0), goals.getPuzzleGoal("BB1").getDest());
		Assert.Same(Named<scrSwitch>("AI switch B"), goals.getPuzzleGoal("SB").getInteractable());
		// An unknown leading letter gives no goal.
		Assert.Null(goals.getPuzzleGoal("XR0"));
	}
}
