/*
 * These tests pin down world rules by calling game state methods directly or through a short
 * dialog: how found items are worded, how a full bag behaves, how NPC dialog advances, how item
 * usage is counted by HP, and how experience raises levels. Two of them build their own state
 * objects without entering any room.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the world's jobs rest on: found-text wording, full bag, dialog progress, usage buckets, levels.</summary>
public class WorldRulesTests : GameTest {
	[Fact]
	public void TheFoundTextNamesCoinsBreadCdsAndGlovesAsTheyComeTogether() {
		Enter("Town");
		// Coins, bread and CDs found together are joined into a single sentence.
		gs.acceptItems(new List<string> { "30", "White Bread", "Red Hot Beets" });
		ReadDialog();
		gs.acceptItems(new List<string> { "Claws of Justice" });
		ReadDialog();
		string text = screen.ToString();
		Assert.Contains("game: You found 30 coins, a loaf of White Bread, \nand a CD titled 'Red Hot Beets'!\n", text);
		Assert.Contains("game: You found the Claws of Justice\n", text);
		Assert.Contains("game: These 'Bear Hands' give you a 2.5% crit chance per attack.", text);
		Assert.Equal(30, gs.state.money);
		Assert.Equal("Claws of Justice", gs.state.collectedGloves[1].name);
	}

	[Fact]
	public void WithAFullBagTheChestsBreadIsToldAndDroppedBelowIt() {
		// Nine loaves fill the bag.
		Enter("House", s => { while (s.breadInventory.Count < 9) s.breadInventory.Add(scrGameState.breadItems["White Bread"]); });
		PlaceHero(160, -240);
		Keys("l");
		ReadDialog();
		Keys("wait 2");
		Assert.Contains("You found a loaf of Plain Old Bread, but your inventory is full.\nYeah... It's going on the ground.", screen.ToString());
		Assert.Equal(9, gs.state.breadInventory.Count);
		// The chest's bread is left as a pickup instead.
		Assert.Equal("Plain Old Bread", Find<scrBreadPickup>().breadName);
	}

	[Fact]
	public void UnlistedNpcsStayOnTheirFirstBubbleAndSarahMovesOnToHerLast() {
		Enter("Town");
		gs.displayDialog(11);
		ReadDialog();
		// NPC 11 is not listed, so its dialog point stays at 0.
		Assert.Equal(0, gs.state.NPCDialogPoints[11]);
		gs.advanceDialog(24);
		gs.advanceDialog(24);
		gs.displayDialog(24);
		// Two advances and an answer of 0 bring NPC 24 to point 3.
		ReadDialog(0);
		Assert.Equal(3, gs.state.NPCDialogPoints[24]);
	}

	[Fact]
	public void ItemUsesFallIntoTenthsOfHpMostUsedFirstAndBuffBreadIsNotCounted() {
		scrGameState.ItemUsageHolder uses = new scrGameState.ItemUsageHolder();
		uses.setUp();
		// Each use is sorted by HP at the time over max HP, in tenths. 25/25 goes to the last
		// bucket, 9. 12/25 is 0.48, so it goes to bucket 4.
		uses.addItemUsage(25, 25, scrGameState.breadItems["White Bread"]);
		uses.addItemUsage(12, 25, scrGameState.breadItems["White Bread"]);
		uses.addItemUsage(12, 25, scrGameState.breadItems["Plain Old Bread"]);
		uses.addItemUsage(12, 25, scrGameState.breadItems["Plain Old Bread"]);
		uses.addItemUsage(12, 25, scrGameState.breadItems["Spicy Bread"]);
		Assert.Equal(1, uses.getHPIntervals()[9].getNumUsages());
		// 10/25 is 0.4, which is also bucket 4. That bucket holds three uses, because the buff
		// bread is left out.
		Assert.Equal(3, uses.getItemUsagesForHP(10, 25).getNumUsages());
		// Plain Old Bread, used twice, comes before White Bread, used once.
		Assert.Equal("Plain Old Bread", uses.getHPIntervals()[4].getBreadUsageCounters()[0].getItem().name);
		Assert.Equal(4, uses.getTotalItemUsages());
	}

	[Fact]
	public void ExperienceRaisesOneLevelACallAndEachLevelNeedsFiveMore() {
		scrGameState.GameState state = new scrGameState.GameState();
		// The first level needs 5, so 7 EXP gives LV 2 with 2 left over, and the requirement
		// becomes 10. Adding 30 makes 32, which pays 10 and leaves 22. The requirement then
		// becomes 15, and only one level is gained per call even though 22 is still at least 15.
		state.addEXP(7);
		Assert.Equal((2, 2, 10, 30, 2), (state.LV, state.EXP, state.EXP_REQ, state.MAX_HP, state.ATK));
		state.addEXP(30);
		Assert.Equal((3, 22, 15), (state.LV, state.EXP, state.EXP_REQ));
	}
}
