/*
 * These tests step through the story cutscenes, each of which starts only when the previous one's
 * number is stored in `lastCutsceneFinished`. They drive each cutscene with dialog reads and key
 * presses. They check what ended up on screen and which number was stored, and for some, the world
 * the cutscene leaves behind: goals, door blocks, enemies and the camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Story cutscenes: each plays when its predecessor is finished and records its number.</summary>
public class CutsceneTests : GameTest {
	static scrNavHandler Nav => Find<scrNavHandler>();

	/// <summary>
	/// Walks out of the House's bottom door into Town and back in through the door at (-512, 400).
	/// That round trip is what makes cutscene 1 play.
	/// </summary>
	void ThroughTheHouseDoorAndBack() {
		PlaceHero(320, -300);
		Arrive("Town");
		PlaceHero(-512, 400);
		Keys("l");
		Arrive("House");
	}

	[Fact]
	public void ANewGamePlaysCutsceneZeroThenOneInTheHouse() {
		// Setting -1 marks no cutscene as done, so cutscene 0 starts.
		Enter("House", s => s.lastCutsceneFinished = -1);
		ReadDialogsUntil(() => Hero.GetComponent<scrShakeUntilMax>() != null);
		// Twelve right presses, with short waits between them, reach the shaking's maximum.
		for (int i = 0; i < 12; i++) Keys("d", "wait 3");
		ReadDialogsUntil(() => !Nav.disableAIModeButton);
		WaitFor(() => Dialog.isCurrentlyInDialog());
		ReadDialog();
		Keys("o");
		ReadDialogsUntil(() => Nav.gameForcesAIModeOff);
		ReadDialog();
		Keys("d");
		WaitFor(() => gs.state.lastCutsceneFinished == 0);
		Assert.Contains("Just try jiggling the controls around a bit.", screen.ToString());
		ThroughTheHouseDoorAndBack();
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 1);
		Assert.Contains("speaker: Gabrielle", screen.ToString());
		// Cutscene 1 leaves the front door as the permanent navigation goal.
		Assert.Equal("front door", Nav.getPermanentGoal().getInteractable().name);
	}

	[Theory]
	[InlineData(0, "Haha! Such a funny joke, right?")]
	[InlineData(1, "Sarah, that's been happening to me, too...")]
	public void InTownSeventeenThenEighteenFollowTheFirstAnswerToSarah(int answer, string told) {
		// The NPC's dialog point of 1 and cutscene 16 both need to hold for cutscene 17 to play on
		// arrival.
		Enter("Town", s => { s.lastCutsceneFinished = 16; s.NPCDialogPoints[24] = 1; });
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 17);
		Assert.Contains("What were you doing all day?", screen.ToString());
		PlaceHero(-512, 400);
		Keys("l");
		Arrive("House");
		PlaceHero(320, -300);
		Arrive("Town");
		PlaceHero(200, 410);
		Keys("l");
		// The answer chosen here selects the text checked below. It also decides whether the door
		// block exists: only answer 1 leaves it.
		ReadDialog(answer);
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 18);
		Assert.Contains(told, screen.ToString());
		Assert.Contains("Aidan, you're never like this. Did something happen?", screen.ToString());
		Assert.Equal(answer == 1, GameObject.Find("Sarah's door block") != null);
	}

	[Fact]
	public void SevenDropsItsEnemiesOnlyAfterAFleeWithoutAFightOtherwiseTheyAreJustThere() {
		// Entering normally with 6 done leaves the enemies in place and creates no cutscene 7.
		Enter("area8", s => s.lastCutsceneFinished = 6);
		Assert.NotNull(GameObject.Find("scorpion 1"));
		Assert.Null(Find<scrCutscene7>());
		Assert.Equal(6, gs.state.lastCutsceneFinished);
		Enter("area8", s => s.lastCutsceneFinished = 6);
		// Setting the fled flag and reloading the room is the only way cutscene 7 drops its
		// enemies. After that, touching the scorpion plays the cutscene.
		gs.hasFled = true;
		SceneManager.LoadScene("area8");
		Arrive("area8");
		Assert.Null(GameObject.Find("scorpion 1"));
		ReadDialogsUntil(() => !Hero.GetComponent<scrPlayerMovement>().isFleeing());
		GameObject.Find("scorpion").transform.position = Hero.transform.position;
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 7);
		Assert.Equal("area8", Scene);
		Assert.NotNull(GameObject.Find("scorpion 1"));
		// Once cutscene 7 has finished, none of the "preEnemyOverworld" combat triggers may
		// remain.
		Assert.Empty(System.Array.FindAll(UnityEngine.Object.FindObjectsOfType<scrEnterCombat>(), e => e.name.StartsWith("preEnemyOverworld")));
	}

	[Fact]
	public void InArea8SixPansTheCameraAndEndsAtItsTriggerAndEightFollowsSevenInTheFight() {
		Enter("area8", s => s.lastCutsceneFinished = 5);
		// The pan counts as done within 4 units of its end point.
		ReadDialogsUntil(() => Vector3.Distance(Find<Camera>().transform.position, new Vector3(215, 418, -10)) < 4);
		ReadDialogsUntil(() => Hero.GetComponent<scrPlayerMovement>().isInCutscene() == false);
		PlaceHero(0, -96);
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 6);
		// Fighting with 7 done starts cutscene 8 inside the fight.
		Fight(0, 0, s => s.lastCutsceneFinished = 7);
		ReadDialogsUntil(() => gs.state.lastCutsceneFinished == 8);
		Assert.Contains("this is the combat screen", screen.ToString());
	}
}
