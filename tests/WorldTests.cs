/*
 * These tests walk the hero around House, Town and area8, using key presses and placements. They
 * check movement, dialog, the shop, chests, bread pickups, the pause menu, the bed, saving, doors,
 * stairs and the teleport, against the game state and the text on `screen`. The constructor resets
 * a static CD flag before each test, because that table is shared by every test.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Walking, talking, buying, finding, pausing, healing, saving, doors, teleports.</summary>
public class WorldTests : GameTest {
	/// <summary>
	/// `cdItems` is static, so a CD's seen flag carries over from one test to the next. Clearing it
	/// lets the NPC's first talk about a new CD happen in every test.
	/// </summary>
	public WorldTests() { scrGameState.cdItems["Red Hot Beets"].setSeen(false); }

	[Fact]
	public void WalkingMovesAndTurnsTheHeroWallsStopHimAndTheCameraFollowsWithinItsBounds() {
		Enter("House", null, 320, -150);
		Keys("hold d 30");
		Assert.True(Hero.transform.position.x > 390);
		// Moving right gives direction 270, and moving up gives 0.
		Assert.Equal(270, Hero.GetComponent<scrPlayerMovement>().lastDirection);
		Keys("hold a 300");
		// The wall stops the hero at x ≈ 6 (compared to one decimal place), and the camera stops
		// at its bound of 160.
		Assert.Equal(6, Hero.transform.position.x, 1);
		Assert.Equal(160, Find<Camera>().transform.position.x);
		Keys("hold w 20");
		Assert.Equal(0, Hero.GetComponent<scrPlayerMovement>().lastDirection);
	}

	[Fact]
	public void TalkingShowsEachBubbleWithItsSpeakerAndAnsweredQuestionsFillTheAnswerIn() {
		Enter("Town");
		PlaceHero(-414, 350);
		Keys("l");
		ReadDialog();
		Assert.Contains("speaker: Deron", screen.ToString());
		Assert.Contains("dialog: She never stops with those games.", screen.ToString());
		PlaceHero(-300, 124);
		Keys("l");
		ReadDialog(1);
		Assert.Contains("game: Oh, I crack myself up.", screen.ToString());
		Assert.Contains("dialog: No.\n", screen.ToString());
		Keys("l");
		ReadDialog();
		Assert.Contains("dialog: Did you find any Stayle the Rapper CDs?", screen.ToString());
	}

	[Fact]
	public void SignsAreLaidOutWithoutASpeakerAndTheMountainSignMovesOn() {
		Enter("Town");
		PlaceHero(0, 524);
		Keys("l");
		ReadDialog();
		Keys("l");
		ReadDialog();
		string text = screen.ToString();
		Assert.Contains("dialog: Wyst Mountain\nDangrous conditions ahead", text);
		// Split on a text gives one more piece than the number of times it occurs: the first line
		// once, the other wording twice.
		Assert.Equal(2, text.Split("See? I wrote that myself.").Length);
		Assert.Equal(3, text.Split("dialog: Wyst Mountain\nDangerous conditions ahead").Length);
		Assert.Equal(1, gs.state.NPCDialogPoints[31]);
	}

	void TalkToGus(params int[] answers) {
		PlaceHero(186, 200);
		Keys("l");
		ReadDialog(answers);
		driver.Wait(2);
		// A second answer, if given, goes to the dialog that follows the first answer, such as the
		// confirmation.
		ReadDialog(answers.Length > 1 ? new[] { answers[1] } : new int[0]);
	}

	[Fact]
	public void BuyingBreadTakesItsCostAfterTheConfirm() {
		Enter("Town", s => s.money = 100);
		TalkToGus(0, 0);
		// 100 − 60 shows that White Bread costs 40.
		Assert.Equal(60, gs.state.money);
		Assert.Equal("White Bread", gs.state.breadInventory[gs.state.breadInventory.Count - 1].name);
		Assert.Contains("You have 100 coins.", screen.ToString());
		Assert.Contains("dialog: I'll take the White Bread.", screen.ToString());
	}

	[Fact]
	public void TooLittleMoneyAFullBagOrBuyingNothingEachSaySoAndChangeNothing() {
		Enter("Town", s => s.money = 50);
		// With 50 coins, answer 2 is too expensive and answer 3 buys nothing.
		TalkToGus(2);
		Assert.Contains("I don't have enough money for the Gus's Bread...", screen.ToString());
		TalkToGus(3);
		Assert.Contains("I don't want to buy any bread, sorry.", screen.ToString());
		Assert.DoesNotContain("dialog: Never mind...", screen.ToString());
		while (gs.state.breadInventory.Count < 9) gs.state.breadInventory.Add(scrGameState.breadItems["White Bread"]);
		TalkToGus(0);
		Assert.Contains("I can't carry any more...", screen.ToString());
		Assert.Equal(50, gs.state.money);
		Assert.Equal(9, gs.state.breadInventory.Count);
	}

	[Fact]
	public void WendellTalksAboutEachNewCdOnceThenAsUsual() {
		Enter("Town", s => s.collectedCDs.Add(scrGameState.cdItems["Red Hot Beets"]));
		PlaceHero(-300, 124);
		Keys("l");
		ReadDialog();
		Assert.Contains("A Stayle the Rapper CD!", screen.ToString());
		// Talking about the CD leaves NPC 29's dialog point at 0.
		Assert.Equal(0, gs.state.NPCDialogPoints[29]);
		Keys("l");
		ReadDialog(0);
		Assert.Contains("Aidan! Important question!", screen.ToString());
	}

	[Fact]
	public void AChestOpensOnceAndItsFindIsTold() {
		Enter("Town");
		PlaceHero(-600, 100);
		Keys("l");
		ReadDialog();
		Assert.Equal(50, gs.state.money);
		Assert.True(gs.state.openedChests[1]);
		Assert.Contains("game: You found 50 coins!", screen.ToString());
		// Interacting a second time from nearby starts no dialog and pays out nothing.
		PlaceHero(-600, 110);
		Keys("l");
		Assert.False(Dialog.isCurrentlyInDialog());
		Assert.Equal(50, gs.state.money);
	}

	[Fact]
	public void BreadOnTheGroundIsPickedUpOnTouchOrWithAFullBagEatenInPlace() {
		Enter("area8", s => s.HP = 5);
		PlaceHero(-150, -238);
		// Touching the first loaf puts it in at index 1, behind the one already carried.
		Assert.Equal("Plain Old Bread", gs.state.breadInventory[1].name);
		while (gs.state.breadInventory.Count < 9) gs.state.breadInventory.Add(scrGameState.breadItems["Yesterday's Bread"]);
		PlaceHero(-150, -288);
		Assert.Contains("bubble: EAT?", screen.ToString());
		Keys("l");
		driver.Wait(1);
		// With the bag full, the second loaf is eaten on the spot, from 5 HP to 25.
		Assert.Equal(25, gs.state.HP);
		Assert.Equal(9, gs.state.breadInventory.Count);
		Assert.Null(GameObject.Find("bread"));
	}

	[Fact]
	public void ThePauseMenuShowsTheStatsEatsBreadAndEquipsGloves() {
		Enter("Town", s => { s.HP = 10; s.money = 7; s.collectedGloves.Add(scrGameState.gloveItems["Claws of Justice"]); });
		Keys("space", "wait 2");
		// Pausing drops the music to a quarter of its volume.
		Assert.Equal(0.25f, Find<grumbleAMP>().getGlobalVolume());
		Assert.Contains("stats: HP: 10/25\nATK: 1\nMONEY: 7", screen.ToString());
		Assert.Contains("glove: Bare Hands", screen.ToString());
		Keys("l", "l");
		// Eating the only loaf from the menu heals 5 and empties the bag.
		Assert.Equal(15, gs.state.HP);
		Assert.Empty(gs.state.breadInventory);
		Keys("w", "d", "l", "s", "l", "l", "wait 2");
		Assert.Contains("glove: Claws of Justice", screen.ToString());
		Keys("l", "space", "space", "wait 2");
		Assert.Null(GameObject.Find("item box"));
		Keys("l", "k");
		Assert.False(Find<scrPauseMenu>().isTheGamePaused());
		gs.setInAIMode(true);
		Keys("space", "wait 2");
		Assert.Contains("paused: PAUSED", screen.ToString());
		// This relies on Unity's implicit bool on GameObject: in AI mode only the PAUSED label is
		// shown, with no menu.
		Assert.False(GameObject.Find("menu"));
	}

	[Fact]
	public void TheBedHealsAfterItsSleepSequence() {
		Enter("House", s => s.HP = 3);
		PlaceHero(96, -64);
		Keys("l");
		WaitFor(() => Hero.GetComponent<scrShakeUntilMax>() != null);
		for (int i = 0; i < 12; i++) Keys("d", "wait 5");
		WaitFor(() => !Hero.GetComponent<scrPlayerMovement>().isInCutscene());
		Assert.Equal(25, gs.state.HP);
		Assert.Contains("Powerup", Engine.soundsPlayed);
		PlaceHero(200, -64);
		PlaceHero(96, -64);
		Keys("l", "wait 400");
		// A second sleep still waits for the shaking, so the hero remains in the cutscene even
		// after 400.
		Assert.True(Hero.GetComponent<scrPlayerMovement>().isInCutscene(), "a second sleep waits for the shaking too");
		for (int i = 0; i < 12; i++) Keys("d", "wait 5");
		WaitFor(() => !Hero.GetComponent<scrPlayerMovement>().isInCutscene());
	}

	[Fact]
	public void TheSavePointSavesAfterItsAnimationAndLoadGameBringsTheRoomBack() {
		Start("area8"); // started by name, as the README offers
		gs.state.money = 33;
		// Holding left for 108 brings the hero to the save point, and the wait covers its
		// animation before the file is checked.
		Keys("wait 70", "hold a 108", "l", "wait 100");
		Assert.True(File.Exists(SavePath));
		Start("StartScene");
		driver.Wait(70);
		Keys("s", "l");
		WaitFor(() => Scene == "area8");
		driver.Wait(1);
		Assert.Equal(33, gs.state.money);
		Assert.Equal(new Vector3(-301, -156), Hero.transform.position);
	}

	[Fact]
	public void DoorsLoadTheirRoomAtTheirPlaceAndStairsChangeTheLayer() {
		Enter("House", null, 560, -240);
		Keys("hold w 30");
		// Walking up the stairs from (560, -240) changes the layer to 1, and coming back down
		// returns it to 0.
		Assert.Equal(1, gs.state.layer);
		Keys("hold w 60", "hold d 60");
		Assert.True(Hero.transform.position.y < -110 && Hero.transform.position.x < 640, Hero.transform.position.ToString());
		Keys("hold a 30", "hold s 50");
		Assert.Equal(0, gs.state.layer);
		PlaceHero(320, -300);
		Arrive("Town");
		// The House's bottom door leads to Town at (-512, 350). The Town door at (-512, 400) leads
		// back to (320, -280), facing up.
		Assert.Equal(new Vector3(-512, 350), Hero.transform.position);
		PlaceHero(-512, 400);
		Keys("l");
		Arrive("House");
		Assert.Equal(new Vector3(320, -280), Hero.transform.position);
		Assert.Equal(0, Hero.GetComponent<scrPlayerMovement>().lastDirection);
	}

	[Fact]
	public void TheTeleportListsTheOtherSavePointsAndTheHandCarriesTheHeroThere() {
		Enter("House", s => { s.lastCutsceneFinished = 14; s.savePointsVisited[1] = false; });
		PlaceHero(560, -64);
		Keys("l");
		ReadDialog();
		// With no other save point visited, the list is left empty and no hand appears.
		Keys("wait 2", "l", "wait 30", "k");
		Assert.Null(Find<scrNarratorHand>());
		gs.state.savePointsVisited[1] = true;
		Keys("l");
		ReadDialog();
		Keys("wait 2");
		Assert.Contains("save points: Mountain Base", screen.ToString());
		Keys("l");
		WaitFor(() => Scene == "area8");
		WaitFor(() => !Hero.GetComponent<scrPlayerMovement>().isInCutscene());
		// The hand leaves the hero within 24 of the target save point.
		Assert.True(Vector3.Distance(new Vector3(-252, -154), Hero.transform.position) < 24);
		Assert.Contains("HandPickup", Engine.soundsPlayed);
	}
}
