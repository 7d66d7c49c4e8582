/*
 * These tests open the start screen and try each of its four options: new game, load game, credits
 * and the fourth option that sets up a later state in Town. They check the music, the sounds, the
 * state and where the player stands afterwards. Saving and loading go through `gs.Save` and
 * `gs.Load` and the file at `SavePath`.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The start screen, the credits, and the start screen's music and sounds.</summary>
public class StartScreenTests : GameTest {
	static Vector3 PlayerPosition => GameObject.FindGameObjectWithTag("Player").transform.position;

	void OpenMenu() {
		Start("StartScene");
		// The menu needs 70 to settle before keys are taken.
		driver.Wait(70);
	}

	[Fact]
	public void NewGameShowsItsTextThenPutsThePlayerInTheHouse() {
		OpenMenu();
		Assert.Equal(3, Find<grumbleAMP>().getCurrentSongNumber());
		Keys("l");
		WaitFor(() => Scene == "House");
		Assert.Contains("game: Well, well... A new player.", screen.ToString());
		Assert.Equal(new Vector3(320, -56), PlayerPosition);
		Assert.Equal(1, Find<grumbleAMP>().getCurrentSongNumber());
	}

	[Fact]
	public void LoadGameWithoutASaveSaysSoAndStays() {
		OpenMenu();
		Keys("s", "l");
		WaitFor(() => !Find<scrDialogHandler>().isCurrentlyInDialog());
		driver.Wait(1);
		Assert.Contains("You don't have any save data!", screen.ToString());
		Assert.Equal("StartScene", Scene);
		Assert.Equal(new Vector3(-70, -76), GameObject.Find("marker").transform.position);
		// Apart from the talking sound, only the cursor move and the confirm are played.
		Assert.Equal(new[] { "Menu_Move", "Interact" }, Engine.soundsPlayed.FindAll(s => s != "GameTalking"));
	}

	[Fact]
	public void LoadGameRestoresTheSavedStateAndRoom() {
		OpenMenu();
		gs.state.levelPlayed = "House";
		gs.state.roomStartLoc = new Vector2(300, -80);
		gs.state.money = 42;
		gs.state.lastCutsceneFinished = 18;
		Assert.True(gs.Save());
		// ResetState clears the live state, so the money and position checked later can only have
		// come from the file.
		gs.ResetState();
		Keys("s", "l");
		WaitFor(() => Scene == "House");
		driver.Wait(1);
		Assert.Contains("I DO remember you", screen.ToString());
		Assert.Equal(42, gs.state.money);
		Assert.Equal(new Vector3(300, -80), PlayerPosition);
	}

	[Fact]
	public void LoadRefusesAMissingOrBrokenFileAndKeepsTheState() {
		OpenMenu();
		scrGameState.GameState before = gs.state;
		Assert.False(gs.Load());
		Assert.True(gs.Save());
		// A truncated XML document with a non-number where money belongs makes Load return false.
		File.WriteAllText(SavePath, "<GameState><money>not a number");
		Assert.False(gs.Load());
		// A failed load must not replace the state object.
		Assert.Same(before, gs.state);
	}

	[Fact]
	public void TheFourthOptionPreparesTheStateAndLoadsTown() {
		OpenMenu();
		Keys("s", "s", "s", "l");
		WaitFor(() => Scene == "Town");
		driver.Wait(1);
		Assert.Equal(16, gs.state.lastCutsceneFinished);
		Assert.Equal(3, gs.state.LV);
		Assert.True(gs.state.enemyLevelUps[1]);
		Assert.Equal(new Vector3(-512, 350), PlayerPosition);
		// The dialog point below is checked after saving.
		Assert.True(gs.Save());
		Assert.Equal(1, gs.state.NPCDialogPoints[17]);
	}

	[Fact]
	public void CreditsRunByThemselvesAndBackGoesToTheStartScreen() {
		OpenMenu();
		Keys("s", "s", "l");
		WaitFor(() => Scene == "Credits");
		TextMesh game = GameObject.Find("game").GetComponent<TextMesh>();
		WaitFor(() => game.text.StartsWith("This is the credits page."));
		WaitFor(() => game.text.StartsWith("The developer wanted"));
		Assert.Equal(3, Find<grumbleAMP>().getCurrentSongNumber());
		Keys("k");
		WaitFor(() => Scene == "StartScene");
		Assert.Contains("Menu_Back", Engine.soundsPlayed);
	}
}
