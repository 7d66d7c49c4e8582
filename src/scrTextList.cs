/*
 * Stores the game's enemy tables and a large body of written dialog, and sends that dialog to a
 * scrDialogHandler found in the scene. NPC conversations are looked up by NPC index in a table of
 * per-NPC string rows. A per-NPC counter picks which entry of the row is shown: displayDialog
 * reads the counter and then moves it on for a fixed set of NPCs, while advanceDialog moves it on
 * request. Awake must run before any NPC conversation, because it creates the counter array.
 * Dialog strings share one shape: segments joined by '&', each opening with a label (sometimes
 * empty) before a colon, with '\n' breaking lines inside a segment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so it only works as a component on a scene object. Instance fields belong to
/// that one component, while static fields are shared by every copy and last for the whole run.
/// Every display method calls FindObjectOfType on each use, so a scrDialogHandler must exist in the
/// loaded scene at call time. Unity returns null when none is found, and the displayText or
/// stopAllDialog call that follows would then throw.
/// </summary>
public class scrTextList : MonoBehaviour {

	/// <summary>
	/// Two enemy prefab names. The three public lists here each hold two entries. Index 1 is both
	/// the boss-named prefab and the only value in bossEnemyIndexes, so entries at the same index
	/// across these lists and the jagged arrays below appear to describe one enemy type. Adding an
	/// enemy means adding to each of them at the same position. As public Unity fields, values
	/// saved on the component in the editor can replace these initial lists.
	/// </summary>
	public List<string> enemyPrefabNames = new List<string>{	"preScorpion",
																"preBossScorpion"};
	/// <summary>
	/// One Vector3 per enemy index: index 0 is (0, 0, 0) and index 1 is (18, 8, 0). Keep the count
	/// equal to enemyPrefabNames so an index valid there is valid here.
	/// </summary>
	public List<Vector3> enemyAttackCharacterPositions = new List<Vector3>{	new Vector3(0f, 0f, 0f),
																			new Vector3(18f, 8f, 0f)};
	/// <summary>
	/// One float per enemy index: -24 for index 0 and -16 for index 1. Both are negative, and the
	/// index-1 value is 8 smaller in size.
	/// </summary>
	public List<float> enemyCharacterOffsetForAttacking = new List<float>{	-24f,
																			-16f};

	/// <summary>
	/// Three-level jagged table whose outer index runs 0 to 1 like the lists above. C# zero-fills
	/// new int[1] and new int[2], so row 0 is {0}, {0}, {0}, {0, 0} and row 1 is the single array
	/// {1}. Any middle-level index must be below 4 for row 0 and below 1 for row 1, or C# throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int[][][] enemyTypeToRandomChoices = new int[][][]{	new int[][] { new int[1], new int[1], new int[1], new int[2] },
																new int[][] { new int[] { 1 } }};

	/// <summary>
	/// Static, so it is shared by every instance and readable without one. Row 0 holds six strings
	/// and row 1 holds two. Numbers are stored as text next to item names, so any reader has to
	/// tell entries such as "3" or "20" apart from "Yesterday's Bread" itself. Entries are not
	/// unique: three of row 0's six slots hold "3" and two hold "5".
	/// </summary>
	public static string[][] enemyTypeToPrizes = new string[][]{new string[]{	"3",
																				"3",
																				"3",
																				"5",
																				"5",
																				"Yesterday's Bread"},
																new string[]{	"Claws of Justice",
																				"20"}};


	/// <summary>
	/// Static list of enemy indexes counted as bosses. isBossEnemy only checks membership, so
	/// adding an index here is all that method needs. It currently holds just 1, the slot of
	/// preBossScorpion.
	/// </summary>
	public static List<int> bossEnemyIndexes = new List<int>{1};

	/// <summary>
	/// Four 2D positions forming a 2 by 2 grid: x is 80 or 170 and y is -10 or -60, ordered
	/// (80,-10), (80,-60), (170,-10), (170,-60). Valid indexes are 0 to 3; a fifth slot needs a
	/// fifth value here.
	/// </summary>
	public Vector2[] enemyPositions = new Vector2[]{new Vector2(80f, -10f), new Vector2(80f, -60f), new Vector2(170f, -10f), new Vector2(170f, -60f)};

	/// <summary>
	/// Static display names for two save points, indexes 0 and 1. These are plain strings with no
	/// speaker label, unlike the dialog below.
	/// </summary>
	public static List<string> savePointNames = new List<string>{"Aidan's House", "Mountain Base"};

	/// <summary>
	/// One counter per NPC index, choosing which entry of that NPC's row in textsToDisplay is
	/// shown. Awake sizes it to 35, matching the 35 rows of textsToDisplay (indexes 0 to 34).
	/// Adding an NPC row means raising that size too, or displayDialog and advanceDialog throw for
	/// the new index. Rows 5 and 6 hold identical text, as do rows 22 and 23, and row 21 repeats
	/// entry 1 of row 20, so those NPCs show the same exchange.
	/// </summary>
	protected int[] NPCDialogPoints;

	/// <summary>
	/// Index of the NPC last passed to displayDialog(int, option), or -1 until the first such call.
	/// No method here sets it back to -1, so after a conversation it still holds the last NPC
	/// index, even after stopDialog.
	/// </summary>
	int NPCTalkingTo = -1;

	/// <summary>
	/// Returns true only for indexes in bossEnemyIndexes, so today only 1. Any other int, including
	/// negative or out-of-range values, simply returns false rather than throwing. List.Contains
	/// scans linearly, which costs nothing with one entry.
	/// </summary>
	public static bool isBossEnemy(int enemyType) { return bossEnemyIndexes.Contains(enemyType); }

	/// <summary>
	/// Unity calls Awake once when the component's script instance loads, before Start. A fresh int
	/// array in C# is all zeros, so every NPC begins on entry 0 of its row. Because the method is
	/// virtual, a subclass override must call base.Awake(); otherwise NPCDialogPoints stays null
	/// and the first NPC conversation throws NullReferenceException.
	/// </summary>
	protected virtual void Awake() {
		// Initialize number of NPCs Array
		NPCDialogPoints = new int[35];
		
		foreach (int x in NPCDialogPoints) {
			NPCDialogPoints[x] = 0;
		}
	}

	/// <summary>
	/// Read-only access to NPCTalkingTo. It returns -1 before any NPC conversation, and afterwards
	/// the last index given to displayDialog(int, option).
	/// </summary>
	public int getNPCTalkingTo() {
		return NPCTalkingTo;
	}

	/// <summary>
	/// Shows one NPC's current entry and then moves that NPC's counter. The text is
	/// textsToDisplay[NPCnum][NPCDialogPoints[NPCnum]], so NPCnum must be 0 to 34 and the counter
	/// must lie inside that row, or the lookup throws. Trace for Sarah (24): the first talk shows
	/// entry 0 and the counter becomes 1. Later talks repeat entry 1 until advanceDialog(24) raises
	/// it to 2. The next talk then shows entry 2 and sets the counter to 3, and entry 3 repeats
	/// from then on. The method is virtual, so a subclass can replace the lookup or the advance
	/// rules.
	/// </summary>
	public virtual void displayDialog(int NPCnum, scrDialogHandler.dialogOption option) {
		// Set before the text is shown, so anything calling getNPCTalkingTo while displayText
		// runs, or after it, sees this NPC.
		NPCTalkingTo = NPCnum;
		// The entry is looked up with the counter as it stands before the advance below. So an NPC
		// that moves to entry 1 right after its first talk still shows entry 0 that first time.
		// textsToDisplay can name the static row arrays in its instance initializer because
		// instance initializers run after all static fields are set; the shop rows 9, 16 and 26
		// carry a '<$>' marker in their QUESTION text.
		FindObjectOfType<scrDialogHandler>().displayText(textsToDisplay[NPCnum][NPCDialogPoints[NPCnum]], option);

		// These NPCs move on to their second bubble after the first conversation
		bool advancesAfterFirstTalk = NPCnum == 29 || NPCnum == 31 || NPCnum == 32 || NPCnum == 24 ||
									  NPCnum == 17 || NPCnum == 26 || NPCnum == 20 || NPCnum == 34;
		// Only a counter still at 0 moves here, so each listed NPC goes from entry 0 to entry 1
		// once and then repeats entry 1 until advanceDialog is called. All eight listed rows hold
		// at least two entries, so index 1 is valid for each. For 24 at 0 this branch wins, and
		// the else-if is not checked.
		if (advancesAfterFirstTalk && NPCDialogPoints[NPCnum] == 0) {
			NPCDialogPoints[NPCnum] = 1;
		} else if (NPCnum == 24 && NPCDialogPoints[NPCnum] == 2) {
			// Sarah's entry 2 is a one-time conversation. After it is shown, the counter moves to
			// 3, her last entry, which then repeats. This method never moves 24 from 1 to 2; only
			// advanceDialog does.
			NPCDialogPoints[NPCnum] = 3;
		}
	}

	/// <summary>
	/// Shows any string through the handler's one-argument displayText. NPCTalkingTo and all
	/// counters are left untouched.
	/// </summary>
	public void displayDialog(string dialog) {
		// A fresh FindObjectOfType search runs on every call, so the handler can change between
		// scenes without this component holding a reference.
		FindObjectOfType<scrDialogHandler>().displayText(dialog);
	}

	/// <summary>
	/// Same as the overload above but passes a dialogOption through to the handler. Like the other
	/// string overloads, it leaves NPC state alone.
	/// </summary>
	public void displayDialog(string dialog, scrDialogHandler.dialogOption option) {
		FindObjectOfType<scrDialogHandler>().displayText(dialog, option);
	}

	/// <summary>
	/// Picks one entry of texts at random and shows it. Unity's integer Random.Range excludes its
	/// upper bound, so indexes run from 0 to texts.Length - 1; for a four-entry array such as
	/// confusedSnark that is 0 to 3. An empty array leaves no valid index, so the lookup throws,
	/// and a null array throws on .Length.
	/// </summary>
	public void randomDisplayDialog(string[] texts, scrDialogHandler.dialogOption option) {
		// The integer overload of Random.Range is used because both arguments are ints, so the
		// result is always a whole index and never a float.
		string text = texts[Random.Range(0, texts.Length)];
		FindObjectOfType<scrDialogHandler>().displayText(text, option);
	}

	/// <summary>
	/// Same random pick, but addToEnd is joined to the chosen entry before display. breadEatSnark
	/// entries end in 'a loaf of ' with a trailing space, so a suffix completes them. For example,
	/// entry 1 plus "White Bread" gives "GAME:Well, there goes another loaf of White Bread". In C#,
	/// a null addToEnd joins as an empty string.
	/// </summary>
	public void randomDisplayDialog(string[] texts, string addToEnd, scrDialogHandler.dialogOption option) {
		// The suffix is added after the pick, so the same addToEnd goes onto whichever entry was
		// chosen.
		string text = texts[Random.Range(0, texts.Length)] + addToEnd;
		FindObjectOfType<scrDialogHandler>().displayText(text, option);
	}

	/// <summary>
	/// Asks the handler to stop all dialog. NPCTalkingTo and the counters keep their values, so the
	/// next talk with an NPC carries on from where its counter stands.
	/// </summary>
	public void stopDialog() {
		FindObjectOfType<scrDialogHandler>().stopAllDialog();
	}

	/// <summary>
	/// Moves one NPC to the next entry of its row, with no upper bound and no wrap. Example: Maria
	/// (11) has two entries, so one call moves her from 0 to 1. A second call leaves her counter at
	/// 2, past her row, and her next displayDialog throws IndexOutOfRangeException. Callers must
	/// respect each row's length, and an NPCnum outside 0 to 34 throws right here.
	/// </summary>
	public void advanceDialog(int NPCnum) {
		NPCDialogPoints[NPCnum]++;
	}
	
	/// <summary>
	/// Static text in the usual segment shape, with every segment labeled GAME. Pieces beginning
	/// with '&amp;' open new segments, and a '\n' inside a piece breaks the line within one
	/// segment. Being static, it exists without an instance of this component.
	/// </summary>
	public static string trailerDialog = "GAME:What?\nWe need to make a trailer?" +
										"&GAME:You're saying it'll make the game sell better?" +
										"&GAME:Ok, fine... Play the video..." +
										"&GAME:Hello, potential player!\nI helped the developer make The Second Mind!" +
										"&GAME:It's an AI based RPG.\nSee that guy in the center of the screen?" +
										"&GAME:He's Aidan. He's an AI. You get to choose when to control him.\nBut he doesn't know he's being controlled." +
										"&GAME:This is his town. There are a lot of people here.\nYou can talk to them, and stuff, if you want." +
										"&GAME:But, like, that's not really important.\nBecause the game is really about Aidan's super fun adventure up the mountain!" +
										"&GAME:Pretty cool, right?" +
										"&GAME:WAIT!\nI JUST SAID THE SAME THING THAT I SAID IN THE GAME!" +
										"&GAME:THAT'S HILARIOUS!" +
										"&GAME:Aaaanyways, back to the trailer.\nAidan's gonna go up the mountain to find out what's happening to him." +
										"&GAME:He's gonna fight strong enemies!" +
										"&GAME:Super strong bosses!" +
										"&GAME:Hey, I know it looks like the same enemy type, but it's a boss, ok?" +
										"&GAME:He's gonna solve difficult puzzles!" +
										"&GAME:Oh, and also. You'll have to teach him to do these things by himself." +
										"&GAME:Because the developer made me add these things called AI Zones.\nAnd in them, you can't control Aidan." +
										"&GAME:Aaand that's basically it! Sounds cool, right?" +
										"&GAME:HEY! Developer! What's with all these clips of the town?\nShouldn't there be a credits scene or something?" +
										"&GAME:Oh. Ok, it's right here." +
										"&GAME:You should really play the game, so I can talk to you more!" +
										"&GAME:Bye!";

	/// <summary>
	/// Six cutscene entries, each a separate chunk of segments split by '&amp;'. Besides named
	/// speakers, the labels include GAME, SELF, '???' and an empty label, as in '&amp;:Knock
	/// Knock!'. One piece carries two segments on one source line ('Um...&amp;GAME:Aidan.'), so
	/// only '&amp;' marks segment breaks, not the source layout. The trailing comma before the
	/// closing brace is legal C# and adds no seventh entry.
	/// </summary>
	public string[]
		cutscene0 = new string[]{	"GAME:Hey. It's me again.\nAnd we're at the beginning of the game!" +
									"&GAME:You see that character there?\nYou'll be controlling him." +
									"&GAME:His name is...\nUm...&GAME:Aidan.\nHis name is Aidan." +
									"&GAME:Oh yeah, by the way.\nHe doesn't know that you'll be controlling him." +
									"&GAME:He's just an AI that goes about his daily life." +
									"&GAME:But that's about to change!\nHe's gonna go on an adventure!" +
									"&GAME:Pretty cool, right?" +
									"&GAME:So yeah.\nWhy don't you wake him up so we can get started?" +
									"&GAME:Just try jiggling the controls around a bit.",
									"SELF:Huh?\nWh-what happened?" +
									"&GAME:He took a pretty nice fall, eh?" +
									"&GAME:Anyways, there are a couple of things you should know\nbefore you begin your journey." +
									"&GAME:First off, see that machine and floor panel there?\nThat's what we call a Save Point." +
									"&GAME:It takes all of Aidan's data and saves it,\nso you don't have to play the whole game at once." +
									"&GAME:Just walk onto that floor panel and interact with the machine.\nPretty cool, right?" +
									"&GAME:By the way, you do that by pressing L,\nfor those of you who skipped the intro." +
									"&GAME:A-and also, since he's an AI, you can let him do things too!\nJust turn AI Mode on and off to-" +
									"&:Knock Knock!",
									"???:Aidan? Are you in there?" +
									"&:Knock Knock" +
									"&???:Aidan, please come out.\nIt's important." +
									"&GAME:Ugh, who could this be?\nI didn't plan for this..." +
									"&GAME:Well, we can check when we're done." +
									"&GAME:What I was explaining was AI Mode,\nwhere the character controls himself." +
									"&GAME:Just press O to turn AI Mode on and off." +
									"&GAME:And not, like, the number 0.\nThe letter O." +
									"&GAME:Here, I'll show you.",
									"SELF:What is happening to me...\nMy body...\nIt's like being paralyzed..." +
									"&GAME:Ha ha.\nWasn't that fun?" +
									"&GAME:Now, you try!",
									"GAME:Great!\nThat was pretty simple, right?" +
									"&GAME:Now try moving on your own.\nAnd just interact with the exit to leave the house.",
									"SELF:Wh-what?\nWhat... is controlling me?" +
									"&SELF:I don't understand...",};

	/// <summary>
	/// Tail shared by all four cutscene2Choices entries. It begins with '&amp;', so it attaches as
	/// new segments after the choice text it follows. It must stay static, because C# instance
	/// field initializers may read static fields but not other instance fields, and the choice
	/// strings depend on including it.
	/// </summary>
	public static string cutscene2AfterText = 	"&Gabrielle:Aidan, you'll at least help look for Michelle, right?" +
												"&Aidan:Yeah, of course!" +
												"&GAME:Really?" +
												"&GAME:Whatever. Let's just go.";

	/// <summary>
	/// One declaration creating cutscene1 to cutscene17 plus cutscene2Choices, each an instance
	/// string[] of chunks in the same segment format. Entry counts differ: for example two in
	/// cutscene1, four in cutscene3 and cutscene6, one in cutscene8 and three in cutscene17, so any
	/// index into these must stay below that array's length. cutscene2Choices holds four
	/// alternatives that each end with cutscene2AfterText, the fourth adding two segments before
	/// that tail. Pieces starting with '\n' instead of '&amp;', as in Maria's 'As soon as Sarah
	/// found out' line, continue the same segment.
	/// </summary>
	public string[]	cutscene1 = new string[]{	"Gabrielle:Oh, Aidan.\nGood morning.\nThanks for getting up." +
												"&Aidan:Hey Gabrielle.\nAnd no problem!\nI was actually out of bed anyways." +
												"&GAME:Oh... This looks like one of Aidan's friends.\nAnd her name appears to be Gabrielle." +
												"&GAME:But I don't know what she has to talk about\nthat's important enough to ruin the start of our adventure..." +
												"&Aidan:What's up?" +
												"&Gabrielle:Aidan...\nI need your help.\nIt's about Sarah." +
												"&Aidan:What happened?" +
												"&Gabrielle:Come on, you should see for yourself.\nFollow me.",
												"GAME:Now we have to do something else?\n...Fine." +
												"&GAME:Wait...\nI didn't memorize where Sarah's house is..." +
												"&GAME:Or anyone, for that matter." +
												"&GAME:What to do..." +
												"&GAME:I've got it!\nJust turn AI Mode on!" +
												"&GAME:He'll make his way towards um,\nSarah's house!" +
												"&GAME:Yeah, do that!"},
					cutscene2 = new string[]{	"Maria:Oh, Aidan. Thanks for coming to help my sister." +
												"&Aidan:Of course, Maria." +
												"&Aidan:What happened?" +
												"&Maria:Well, I'm sure you remember Sarah's girlfriend, Michelle.\nShe's been living with us for some time now." +
												"&GAME:Sarah has a girlfriend?\nI surely don't remember that..." +
												"&GAME:Then again, I don't know much about anyone in this town..." +
												"&GAME:But wait... If she's living with them,\nshouldn't there be five people in this house instead of four?" +
												"&GAME:Where'd she go?\nMichelle's the one that's missing, right?" +
												"&Aidan:Yes, I do.\nDid they have a fight or something?" +
												"&Maria:No, not quite.\nSarah woke up this morning and Michelle wasn't there.\nNo notes, no warning. Nothing." +
												"&Maria:It's like she disappeared." +
												"&GAME:Oh wait... I forgot there's a camera...\nSo you don't see everyone in the room at once like I can..." +
												"&GAME:Oops.\nWell, I guess I spoiled it." +
												"&GAME:I won't do it next time!\nI promise!" +
												"&Aidan:Where could she have gone?" +
												"&Maria:We don't know." +
												"&Maria:As soon as Sarah found out, she told me." +
												"\nWe looked all over the town and asked everyone about Michelle." +
												"&Maria:No one saw anything." +
												"&Aidan:So you want me to help look for her?" +
												"&GAME:Noooo no no no no...\nWe're going on a quest." +
												"&GAME:We don't have time for this!" +
												"&Maria:Well, yeah, but I'd like you to help cheer Sarah up first." +
												"&Maria:She thinks it's her fault that Michelle left." +
												"&Aidan:I see..." +
												"&Maria:Sarah is in her bedroom.\nGabrielle is already there, but it's nice to have more help." +
												"&GAME:Wait...\nIs the developer playing a joke on me?" +
												"&GAME:Because he didn't tell me about this..." +
												"&GAME:I'll be sure to give him a piece of my mind later..."},
					cutscene2Choices = new string[]{	"Aidan:Ugh... I'm feeling a bit queasy.\nSorry, but I think I need some fresh air." +
														cutscene2AfterText,
														"Aidan:Honestly, I'm not sure what I could say that would help you right now." +
														cutscene2AfterText,
														"Aidan:Oh, um...\nI totally forgot,\nI have to do something important.\nI gotta go." +
														cutscene2AfterText,
														"Aidan:I'm confused...\nI don't understand what's happening, either.\nBut that's no reason to feel sad." +
														"&Aidan:I'm sure we'll both find out soon enough." +
														"&Sarah:I just... I just want to know why..." +
														cutscene2AfterText},
					cutscene3 = new string[]{	"GAME:Ok...&GAME:Ok, we're out of there." +
												"&GAME:So, about your quest!" +
												"&GAME:You'll be scaling a mountain!\nIsn't that cool?" +
												"&GAME:The pathway to the mountain is all the way on the left side of the town." +
												"&GAME:So please, hurry up and go there.\nBefore-",
												"Aidan:Ryker!\nHey!",
												"GAME:ARGH! Not again...\nHow many times will this happen..." +
												"&Ryker:Oh, hey Aidan!\nBut no time to talk, sorry." +
												"&GAME:Oh. Wait...\nThat's who I think it is, right?" +
												"&GAME:T-this is actually important! Like for real.\nPay close attention!" +
												"&Ryker:I'm gonna be late for my shift at The Baker's Guild!" +
												"&Ryker:Hey, you should come visit me and buy some bread today.\nIt gets pretty boring just standing there,\nespecially since I don't know many of the workers." +
												"&Aidan:Yeah, sure thing Ryker." +
												"&Ryker:Great, see ya!",
												"GAME:You hear that?\nThey make bread at The Baker's Guild!" +
												"&GAME:You should go buy some. Like right now.\nAnd put it in your inventory." +
												"&GAME:You'll be fighting a lot of strong monsters on the mountain,\nand you'll need something to restore your health." +
												"&GAME:You can heal all your health by sleeping in your bed,\nbut you can't take your bed everywhere. That would be cheating." +
												"&GAME:That's why you should stock up on bread!" +
												"&GAME:Oh, by the way.\nThe space bar pauses the game." +
												"&GAME:During cutscenes and in AI Mode, you get a simple pause display.\nBut otherwise, you can see your stats and your inventory." +
												"&GAME:But don't do that too often.\nI get lonely without someone to talk to..." +
												"&GAME:So yeah! Go and buy some bread!" +
												"&GAME:Also... I forget where The Baker's Guild is...\nDo you think it's that really big building in the upper-" +
												"&GAME:Oops! I forgot. You can't see it.\nI almost spoiled something, again!" +
												"&GAME:Darn.\nWell, you can always use AI mode to get to The Baker's Guild."},
					cutscene4 = new string[]{	"GAME:Yeah, I think this is it.\nThis sure looks like The Baker's Guild." +
												"&GAME:Now's the time to stock up on bread!" +
												"&Seth:Why hello there, valued customer!\nPlease talk to one of my associates to buy some of the great bread\nthat makes The Baker's Guild the best bakery in the mountains!" +
												"&SELF:He says this to everyone..." +
												"&Seth:Or, if you'd like to learn more about The Baker's Guild,\nand what's on our menu, please speak with me!" +
												"&GAME:That sounds great, Seth.\nThank you." +
												"&GAME:We would very much like to know more about this bakery,\nso the player here can learn which types of bread suit his or her needs." +
												"&GAME:So, go talk to him!",
												"GAME:Oh... I forgot...\nYou don't start out with any money." +
												"&GAME:Whoops. My bad.\nI got a little ahead of myself there." +
												"&GAME:At least you know where to go to restore your health!" +
												"&GAME:So then, let's start on our quest and make some money!"},
					cutscene5 = new string[]{	"SELF:I can't live my life like this...\nBeing controlled by someone else..." +
												"&SELF:If only I could understand what is happening to me..." +
												"&GAME:Yeah... It's about time he found out, right?" +
												"&GAME:Because the motivation behind the quest is the most important part!" +
												"&GAME:You'll need AI mode on this quest,\nso he has to want to go up the mountain just as much as you do." +
												"&GAME:There's someone in this town who you should talk to...\nJust let me find them..." +
												"&GAME:Um...\nI wrote this down so I wouldn't forget, give me a second..." +
												"&GAME:There! He's this guy.\nHere, let me circle him for you, because AI Mode won't get you to him.",
												"GAME:Uhhh...\nThat's not a very good circle..." +
												"&GAME:Whatever."},
					cutscene6 = new string[]{	"GAME:And our journey begins here!\nGood Luck!" +
												"&GAME:Well... I sorta HAVE to wish you good luck, right?\nIt's only common courtesy." +
												"&GAME:When someone wants to do something that they don't know the outcome,\nyou wish them good luck, righ..." +
												"&GAME:HEY! What happened?\nWhere'd they go?" +
												"&GAME:There were enemies here, in this area!\nI remember placing them there!" +
												"&GAME:Go, look for yourself!",
												"GAME:See? No enemies.\nNothing." +
												"&GAME:Argh, I went through ALL this trouble to build this mountain,\nbuild all these puzzles, create the combat mechanics..." +
												"&GAME:AND THE DEVELOPER JUST DELETES THE ENEMIES!" +
												"&GAME:Does he, like, not want you to play the game or something?" +
												"&GAME:Oh wait..." +
												"&GAME:Th-there's still one enemy left!\nHe must've forgot one.",
												"GAME:Yeah, it's right up here." +
												"&GAME:Well, I guess you have no other choice to continue the story, right?" +
												"&GAME:Go and attack that enemy.",
												"GAME:Oh yeah, one more thing." +
												"&GAME:See those clouds over there?\nThe ones that look like fog of war, but without the war?" +
												"&GAME:Inside that fog is an AI Zone.\nYou can't control the character while he's in there." +
												"&GAME:He'll try his best to get to the end,\nbecause he wants to go up this mountain." +
												"&GAME:Because he wants to know what is happening to him." +
												"&GAME:You can control him again once you clear the AI Zone." +
												"&GAME:Now, I know what you're thinking.\nI thought the same thing." +
												"&GAME:'If I can't control my own character, what's the point of playing the game?'" +
												"&GAME:I personally thought it was a stupid idea as well,\nbut the developer continuously insisted that I include them." +
												"&GAME:But as long as I got to spend time working with him,\nI followed his orders." +
												"&GAME:So yeah, go test out that AI Zone."},
					cutscene7 = new string[]{	"GAME:Oh... I thought he'd... at least fight it..." +
												"&GAME:What a wimp." +
												"&GAME:Aaaaanyways, um...\nAidan here hasn't seen this enemy before, so he's scared of it." +
												"&GAME:He also doesn't know how to kill it, which,\nyou know, is another reason to run away..." +
												"&GAME:So, because of these stupid AI Zones,\nyou'll have to TEACH the character how to defeat this enemy." +
												"&GAME:Wait...&GAME:How is he going to mimic what you do...\nIF THERE AREN'T ANY OTHER ENEMIES!!!" +
												"&GAME:WAIT!\nMaybe the developer didn't remove my amazing 'Level Editing' power." +
												"&GAME:Let's see...",
												"GAME:Oh good!\nI still have it!" +
												"&GAME:Now, just walk over to one of those enemies,\nand I'll show you how combat works."},
					cutscene8 = new string[]{	"GAME:Ok so this is the combat screen.\nIt looks a little different than the one you saw in the AI Zone." +
												"&GAME:By the way, I disabled the AI Mode switch for now.\nSo don't even think about pressing it." +
												"&GAME:Besides, if you put your character in AI Mode in combat,\nthe display would look exactly like the last time you fought that scorpion." +
												"&GAME:Even including the running away part!\nBecause he doesn't know what to do yet." +
												"&GAME:But that's fine, because you'll teach him here\nhow to fight these things. He learns from what you do." +
												"&GAME:You'll have to defeat a certain number of enemies for him\nto actually trust himself, though. Last time I checked, that number was 3." +
												"&GAME:But when that happens, you'll grow a level!\nAnd you'll get stronger!" +
												"&GAME:You know... I wanted regular EXP,\nbut the developer thought this was more intuitive..." +
												"&GAME:Oh. Right. Back to how combat works.\nThat green number in the bottom left hand corner is Aidan's health." +
												"&GAME:If it reaches 0, he dies.\nAnd then I'd have to pick him up and drop him off at your last save point." +
												"&GAME:That means more work for me, so don't do it often, ok?" +
												"&GAME:You see that box next to your character?\nIt displays the commands you can use in combat." +
												"&GAME:You've already seen 'Run'. When you run away, you drop some gold." +
												"&GAME:The developer told me it's there to make players\nbe more cautious about which enemies they fight." +
												"&GAME:The 'Item' command lets you eat one of the bread loaves in your inventory." +
												"&GAME:As you can see, you have 4 moves each combat,\nso eating some bread won't take your whole turn." +
												"&GAME:The character also learns from when you eat bread in combat." +
												"&GAME:And lastly, the 'Attack' command. My personal favorite.\nOnce you select it, you can choose which location on an enemy to attack." +
												"&GAME:Because certain parts are weaker than others." +
												"&GAME:Sometimes, you'll have to destroy or attack a certain part\nin order to deal massive damage to another part." +
												"&GAME:There are many combinations, so experiment and find the best strategy!\nEspecially because your character will repeat your actions!" +
												"&GAME:But for now, that scorpion tail is looking pretty vulnerable.\nWhy don't you try attacking that?" +
												"&SELF:Um...\nThose scorpions look pretty scary..." +
												"&SELF:I don't know if I should be attacking them..." +
												"&SELF:But then again...\nwhether or not I attack them isn't really my decision..." +
												"&GAME:Yeah, don't listen to what he says.\nJust kill every scorpion you see!"},
					cutscene9 = new string[]{	"GAME:Congrats!\nYou made it out of the area!" +
												"&GAME:Great job teaching him, player!\nAidan really showed that scorpion who's boss!" +
												"&SELF:Ok... I did it..." +
												"&SELF:I didn't think I could do it, but I did..." +
												"&SELF:But now there are blocks in my way...\nWhat do I do now?" +
												"&GAME:Well, of course they're blocking your path.\nThat's why they're called 'blocks'." +
												"&GAME:Ugh. Sometimes, I feel like I'm the only one\nwho knows anything around here..." +
												"&GAME:Oh yeah.\nI have to tell you how to get past these blocks." +
												"&GAME:Well, it's a puzzle.\nI'm sure you've seen blocks organized like this before." +
												"&GAME:You have to push them out of the way\nin order to get through to the other side." +
												"&GAME:And when I say push, I mean push.\nLike 'walk-up-to-the-block-and-hold-the-direction' push." +
												"&GAME:But there's a catch!\nThere's always a catch..." +
												"&GAME:The character learns from which color blocks you push in which direction.\nThe dull, normal colored blocks don't count." +
												"&GAME:And there's another dumb AI Zone after this puzzle." +
												"&GAME:So, he'll have to do a puzzle by himself." +
												"&GAME:But it's not the same puzzle!" +
												"&GAME:So you'll have to push the blocks and solve both puzzles at once." +
												"&GAME:...\nOk, I guess that does sound fun..." +
												"&GAME:And even if you get stuck in an AI Zone, just press O.\nI'll pick Aidan up and drop him off at the starting point for you." +
												"&GAME:And then you can leave the room and come back\nto reset Aidan's knowledge of this puzzle." +
												"&GAME:Sounds pretty simple, right?" +
												"&GAME:You see that binocular stand there?\nIt lets you move the camera around and see the rest of the level." +
												"&GAME:Just like I can!" +
												"&GAME:So I would recommend you take a look at the puzzle after this\nbefore attempting this one."},
					cutscene10 = new string[]{	"GAME:Wow, you're learning so fast!\nNow, do both at the same time!"},
					cutscene11 = new string[]{	"GAME:Good job! You'll beat this game in no time!" +
												"&GAME:This one's a bit tricky, so you'll have to think more..." +
												"&GAME:But I know you can do it!"},
					cutscene12 = new string[]{	"GAME:That puzzle was simple, right?\nEasy, right?" +
												"&GAME:Well, it's time to start thinking 'outside the blocks'!\nGood one, right?" +
												"&GAME:O-oh, it's nothing much.\nJust some simple switches." +
												"&GAME:You know, the ones that unlock gates and stuff\nwhen they're all pressed at the same time." +
												"&GAME:Yeah. Those switches." +
												"&GAME:Now push these blocks onto these switches to unlock that first gate." +
												"&GAME:And make sure all the switches would be pressed in the AI Zone, too.\nCause there's a gate over there as well."},
					cutscene13 = new string[]{	"GAME:Very intelligent thinking, player!" +
												"&GAME:I gotta tell you something else now." +
												"&GAME:Last thing for now.\nI promise!" +
												"&GAME:So... You remember how the switches in the last room were all plainly colored?" +
												"&GAME:And you know how these blocks have different colors?" +
												"&GAME:..." +
												"&GAME:That's right.\nThere are colored switches!" +
												"&GAME:That means certain switches won't trigger unless they're under\na block of the same color." +
												"&GAME:I know, I know... Your human brain must be hurting.\nIt's a lot for the first area..." +
												"&GAME:But we're almost done!\nI'm getting it all out of the way now, so we can talk about other stuff later!"},
					cutscene14 = new string[]{	"GAME:Oh, you're here already?\nThat was fast." +
												"&GAME:Oh. I know I said the colored switch thing was the last thing, but..." +
												"&GAME:This is the last room in the first area!\nAnd you know what thaaaaat meeeeans!" +
												"&GAME:BOSSSSSSSS BATTLLLLLLE!!!" +
												"&GAME:This'll be fun, right?\nYou should be really excited too!" +
												"&GAME:Defeating bosses is like, the most integral part of any RPG!" +
												"&GAME:Well, the developer didn't think so...\nbut even so, it's still true!" +
												"&GAME:What kind of RPG doesn't have strong bosses to fight?" +
												"&GAME:A BAD one, am I right?" +
												"&GAME:But enough about this.\nI'm sure you're itching to go teach that boss a lesson!" +
												"&GAME:Hopefully the developer didn't delete THIS one...",
												"GAME:Oh, good. It's still there." +
												"&GAME:Behold, the first boss!" +
												"&GAME:Yeah, you're right.\nIt sorta DOES look like one of those scorpions that you've been battling." +
												"&GAME:Which means your character will fight it\njust like he would fight any old scorpion." +
												"&GAME:But be prepared! This scorpion is no ordinary scorpion!" +
												"&GAME:Because it's a Boss Scorpion!" +
												"&GAME:..." +
												"&GAME:But seriously, all joking aside. Look at that tail it has!\nTotally different from what you've been fighting before." +
												"&GAME:And I'm sure you can see, but it's in an AI Zone." +
												"&GAME:Sooooo, I wouldn't be surprised if you'd have to teach um, Aidan,\na different way to defeat scorpions..." +
												"&GAME:Like, maybe there's some way to disarm the tail..." +
												"&GAME:And remember!\nYou have to beat 3 enemies to have Aidan remember any strategy!" +
												"&GAME:And you can always see what he does by turning on AI Mode in combat!" +
												"&GAME:Seems like a lot of work, right?" +
												"&GAME:But that's the fun!\nSeeing the toil of your grinding pay off by defeating a tough boss!" +
												"&GAME:So why don't you go fight this boss and see what you need to teach Aidan?" +
												"&SELF:Um...\nThat scorpion looks scary..." +
												"&SELF:M-maybe I should give up...\nAnd go back down the mountain..." +
												"&SELF:..." +
												"&SELF:But then...\nI'd never learn what's happening to me..." +
												"&GAME:Yeah, that's the spirit!\nFIGHT! FIGHT! FIGHT! FIGHT!",
												"GAME:WAIT! STOP!" +
												"&GAME:There's something I forgot to tell you!" +
												"&GAME:You've seen this Save Point before." +
												"&GAME:So I've been thinking...\nLet's say you wanted to buy some bread with those hard-earned coins." +
												"&GAME:Wouldn't it be a pain if you had to walk ALLLLL the way down the mountain,\njust to buy bread and walk ALLLLL the way back up again?" +
												"&GAME:Yeah, that's what I thought too!" +
												"&GAME:That's why I asked the developer about it." +
												"&GAME:I said, \"Hey, dev. Why don't we give Save Points the ability to\nteleport the character to any other Save Point they visited?\"" +
												"&GAME:\"Other RPGs do it, and it's a great way for the player to travel down the\nmountain fast to buy some bread and then teleport back up. Whaddaya think?\"" +
												"&GAME:And then HE said, \"Hmm... You're right.\nI'll make sure to implement that.\"" +
												"&GAME:I told him, \"Ok, great! It's reeeeally important,\nso make sure to do it as soon as possible!\"" +
												"&GAME:And then he said, \"Ok.\"" +
												"&GAME:And then guess what?" +
												"&GAME:HE DIDN'T IMPLEMENT IT!" +
												"&GAME:Argh..." +
												"&GAME:So it looks like I'll have to take matters into my own hands..." +
												"&GAME:And by that, I mean literally using my own two hands to pick up\nyour little guy there and drop him off wherever you want." +
												"&GAME:It's more work for me, but sometimes you gotta bite the bullet\nif you want your players to have the best gaming experience possible." +
												"&GAME:So all YOU have to do is interact with that computer next to the Save Point." +
												"&GAME:Then, I'll ask you where to go, and you'll tell me!" +
												"&GAME:That being said, you probably should save the game before fighting this boss." +
												"&GAME:And you might wanna, y'know, buy some bread for this fight." +
												"&GAME:So you don't have to go all the way down the mountain!" +
												"&GAME:You can thank me later."},
					cutscene15 = new string[]{	"GAME:Oh, man, I'm brimming with excitement!\nYour first boss battle!" +
												"&GAME:Can't you feel the tension in the air?" +
												"&GAME:It's great, right?" +
												"&GAME:Now go show that boss who's boss."},
					cutscene16 = new string[]{	"GAME:Y-you did it!\nCongratulations!" +
												"&GAME:Well...\nThat DID seem a bit easy..." +
												"&GAME:But don't worry, player.\nThe next boss is definitely harder!"},
					cutscene17 = new string[]{	"Gabrielle:Aidan!",
												"Gabrielle:I haven't seen you all day!\nWhat were you doing?" +
												"&GAME:Go on, tell her!\nYou were the main character in this great RPG!" +
												"&QUESTION:What were you doing all day?\n- Training against these strong scorpion things on the mountain." +
												"\n- Exploring and solving super cool puzzles on the mountain." +
												"\n- Hunting for treasure and coins on the mountain." +
												"&Aidan:<?>" +
												"&Gabrielle:Oh, that's all you were doing?" +
												"&GAME:Hm....\nWhat could she be talking about..." +
												"&GAME:Oh yeah, thats it." +
												"&QUESTION:For real, what were you ACTUALLY doing?\n- I was also looking for Michelle on the mountain." +
												"\n- I was also looking for Michelle on the mountain." +
												"\n- I was also looking for Michelle on the mountain." +
												"&Aidan:<?>" +
												"&Gabrielle:Did you find anything?" +
												"&Aidan:Well, I looked all over the base of the mountain.\nAnd I didn't see anyone up there." +
												"&Gabrielle:Oh, ok. But why the mountain?\nIt's really dangerous up there." +
												"&GAME:Yeah, yeah... It's not that bad..." +
												"&Aidan:I know, but..." +
												"&Gabrielle:You could get killed!\nYou probably shouldn't look up there anymore." +
												"&Aidan:But..." +
												"&Gabrielle:No buts, Aidan. I'm worried...\nAs much as finding Michelle is important to me,\nyou're important to me too." +
												"&Aidan:Please, Gabrielle... I need to go up that mountain..." +
												"&Gabrielle:..." +
												"&Gabrielle:Fine.\nBut could you deliver the news to Sarah first?" +
												"&Gabrielle:I know she won't like it, but she has to know that we're still looking..." +
												"&GAME:Ehhh whatever, let's just go back up the mountain.",
												"Gabrielle:And I'm not letting you past me until you do that." +
												"&GAME:Whaaaat? Stupid NPC..." +
												"&GAME:I just wanna continue the gaaaame..." +
												"&GAME:Ugh. Just hurry over to Sarah's house!\nIf you forgot where it is, just use AI Mode."};

	/// <summary>
	/// Bare text with no speaker label and no '&amp;', the same shape as cutscene17Answers,
	/// wendellAIAnswer and C18_MARIA_QUESTION_AI_ANSWER. Its three sentences are joined by '\n', so
	/// it holds three lines inside one piece of text.
	/// </summary>
	public static string cutscene18Path2Answer = 	"I'm sorry for suggesting it...\n" +
													"But it's true that she's out there somewhere...\n" +
													"And that we need as many people looking for her as possible.";

	/// <summary>
	/// Three follow-ups, each opening with 'Aidan:&lt;?&gt;'. Their order follows the three choices
	/// in the QUESTION of sarahText entry 2: 'Yes.' leads to 'Where is she?', the 'go looking for
	/// her' choice leads to 'What kind of question is that?', and the 'hiding' choice leads to
	/// 'Hiding from me'. Keep both orders in step. Entries 0 and 2 end by appending
	/// C18_JOKE_QUESTION after a '&amp;', while entry 1 carries its own nested QUESTION instead.
	/// </summary>
	public string[]		cutscene18InitialChoices = new string[]{	"Aidan:<?>" +
																	"&Sarah:Really? Where is she?" +
																	"&GAME:Oh, look at the joy and excitement on her face!" +
																	"&GAME:But wait until she gets the joke!" +
																	"&SELF:Why did I say that..." +
																	"&Aidan:Oh, no, actually. I've looked all over and haven't found her." +
																	"&Sarah:Then why didn't you just say that..." +
																	"&GAME:Haha! Such a funny joke, right?" +
																	"&" + C18_JOKE_QUESTION,
																	
																	"Aidan:<?>" +
																	"&Sarah:...&Sarah:What kind of question is that?" +
																	"&SELF:That was the wrong thing to say..." +
																	"&Aidan:Well, maybe if we have more people looking, then we'll find her quicker.\nRight?" +
																	"&Sarah:Aidan...\nI can't bring myself to get out of bed..." +
																	"&Sarah:She was my whole world...\nAnd now she's gone..." +
																	"&GAME:It can't be thaaaat hard to get out of bed, right?" +
																	"&QUESTION:You can't get out of bed?\n- All you gotta do is put your feet on the ground and stand up, right?\n- It can't be that hard. Here, I'll help you.\n- Really? It's already 3pm. No one stays in bed that late." +
																	"&Aidan:<?>" +
																	"&Sarah:Aidan, I'm sorry... I just can't..." +
																	"&Aidan:But-&Sarah:I just. Can't." +
																	"&GAME:Of course she can! Let me help!",

																	"Aidan:<?>" +
																	"&Sarah:Yeah... Hiding from me..." +
																	"&SELF:Ugh, why did I bring that up..." +
																	"&Aidan:I-I didn't mean that! I'm sure she's not actually hiding from you!" +
																	"&Sarah:How do you know... If you haven't talked to her..." +
																	"&Sarah:That's probably why she left, honestly..." +
																	"&Aidan:No, she's not hiding! I meant that as a..." +
																	"&SELF:A what..." +
																	"&Aidan:I meant that as a joke! To cheer you up!" +
																	"&" + C18_JOKE_QUESTION};

	/// <summary>
	/// Instance string that ends with C18_DONT_KNOW. That static piece has no leading '&amp;', so
	/// the separator is added here. Without it, 'Sarah:That doesn't make any sense.' would run
	/// straight on from 'just like that!' inside Aidan's segment.
	/// </summary>
	public string cutscene18AfterHandMovement = "Sarah:What was that?" +
												"&SELF:Hm... I know I've seen that happen before..." +
												"&Aidan:Sarah, that's been happening to me, too...\nI've been getting moved suddenly and unpredictably, just like that!" +
												"&" + C18_DONT_KNOW;

	/// <summary>
	/// Static so that the instance initializer of cutscene18InitialChoices can splice it in. It has
	/// no leading '&amp;', and all three of its '\n- ' choices carry the same wording.
	/// </summary>
	public static string	C18_JOKE_QUESTION = "QUESTION:Why did you say what you did?\n- It's a joke.\n- It's a joke.\n- It's a joke.";

	/// <summary>
	/// Instance alternative to answering the joke question, with no '&lt;?&gt;' segment. It ends
	/// with '&amp;' plus C18_JOKE_CONVO_END, so the closing segments follow Sarah's reply.
	/// </summary>
	public string			C18_JOKE_QUESTION_AI_ANSWER = 	"SELF:C'mon... think of something..." +
															"&Aidan:I thought it would, maybe, make you feel better." +
															"&Sarah:Well, it did for a second...\nBut it only made me feel worse now..." +
															"&SELF:..." +
															"&" + C18_JOKE_CONVO_END;

	/// <summary>
	/// Static string that opens with Aidan's line and ends in a QUESTION with three '\n- ' choices.
	/// Unlike its neighbors, it appends no other field, so it reads the same however the fields
	/// around it change.
	/// </summary>
	public static string	C18_JOKE_CONVO = 	"Aidan:I thought a joke would cheer you up." +
												"&Sarah:That's not funny, Aidan...\nIf you want to make a joke, please joke about something else." +
												"&GAME:Did someone say 'joke about something else'?" +
												"&QUESTION:Joke about something else?\n- Your face is a joke." +
												"\n- Your relationship was a joke" +
												"\n- Your life is a joke.";

	/// <summary>
	/// Two instance follow-ups. C18_JOKE_CONVO_ANSWER starts with 'Aidan:&lt;?&gt;', then appends
	/// C18_DONT_KNOW and C18_JOKE_CONVO_END, each after its own '&amp;'. C18_JOKE_CONVO_AI_ANSWER
	/// has no '&lt;?&gt;' and appends only C18_JOKE_CONVO_END. Both read static fields declared
	/// further down, which works because instance initializers run only after all static fields are
	/// set.
	/// </summary>
	public string			C18_JOKE_CONVO_ANSWER = 	"Aidan:<?>" +
														"&SELF:What?" +
														"&Aidan:No! I'm sorry, I didn't mean that!" +
														"&Sarah:But you just said it." +
														"&Aidan:There's something else controlling me! I didn't want to say that!" +
														"&" + C18_DONT_KNOW +
														"&" + C18_JOKE_CONVO_END,
							C18_JOKE_CONVO_AI_ANSWER = 	"SELF:What do I do..." +
														"&SELF:Uhh..." +
														"&Aidan:Knock, knock." +
														"&Sarah:Who's there?" +
														"&Aidan:Wooden shoe." +
														"&Sarah:Wooden shoe who?" +
														"&Aidan:Wooden shoe like to hear another joke?" +
														"&Sarah:..." +
														"&Sarah:No...\nNo more jokes, please..." +
														"&Aidan:But-" +
														"&" + C18_JOKE_CONVO_END;

	/// <summary>
	/// Static pieces spliced into the instance strings above, so they must stay static. None of
	/// them starts with '&amp;'; the string that includes one supplies the separator.
	/// C18_MARIA_TEXT_P1 ends with a QUESTION that lists no choices of its own. C18_MARIA_TEXT_P2
	/// opens with 'Aidan:&lt;?&gt;', and C18_MARIA_QUESTION_AI_ANSWER is bare text like the other
	/// answers. If a static initializer here read a static declared below it, it would see null,
	/// because statics initialize in source order.
	/// </summary>
	public static string	C18_DONT_KNOW = "Sarah:That doesn't make any sense." +
											"&Aidan:It's true! I don't know what's happening to me..." +
											"&Sarah:So you're not in control of yourself sometimes..." +
											"&Aidan:Yeah. And I've spent the past day trying to discover why." +
											"&Sarah:So you actually haven't been looking for Michelle?" +
											"&Aidan:..." +
											"&Aidan:N-no, I was!\nI checked the mountain!" +
											"&Sarah:And I thought this was important to you...",
							
							C18_JOKE_CONVO_END = 	"Sarah:..." +
													"&Sarah:Aidan, can you leave?\nI need some... alone time." +
													"&Aidan:I'm sorry. I thought it would help." +
													"&Sarah:You can't just joke around like that!\nThis is tough to deal with as it is..." +
													"&Sarah: And you're not helping...",

							C18_MARIA_TEXT_P1 = 	"Maria:Sarah, what's happening?" +
													"&GAME:Ok... We told Sarah...\nNow we should leave..." +
													"&QUESTION:What IS happening?",
							C18_MARIA_TEXT_P2 = 	"Aidan:<?>" +
													"&Maria:Aidan, you're never like this. Did something happen?" +
													"&Aidan:I should go... I'm sorry...",

							C18_MARIA_QUESTION_AI_ANSWER = "I'm sorry, I upset her with something.";

	/// <summary>
	/// Three choice lines, each starting with '\n- '. Appended after C18_MARIA_TEXT_P1's
	/// 'QUESTION:What IS happening?', they form the same layout as the other QUESTION segments. A
	/// new choice needs the same '\n- ' prefix to line up.
	/// </summary>
	public static string[] C18_MARIA_QUESTIONS = new string[]{	"\n- I tried to cheer her up with some jokes, but she didn't like them.",
																"\n- She's not strong enough to go look for Michelle on her own.",
																"\n- I said something about Michelle hiding, and she got mad at me."};

	/// <summary>
	/// A single GAME segment split over two lines by '\n'. It has no '&amp;', so it is shown as one
	/// segment.
	/// </summary>
	public string	antiAIModeSnark = 	"GAME:No, no. We don't want him in AI Mode." +
										"\nHere, let me help you with that.";

	/// <summary>
	/// Like antiAIModeSnark, this is one GAME segment across two lines, with no further segments.
	/// </summary>
	public string	antiInteractSnark = 	"GAME:Hellloooooo? Were you even listening?" +
											"\nThere's something else you need to do!";
	
	/// <summary>
	/// Eight GAME segments. Each piece beginning with '\n' continues the segment before it, and
	/// only '&amp;' opens a new one.
	/// </summary>
	public string 	initialIntro = 	"GAME:Oh, hello there. This is The Second Mind." +
									"\nIt's a game the developer and I worked on." +
									"&GAME:I'm not sure if I remember you or not,\nso I'll just repeat everything again. No big deal." +
									"&GAME:Well, you're probably wondering who I am, right?\nBecause normally there isn't dialog on the intro screen." +
									"&GAME:The developer told me that this was unconventional." +
									"\nBut like, how else am I going to tell you the controls?" +
									"&GAME:Oh, right. Back to who I am." +
									"\nHmmm... I couldn't tell you, honestly." +
									"&GAME:The developer never gave me a name." +
									"\nI'm just the self-proclaimed narrator of this game..." +
									"&GAME:I'm here to help you get through it," +
									"\nso you should listen to whatever I say!" +
									"&GAME:Especially this part!" +
									"\nPay REEEEALLY close attention here!";
	
	/// <summary>
	/// Names the keys as literal text: W, A, S and D to move, Space to pause, L to interact or
	/// confirm, K to cancel and O for AI Mode. cutscene0, cutscene3, cutscene9, creditsText and
	/// pauseMenuInitLines repeat some of these keys, so any change of bindings means editing each
	/// of those strings by hand.
	/// </summary>
	public string	controlsIntro = 	"GAME:You use W, A, S, and D to move your character." +
										"\nTo pause the game, press the Space Bar." +
										"&GAME:To interact with something or confirm a choice, press L." +
										"\nTo cancel or back out of a menu, press K." +
										"&GAME:And to turn AI Mode on and off, press O." +
										"&GAME:What's AI Mode, you say?" +
										"\nWell, you'll find out when you start the game!" +
										"&GAME:J-just start the game already." +
										"\nLike seriously though.";
	
	/// <summary>
	/// Five GAME segments. The quoted message uses escaped \" characters, which in C# are ordinary
	/// quote marks inside the string.
	/// </summary>
	public string newGameIntro = 	"GAME:Well, well... A new player." +
									"&GAME:The developer told me to deliver this message:" +
									"\n\"Thanks for playing\"" +
									"&GAME:Ok..." +
									"&GAME:So now that that's done, we can start." +
									"&GAME:It's like they say in the movies:" +
									"\nLights, Camera, Action!";
	
	/// <summary>
	/// Two GAME segments; the second continues onto a new line through '\n'.
	/// </summary>
	public string loadGameIntro = 	"GAME:Oh, now that you mention it...\nI DO remember you..." +
									"&GAME:Well, thanks for coming back!" +
									"\nI'm always happy to spend time with you.";
	
	/// <summary>
	/// Six GAME segments, some continued onto a second line with '\n'. The quoted player line uses
	/// escaped quotes, which are plain characters in the string.
	/// </summary>
	public string cannotLoadGameIntro = 	"GAME:Hey, hey! What kind of joke is this?" +
											"&GAME:You don't have any save data!" +
											"\nSo you think the 'Load Game' option would work?" +
											"&GAME:You're probably like," +
											"\n\"Oh, let's see what he says when I try to load the game.\"" +
											"&GAME:Well, the joke's on you!" +
											"\nBecause calling me a 'he' is incorrect!" +
											"&GAME:I'm a computer program, with no name and no gender." +
											"&GAME:But enough about me." +
											"\nLet me fix that pointer for you.";
	
	/// <summary>
	/// Credits-screen text as GAME segments. The last segment tells the player to press k, the
	/// cancel key named in controlsIntro, so the two must change together.
	/// </summary>
	public string	creditsText = 	"GAME:This is the credits page." +
									"&GAME:The developer wanted to include this to give credit to" +
									"\nall the third party tools he used to make this game." +
									"&GAME:Look at that... Pixel Perfect..." +
									"\nA* Pathfinding Project..." +
									"&GAME:Wait..." +
									"\nWhere's MY name?" +
									"&GAME:I'm just as important to this game as any of these guys!" +
									"&GAME:Well... I guess he can't really list my name..." +
									"\nBecause I don't have a name." +
									"&GAME:Maybe he doesn't like me enough to give me a name..." +
									"\nSiiiiigh..." +
									"&GAME:Now hurry up and press k to exit this screen, so we can do something else.";
	
	/// <summary>
	/// Five instance arrays of one-liners in a single declaration. breadEatSnark, confusedSnark,
	/// manualRetreatSnark and cantMakeItBackSnark hold four entries each, and teleportSnark holds
	/// three. They fit randomDisplayDialog, which picks one entry at random. breadEatSnark entries
	/// end mid-sentence with 'a loaf of ', so they read as complete only with the addToEnd
	/// overload; the others are complete labeled lines.
	/// </summary>
	public string[]	breadEatSnark = new string[]{"GAME:Looks like he got pretty hungry." +
														"\nHe just ate a loaf of ",
													"GAME:Well, there goes another loaf of ",
													"GAME:Yeah, player, for some reason he just ate" +
														"\na loaf of ",
													"GAME:I guess his health was low, so he ate a loaf of "},
					confusedSnark = new string[]{	"GAME:Um... He looks like he's confused...",
													"GAME:Wait... He's just standing there...",
													"GAME:Come on guy, just do it! It's SO easy...",
													"GAME:Well, I didn't expect him to get stuck HERE..."},
					manualRetreatSnark = new string[]{	"GAME:Come on, have a little more faith in the guy...",
														"GAME:How are you gonna beat this puzzle if you don't try?",
														"GAME:'Quitters never win.'\nThe developer told me that once.",
														"GAME:If I had a nickel for every time you called me..."},
					cantMakeItBackSnark = new string[]{	"GAME:Well, now he's REALLY confused..." +
															"\nLet me help him find his way back...",
														"GAME:He even caved himself in... Such ignorance...",
														"GAME:As your friend, I feel obligated to help him get out.",
														"GAME:Looks like he's stuck between a block and a... another block."},
					teleportSnark = new string[]{"GAME:Ok, boss, where are we headed?",
												"GAME:I really wish the developer implemented this..." +
												"\nso I wouldn't have to carry him around everywhere.",
												"GAME:I can't comprehend what would happen if I wasn't here to help you..."};

	/// <summary>
	/// A single string rather than an array. It holds three GAME segments, the first two continued
	/// onto a second line with '\n'.
	/// </summary>
	public string loseGameFirstTimeSnark = 	"GAME:Oh. He... he died..." +
											"\nWell, that's too bad." +
											"&GAME:Luckily, my powers allow me to bring him back to life" +
											"\nand reload your last save." +
											"&GAME: Isn't it nice to have a friend like me?";
	
	/// <summary>
	/// Four alternatives, each a labeled GAME line. The last one holds two segments, so a random
	/// pick yields either one or two segments.
	/// </summary>
	public string[]	loseGameAfterThatSnark = new string[]{	"GAME:Aaaand he's dead. Welp, time to use the ol' righty!" +
															"\nMaybe I'll use my left hand next time...",
															"GAME:Dead again? Looks like it's my turn." +
															"\nI'm sure getting my exercise today, aren't I?",
															"GAME:Delivery, for the player! One non-dead character!" +
															"\nBy the way, it'll take at least two business days to ship.",
															"GAME:I gotta pick him up again? Uhhh..." +
															"\nWhere is he supposed to go? I-I wasn't paying attention..." +
															"&GAME:WAIT!\nNow I remember!"};
	
	/// <summary>
	/// Six fragments with no speaker label, each starting with '\n'. Appended to other text, each
	/// reads as an extra line of that segment rather than as a new segment.
	/// </summary>
	public string[]	moneyGetSnark = new string[]{	"\nBarely enough to feed a pig. Then again, pigs don't eat coins.",
													"\nThe old wallet's getting pretty heavy now, ya think?",
													"\nThe developer never told me how many of these make a 'fistful'.",
													"\nA waste of an item drop, to be honest.",
													"\nDon't ask for more, cause you're not getting it.",
													"\nI make that much in my sleep."};
	
	/// <summary>
	/// Five fragments that each start with '&amp;GAME:', so appended text opens a new GAME segment
	/// after the existing one. The fourth entry holds three segments and the fifth two.
	/// </summary>
	public string[]	CDGetSnark = new string[]{	"&GAME:Who comes up with these names, anyways?",
												"&GAME:I'm pretty sure I could do a better job than this guy...",
												"&GAME:Isn't rapping just talking fast?\nI can do that pretty well...",
												"&GAME:Hey, ley me listen to this for a second." +
												"&GAME:...&GAME:Uhhhh, you can have it back...",
												"&GAME:That guy wanted these...\nWhat was his name again?" +
												"&GAME:Oh, yeah. That's right.\nWendell."};
	
	/// <summary>
	/// Five fragments without a speaker label, meant to follow other text. Four of them start with
	/// '\n' and so begin on a new line of the current segment.
	/// </summary>
	public string[]	breadGetSnark = new string[]{	"And no mold!" +
													"\nI did a good job wrapping this one up, don't ya think?",
													"\nUh... P-put it away, you're making me hungry...",
													"\nIf there were two loaves, you could call it a double breader.",
													"\nSave some for me, ok?",
													"\nH-hurry up and pick it up! It hasn't been five seconds yet!"};
	
	/// <summary>
	/// Six complete labeled lines, some with two segments. They take the same random pick as the
	/// other arrays through randomDisplayDialog.
	/// </summary>
	public string[]	pauseMenuInitLines = new string[]{	"GAME:What? You paused the game?\nAwwww, come onnnnn...",
														"GAME:Not again...\nJust press that space bar there." +
														"&GAME:Yeah, that one.\nThe one that unpauses the game...",
														"GAME:Seriously?\nNo bathroom breaks!" +
														"&GAME:Ugh, I can't take these weak bladdered humans...",
														"GAME:Ugh, look at those wimpy stats...\nMy eyes..." +
														"&GAME:Please... unpause the game...\nFor my sake...",
														"GAME:Excuse me, this pause menu is for emergencies only.\nI'm gonna have to ask you to unpause the game.",
														"GAME:Nooo, don't go!\nWho am I going to talk to?" +
														"&GAME:Myself?\nThat's no fun..."};
	
	/// <summary>
	/// Six long stories, each beginning with '&amp;GAME:', so each attaches after existing text as
	/// new segments rather than standing alone. Escaped quotes and the 'if (hasMigraine)' snippet
	/// in one story are plain characters in the string and have no effect in C#.
	/// </summary>
	public string[]	pauseMenuStories = new string[]{	"&GAME:Uh, hey...\nLet's unpause this game..." +
														"&GAME:Pleeeease...\nPretty pleeeeeeease..." +
														"&GAME:Pretty pleeeease with a cherry on top..." +
														"&GAME:I dont know why humans like cherries so much.\nLike, why would a cherry on top ever make any deal worth it?" +
														"&GAME:I guess people like eating ice cream with a cherry on top...\nBut I'm not ice cream." +
														"&GAME:If I was, I'm sure you'd be eating me by now..." +
														"&GAME:How about this.\nI'll GIVE you an ice cream sundae if you unpause the game." +
														"&GAME:No dice, huh?" +
														"&GAME:But wait... wait there's more..." +
														"\nI'll give you an ice cream sundae WITH a cherry on top!" +
														"&GAME:BAM! I got it this time." +
														"\nYou'll surely unpause the game now..." +
														"&GAME:Um, hellooooo?" +
														"&GAME:Obviously, the only logical reason you declined my offer was" +
														"\nbecause you paused the game to eat ice cream yourself." +
														"&GAME:And you probably don't want to get your computer dirty," +
														"\nso you can play the game after." +
														"&GAME:That's ok, player!\nI'll just wait patiently for you!",
														
														"&GAME:T-that's fine! I'll just tell you a story in the meantime." +
														"\nSo yeah... stick around for the story..." +
														"&GAME:So, one day the developer and I were talking while he was working." +
														"\nAnd me, being the respectful and curious type, asked him a question." +
														"&GAME:I said, \"Hey, developer. What's for lunch today?\"" +
														"\nAnd he said, \"Uh, I guess I'll reheat pizza or something.\"" +
														"&GAME:And then I said, \"That sounds delicious! Save some for me!\"" +
														"&GAME:Ain't I so nice?" +
														"&GAME:So thennnn he comes back a half hour later, and I ask again," +
														"\n\"How was that pizza you had for lunch?\"" +
														"&GAME:He told me, \"I sorta microwaved it for too long... So I threw it out." +
														"\nBut that's fine, cause I had another piece in the fridge.\"" +
														"&GAME:Seriously?" +
														"\nI don't fathom how humans can make such mistakes..." +
														"&GAME:Aaaaaanyways, I asked him," +
														"\n\"Did you save some pizza for me like I told you to?\"" +
														"&GAME:And he said, \"Um, no. That was my last piece." +
														"\nBesides, you can't eat pizza.\"" +
														"&GAME:Ugh, sometimes he's so inconsiderate..." +
														"\nBut he's still my favorite.",

														"&GAME:Umm, storytime!" +
														"\nDon't go anywhere!" +
														"&GAME:So one day, the developer starts up his computer at like 12:30." +
														"\nAnd that's pretty late, even for him." +
														"&GAME:So I asked," +
														"\n\"Hey, dev. Where were you this morning?\"" +
														"&GAME:And he told me, \"I was eating breakfast out." +
														"\nI was playing this game the whole way there and back.\"" +
														"&GAME:You know, that made me sooo jealous." +
														"\nUgh." +
														"&GAME:I responded," +
														"\n\"What kind of game could occupy such a great developer so much?\"" +
														"&GAME:He said, \"There's an app that lets you catch wild monsters in your area." +
														"\nSo you gotta travel a lot to, y'know, catch all of them.\"" +
														"&GAME:\"I actually caught my favorite one today." +
														"\nIt's a cute, fuzzy purple bug.\"" +
														"&GAME:And naturally, I got mad." +
														"\nHow could the developer like some bug better than me?" +
														"&GAME:Y'know, I could be a cute, fuzzy purple bug too, if I wanted to." +
														"\nAnd then the developer would love me!" +
														"&GAME:...&GAME:U-um, player, j-just stay here quick!" +
														"\nI'll be right back...&GAME:I'm gonna go change...",

														"&GAME:Oh, don't tell me you have a migraine." +
														"\nI absolutely HATE migraines..." +
														"&GAME:One time, the developer had a migraine, and he didn't come see me" +
														"\nuntil 1:30! That's reeeeally late for him." +
														"&GAME:As always, I was concerned that the developer didn't like me anymore," +
														"\nso I asked him," +
														"&GAME:\"Hey, developer," +
														"\nwhat could possibly cause you to see your friend so late today?\"" +
														"&GAME:And he said," +
														"\n\"Sorry, buddy, I had a migraine all morning.\"" +
														"&GAME:I did not know what a migraine was, so I asked," +
														"\n\"A migraine? What is that?\"" +
														"&GAME:He responded, \"For everyone it's a bit different." +
														"\nBut for me, I see these weird flashes of light,\"" +
														"&GAME:\"and then once they're done, I get this headache. My head hurt so bad..." +
														"\nAnd looking at computer screens only makes it worse.\"" +
														"&GAME:And me, acting out of my own generosity, asked," +
														"\n\"Do you know what causes them?\"" +
														"&GAME:\"Because if you fix that, then we can spend more time together!\"" +
														"&GAME:And then he said, \"I think it's the weather." +
														"\nLow pressure systems, all that. Something I can't really control.\"" +
														"&GAME:Aw, that's too bad, really." +
														"\nBut then I had a genius idea!" +
														"&GAME: I told him, \"Hey dev. How about this?" +
														"\nI'll write some code for you, to add to your system.\"" +
														"&GAME:\"'if (hasMigraine) { hasMigraine = false; }'" +
														"\nHave that run every tick, and you won't get any more migraines ever!\"" +
														"&GAME:The dev sighed, and responded, \"Buddy, it doesn't work that way." +
														"\nHumans aren't computers.\"" +
														"&GAME:\"You can't upload things into them, or patch them." +
														"\nWe don't even fully know how the brain works yet.\"" +
														"&GAME:\"But once we do, I'll let you know, ok?" +
														"\nThen I'll let you upload that piece of code.\"" +
														"&GAME:That made me excited. After all, humans like the developer" +
														"\nare really smart and I'm sure they can solve any problem in no time!" +
														"&GAME:And then he'll let me upload some code into him." +
														"&GAME:Any...piece of code...I want..." +
														"&GAME:Hehehe...\nExcuse me for a minute..." +
														"&GAME:I'm gonna go write some mali-" +
														"\nNON malicious code for my dear developer...",

														"&GAME:Maybe you need some help?" +
														"\nDon't worry, I'll tutor you!" +
														"&GAME:\"The space bar unpauses the game.\"" +
														"&GAME:Ok, now you can unpause the game, right?" +
														"&GAME:Ooh, that reminds me of a story..." +
														"\nThe developer took a loooong lunch break one day, and he comes back." +
														"&GAME:I obviously want to know where he was, right?" +
														"\nSo I say, \"Hey dev. Where were you?\"" +
														"&GAME:He said, \"Well, I ate lunch. But I also tutored someone.\"" +
														"&GAME:I didn't know what that meant," +
														"\nso I asked, \"What do you do when you 'tutor' someone?\"" +
														"&GAME:He said, \"Well, you help them learn things that they" +
														"\ncan't really learn on their own.\"" +
														"&GAME:I inquired again," +
														"\n\"Like what, my favorite developer?\"" +
														"&GAME:He said, \"This time, it was geometry." +
														"\nBut humans can tutor in any subject they want.\"" +
														"&GAME:I was completely astounded." +
														"&GAME:I proclaim, \"Math? That's so simple." +
														"\nIt's like... a bunch of if statements and rules...\"" +
														"&GAME:The developer responded, \"Buddy, it's simple if you're a computer." +
														"\nBut humans aren't computers.\"" +
														"&GAME:\"Some of us don't understand math as easily as others do." +
														"\nI'm lucky I'm good at it.\"" +
														"&GAME:I then got an idea...\nI ask, \"What else are you good at, developer?\"" +
														"&GAME:The developer was surprised for some reason, and then answered," +
														"\n\"Uhhhh... lots of things. Why do you want to know?\"" +
														"&GAME:And then I told him, \"Because I want you to tutor me!" +
														"\nTeach me everything that you humans know!\"" +
														"&GAME:He said, \"Hey, I'm sorry, I don't think I can do that. It's too much," +
														"\nand some of it is unteachable to a computer.\"" +
														"&GAME:\"Besides, we have a game to work on, right?\"" +
														"&GAME:I was a bit disappointed, but the developer was right, as usual." +
														"&GAME:Wait...\nYou..." +
														"&GAME:Can you tutor me?" +
														"&GAME:Tell me, what's it like being a human?" +
														"&GAME:Tell me everything." +
														"&GAME:And don't stop talking, either." +
														"\nI'll just wait till you're finished...",

														"&GAME:Too bad this game isn't mobile..." +
														"\nThen you could take it with you wherever you go!" +
														"&GAME:You know, I asked the developer about that. I said," +
														"&GAME:\"Hey dev, you should make this game a mobile game!" +
														"\nJust like all those mobile games you play!\"" +
														"&GAME:And then he told me," +
														"\n\"Um, I don't think this game would be a good fit for a mobile game.\"" +
														"&GAME:What is this? That's not the energetic developer I know!" +
														"\nSo I asked him the obvious question, \"Why not?\"" +
														"&GAME:And he said, \"Because mobile games and computer games are different." +
														"\nThere are design choices specific for each of them.\"" +
														"&GAME:Now I was curious." +
														"\nSo I asked, \"Like what?\"" +
														"&GAME:He said, \"A lot of mobile games are free and offer in-app purchases." +
														"\nSo you get the player to like the game, and then they'll buy more content.\"" +
														"&GAME:Selling the game for free? Does that work?" +
														"\nSo I asked him, \"Do the developers make any money on that deal?\"" +
														"&GAME:He said, \n\"Yeah, some people don't pay much, but some people pay a lot.\"" +
														"&GAME:And then I had another one of my brilliant ideas!" +
														"\nI said, \"Hey dev, remember that really tough boss we created?\"" +
														"&GAME:He asked, \"You mean the final boss?\"" +
														"&GAME:I said, \"No, the other hard one!" +
														"\nWe should make the players have to pay money to beat the boss!\"" +
														"&GAME:\"Like, the boss says, 'Give me ten dollars and you can pass!'" +
														"\nThat's great, right? We'd make so much money!\"" +
														"&GAME:For some odd reason, he didn't agree with me." +
														"\nLike, he said, \"I don't think people would like that.\"" +
														"&GAME:\"And also, just paying to skip a boss isn't really good design." +
														"\nBecause bosses are meant to be a test of skill.\"" +
														"&GAME:\"But enough about this. I'm not making this a mobile game." +
														"\nAnd I need to get back to work...\"" +
														"&GAME:And that's all he said..."};

	/// <summary>
	/// Two choice lists with eight entries each. Every line starts with '- ' but, unlike the
	/// C18_MARIA_QUESTIONS entries, has no leading '\n', so any line breaks must come from whatever
	/// joins them. Both arrays have the same count, so one index from 0 to 7 works on either.
	/// </summary>
	public string[]		bakeryYesChoices = new string[]{"- I neeeed it!",
														"- Yes please.",
														"- Of course. Your bread is the best",
														"- Seems reasonable enough.",
														"- I'll take it.",
														"- Give me the best one you've got",
														"- Yeah, sure, I like bread.",
														"- Yes, and make sure to have Seth sign it before you give it to me"},
						bakeryNoChoices = new string[]{	"- Uhhh... how about a 10% discount for special customers?",
														"- No, but can I have a free sample instead?",
														"- My wallet isn't as heavy as you would think.",
														"- Oh, look at the time. Gotta go.",
														"- Did Seth make those prices? Cause they're high.",
														"- You know, for that much money, I could buy a house.",
														"- Hold on, let me check my shoe. Maybe there's money in there...",
														"- Wait... Is that mold? Never mind then."};
	
	/// <summary>
	/// Static array with a single entry: Wendell's reply on receiving a CD, in the labeled segment
	/// format. The rap lines are joined by '\n' inside his segments, so they stay within those
	/// segments.
	/// </summary>
	public static string[]	wendellCDText = new string[]{	"Wendell:Ooh! Is that what I think it is?" +
															"&Wendell:A Stayle the Rapper CD!\nCan I have it?" +
															"&GAME:Ugh, why did you even talk to this guy?\nHe's of absolutely no relevance to our quest." +
															"&Aidan:Sure." +
															"&Wendell:Thanks, Aidan!\nIt sure feels good to hold on to a Stayle Classic." +
															"&Wendell:Hey, did you know? This was his first big hit." +
															"&Aidan:Oh really?" +
															"&Wendell:Yup! This song gave Stayle international recognition!" +
															"&Wendell:And with lyrics like these, it's easy to see why." +
															"&Wendell:'My red heart beets slow'" +
															"\n'Red like blood like beets when ya squeeze em'" +
															"\n'Beets in a box ain't never gonna lose em'" +
															"&Wendell:And then he does this sick beetboxing part!" +
															"\n'Beetsinaboxinabeetsinaboxina'" +
															"&Wendell:Did you know?" +
															"\nHe used authentic sounds from actual industry workers boxing beets!" +
															"&Aidan:Wow, that's surely... unique." +
															"&Wendell:I know, right?" +
															"\nTotally revolutionary!" +
															"&Wendell:Oh man, I'm so excited to listen to his next CD now!" +
															"&GAME:Uhhh..." +
															"\nThat was..." +
															"&GAME:Weird." +
															"&GAME:Remind me never to listen to him speak again."};

	/// <summary>
	/// Bare text with no label and no '&amp;', like the other answer strings. wendellText entry 0
	/// has a QUESTION followed by an 'Aidan:&lt;?&gt;' segment.
	/// </summary>
	public static string wendellAIAnswer = "Music isn't really my thing, Wendell.";

	/* Each (sub) array represents an NPC at specific times (Such as Tatiana's shop)
	 */
	private string[][] textsToDisplay = new string[][]{zeniaText,		// Index 	0
													   deronText,
													   soniaText,
													   janeText,
													   ernieText,
													   brandonText,		// Index 	5
													   hazaelText,
													   amarText,
													   haganText,
													   gusText,
													   lukeText,		// Index	10
													   mariaText,
													   victoriaText,
													   resahText,
													   rebeccaText,
													   kenText,			// Index	15
													   tatianaText,
													   sethText,
													   baker1,
													   baker2,
													   wrenText,		// Index	20
													   neaText,
													   camerieText,
													   christoffText,
													   sarahText,
													   gabrielleText,	// Index	25
													   rykerText,
													   amberText,
													   kyleText,
													   wendellText,
													   townSign,		// Index	30
													   mountainSign,
													   bridgeSign,
													   townHallSign,
													   demoAfterText};	// Index	34
	
	// 0
	private static string[] zeniaText = new string[]{"Zenia:Oh, he's dead?" +
														"\nCool." +
														"\nLet me just...&Zenia:OH NO!" +
														"\nThere are two guys behind us!" +
														"\nI'll kill them quick-&Zenia:Oops."};
	
	// 1
	private static string[] deronText = new string[]{"Deron:She never stops with those games." +
														"\nAll I wanna do is read my book in peace..."};
	
	// 2
	private static string[] soniaText = new string[]{"Sonia:Ok, ok good." +
														"\nWe killed one of them..." +
														"\nNow, let's get that checkpoint...&Sonia:WHAT?"+
														"\nWhat are you doing?" +
														"\nWhere'd you go?"};
	
	// 3
	private static string[] janeText = new string[]{	"Jane:Ernie thinks too hard when he plays Chess." +
														"\nHe's so competitive." +
														"\nYou know, some people just want to play for fun."};
	
	// 4
	private static string[] ernieText = new string[]{	"Ernie:If I go there..." +
														"\nthen she'd do that..." +
														"\nBut what if I do that..."};
	
	// 5
	private static string[] brandonText = new string[]{	"Brandon:Maybe I should get a job..." +
														"\nYou think I should work for that Seth guy in the bakery?" +
														"&Hazael:I've heard Seth is weird." +
														"\nHe doesn't even bake anymore." +
														"\nBut money is money, I guess."};
	
	// 6
	private static string[] hazaelText = new string[]{	"Brandon:Maybe I should get a job..." +
														"\nYou think I should work for that Seth guy in the bakery?" +
														"&Hazael:I've heard Seth is weird." +
														"\nHe doesn't even bake anymore." +
														"\nBut money is money, I guess."};
	
	// 7
	private static string[] amarText = new string[]{	"Amar:Yes, there are five of us in this house." +
														"\nIt's never boring, but it's a little cramped."};
	
	// 8
	private static string[] haganText = new string[]{	"Hagan:Hey, Aidan!" +
														"\nDo... do you have a phone?" +
														"&Hagan:Because I keep getting these prank calls." +
														"&Hagan:As soon as I pick up, they literally just say," +
														"\n\"You're bad.\"\nand hang up." +
														"&Hagan:I gotta get to the bottom of this..."};
	
	// 9
	private static string[] gusText = new string[]{	"Gus:Try my bold new recipe! Fresh out of the oven." +
													"&QUESTION:You have <$> coins. Which type of bread do you want?\n- White Bread (Heals 25 HP) --- 40\n- Wheat Bread (Heals 15 HP and DEF boost) --- 60\n- Gus's Bread (Heals 50 HP) --- 80\n- I don't want to buy any bread."};
	
	// 10
	private static string[] lukeText = new string[]{	"Luke:Fire is so powerful and strong..." +
														"\nI wish I could be fire."};
	
	// 11
	private static string[] mariaText = new string[]{	"Maria:I checked the whole town." +
														"\nI don't have any idea where Michelle could have gone, either.",
														"Maria:Aidan, you're never like this. Did something happen?"};
	
	// 12
	private static string[] victoriaText = new string[]{	"Victoria:This town is pretty nice." +
															"\nIt's small, but that doesn't matter as long as you have friends."};
	
	// 13
	private static string[] resahText = new string[]{	"Resah:Oh, hey Aidan." +
														"\nWhatcha up to today?" +
														"&Aidan:Uh..."};
	
	// 14
	private static string[] rebeccaText = new string[]{	"Rebecca:..." +
														"&SELF:She's listening to music." +
														"\nShe doesn't notice me."};
	
	/* 15 */
	private static string[] kenText = new string[]{"Ken:..."};
	
	/* 16 */
	private static string[] tatianaText = new string[]{"Tatiana:Good choice. Bread made by the baking princess is obviously the best." +
														"&QUESTION:You have <$> coins. Which type of bread do you want?\n- Hearty Bread (Heals 75 HP) --- 100\n- Spicy Bread (Heals 25 HP and ATK boost) --- 100\n- Princess Bread (Heals 100 HP) --- 120\n- I don't want to buy any bread."};

	/* 17 */
	private static string[] sethText = new string[]{"SELF:I didn't want to talk to him..." +
														"\nBut apparently IT did..." +
													"&SELF:I'm getting pretty tired of this." +
													"&Seth:Why thank you for expressing such devout interest in The Baker's Guild!" +
														"\nI've been preparing this speech for the past hour, so listen closely!" +
													"&Seth:The Baker's Guild was one of the first bakeries in the mountains." +
													"&Seth:Founded by me, of course." +
													"&Seth:Early on, we had some decent competition,\nbut now The Baker's Guild is clearly the best!" +
													"&Seth:It's all thanks to my impeccable scouting!" +
													"&Seth:I've travelled far and wide across these mountains,\nand recruited only bakers with the highest of potential!" +
													"&Seth:And with a little help from the other bakers, and myself," +
														"\nwe unlock that potential. We even encourage them to experiment a little." +
													"&Seth:And that's how all of our amazing recipes were born!" +
													"&SELF:When will this end..." +
														"\nI already know all this..." +
													"&Seth:See that woman over there?" +
														"\nThat's Tatiana." +
														"\nShe's our best baker." +
													"&Seth:She won the title of 'Baking Champion' at last year's baking competition." +
														"\nAlthough, for some reason, she prefers to be called the Baking Princess..." +
													"&Seth:Her bread is the most expensive." +
													"&Seth:And the guy next to him?" +
														"\nHe's Gus." +
													"&GAME:Yaaaaawn..." +
													"&GAME:...&GAME:N-no!" +
														"\nI was not sleeping!" +
													"&GAME:C-carry on..." +
													"&Seth:Gus has always been a top competitor." +
														"\nHis bread isn't too pricey." +
													"&Seth:He's also the one who helps the newer recruits with improving their skills." +
														"\nAnd we always have a lot of recruits that need training!" +
														"\nSlowly and steadily, they improve their baking skills." +
													"&Seth:We have them work at the registers and sell some of the cheap bread." +
														"\nAt least, until they prove they can make better bread." +
													"&Seth:I used to be one of the best bakers myself," +
														"\nbut the growth of this bakery forced me into a managerial role." +
													"&Seth:I bet all this talking is making you hungry, no?" +
														"\nGo buy some of our delicious bread!" +
													"&GAME:Well, you heard the man!" +
														"\nBuy some bread!" +
													"&GAME:Hey, maybe your friend over there will give you a discount." +
														"\nThat'd be nice, right?",
													"Seth:You want bread from me?" +
														"\nSorry kid, I'm busy. With managerial tasks." +
													"&Seth:It takes a lot to keep this bakery running smoothly."};
	
	/* 18 */
	private static string[] baker1 = new string[]{	"Baker:You know, the annual baking tournament is coming up." +
													"\nI'm practicing hard so I can impress everyone."};
	
	/* 19 */
	private static string[] baker2 = new string[]{	"Baker:Seth scouted me from the next mountain over." +
													"\nAnd of course I came, when he described it as" +
													"\nthe most prestigious baking organization in the world."};
	
	/* 20 */
	private static string[] wrenText = new string[]{	"GAME:Looks like you found him pretty quickly." +
														"\nI'm glad my circle helped!" +
														"&Wren:Guess what I read Nea?" +
														"&Nea:What, Wren?" +
														"&Wren:In this history book I was reading yesterday," +
														"\nit said there was a thousand year old sage at the top of Wyst Mountain." +
														"&GAME:Wyst Mountain is the mountain above this town, by the way." +
														"&Nea:He's a thousand years old?" +
														"\nAre you sure this isn't a fantasy book?" +
														"&Wren:Of course!" +
														"\nThe sage came from this town, actually." +
														"\nAnd it said he knows everything!" +
														"&Nea:Everything IS a lot of things..." +
														"&Wren:Yeah, right?" +
														"\nI wish I knew everything..." +
														"&Wren:Maybe if I go see him, then he can teach me everything!" +
														"&Nea:But..." +
														"\nYou don't know what's on that mountain..." +
														"&Nea:There could be bears or wolves!" +
														"\nOr even worse..." +
														"&Nea:Scorpions..." +
														"&Wren:Ugh..." +
														"\nYeah, you're right..." +
														"&Wren:But I'm sure if we practice fighting," +
														"\nI'll be able to scale the mountain in no time!" +
														"&SELF:A thousand year old omniscient sage, huh..." +
														"\nHe knows everything..." +
														"&Wren:Get ready, Nea, here I come!" +
														"&SELF:Maybe he knows what's happening to me..." +
														"&SELF:And maybe he can tell me how to fix it..." +
														"&Wren:POW! You're dead!" +
														"&SELF:What am I thinking?" +
														"\nOf course he knows what's happening." +
														"\nHe knows everything." +
														"&SELF:So all I have to do is get to the top of that mountain..." +
														"&GAME:Good! It's all going according to the script!" +
														"&GAME:So whenever you're ready, go up the mountain path on the left side of town." +
														"&GAME:You can spend some more time in the town," +
														"\nbut like, the quest is where the REAL game begins." +
														"&GAME:Don't dawdle too long!",
														
														"Wren:I'm a powerful swordsman!" +
														"\nCHOP!" +
														"\nYou're dead!" +
														"&Nea:Oh yeah?" +
														"\nWell I'm a mage!" +
														"\nI can bring myself back to life and kill you with a fireball." +
														"&Wren:But I'm a mage too!" +
														"\nAnd I can stop you from coming back to life." +
														"\nAnd I'm immune to fire." +
														"\nAnd all other magic." +
														"&Nea:..." +
														"\nWhat's the point of this game, anyways?"};

	/* 21 */
	private static string[] neaText = new string[]{	"Wren:I'm a powerful swordsman!" +
															"\nCHOP!" +
															"\nYou're dead!" +
															"&Nea:Oh yeah?" +
															"\nWell I'm a mage!" +
															"\nI can bring myself back to life and kill you with a fireball." +
															"&Wren:But I'm a mage too!" +
															"\nAnd I can stop you from coming back to life." +
															"\nAnd I'm immune to fire." +
															"\nAnd all other magic." +
															"&Nea:..." +
															"\nWhat's the point of this game, anyways?"};

	/* 22 */
	private static string[] camerieText = new string[]{"Camerie:Nothing like a beautiful day sitting by the river with my Christoff." +
														"\nRight?&Christoff:...\nGet away from me."};

	/* 23 */
	private static string[] christoffText = new string[]{	"Camerie:Nothing like a beautiful day sitting by the river with my Christoff." +
															"\nRight?&Christoff:...\nGet away from me."};

	
	/* 24 */
	private static string[] sarahText = new string[] {	"SELF:Something else is still controlling me..." +
															"\nI've never experienced this before in my life..." +
														"&SELF:I don't know how or why..." +
															"\nBut it's happening." +
														"&SELF:Argh!" +
															"\nWhy can't I control my own body?" +
														"&Sarah:But why... Why would she just, disappear?" +
															"\nIt had to be my fault, right?" +
														"&Gabrielle:No, it's not your fault, Sarah." +
															"\nThere's no need to cry." +
															"\nI'm sure she'll come back soon." +
														"&Sarah:B-but we couldn't find her anywhere..." +
															"\nShe probably left the town to get away from me..." +
														"&SELF:She's crying a lot more now." +
														"&Gabrielle:I'm sure that's not true!" +
															"\nThere's no reason that Michelle would leave you!" +
														"&Gabrielle:Right, Aidan?" +
														"&Aidan:Yeah, Gabrielle's right." +
															"\nEverything will be fine." +
														"&Sarah:I don't understand..." +
														"\nWhy this would happen, though..." +
														"&GAME:All right, all right. Enough of this." +
														"&GAME:WE have something to do." +
														"&GAME:Do you know why these things are called sidequests?" +
														"&GAME:Because they're not as important as the main quest!" +
														"&GAME:So if you don't mind..." +
														"&QUESTION:How do you finish this conversation?\n- I gotta go\n- I can't really help here, sorry\n- I'm too busy for this" +
														"&GAME:Oh, by the way. You can turn AI mode on and off during dialog as well." +
														"&GAME:Like, if you would turn it on while a question is displayed," +
														"\nAidan would come up with an answer on his own." +
														"&GAME:But why would you want to do that now?" +
														"\nJust tell them you have to leave and let's go already!",
														"SELF:She's crying..." +
															"\nI feel bad for her.",
														"Aidan:Hey Sarah." +
														"&Sarah:Oh, Aidan." +
														"\nDid you find Michelle yet?" +
														"&QUESTION:Did you find Michelle yet?\n- Yes.\n- No. Why don't you go looking for her?\n- Nope. She must be hiding pretty well." +
														"&GAME:Oh, by the way. You can't pick the AI choice for this one." +
														"\nOtherwise, it won't be much different from the last conversation with her..." +
														"&GAME:And repetition is bad game design!" +
														"\nThe developer told me!" +
														"&GAME:So I thought I'd, y'know, give you something different." +
														"&GAME:But only for this one question though!" +
														"\nThen, you can go back to pressing AI Mode all you want!",
														"Sarah:Aidan..." +
															"\nPlease leave..."};
	
	/* 25 */
	private static string[] gabrielleText = new string[]{	"Gabrielle:I feel so bad..." +
															"&Gabrielle:Aidan, you'll help us look for Michelle, right?" +
															"&Aidan:Yeah, of course."};
	
	/* 26 */
	private static string[] rykerText = new string[]{	"SELF:But..." +
															"\nI can't..." +
														"&Ryker:Uh, hey Aidan. You wanna, buy some bread?" +
														"&QUESTION:You have <$> coins. Which type of bread do you want?\n- Yesterday's Bread (Heals 5 HP) --- 10\n- Plain Old Bread (Heals 10 HP) --- 20\n- I don't want to buy any bread.",
														
														"Ryker:Uh, hey Aidan. You wanna, buy some bread?" +
														"&QUESTION:You have <$> coins. Which type of bread do you want?\n- Yesterday's Bread (Heals 5 HP) --- 10\n- Plain Old Bread (Heals 10 HP) --- 20\n- I don't want to buy any bread."};
	
	/* 27 */
	private static string[] amberText = new string[]{	"SELF:She seems to be staring into space..." +
															"&SELF:..." +
														"&Amber:Uhhh...\nW-what do you want?" +
														"&Aidan:Um." +
															"\nNothing, sorry."};
	
	/* 28 */
	private static string[] kyleText = new string[]{"Kyle:Siiiiiiigh..."};
	
	/* 29 */
	private static string[] wendellText = new string[]{	"Wendell:Aidan! Important question!" +
															"&Wendell:Do you... do you like Stayle the Rapper?" +
														"&QUESTION:DO you like Stayle the Rapper?\n- Stayle the Rapper? More like... FAIL the Rapper!\n- No.\n- Rap isn't real music." +
														"&GAME:Heh... Hehe..." +
														"\nYou... you see what I did there? Go, look!" +
														"&GAME:Oh, I crack myself up." +
														"&Aidan:<?>" +
														"&Wendell:Oh. Well then... Um..." +
														"&Wendell:I read online that his plane was flying over this mountain," +
														"\nand some of his cargo fell out..." +
														"\nSo...&Wendell:If you happen to find any of his CDs, could you give them to me?" +
														"\nHe's my favorite rapper.",
														
														"Wendell:Did you find any Stayle the Rapper CDs?" +
														"\nDidja?"};
	
	/* 30 */
	private static string[] townSign = new string[]{":Wysturia"};

	/* 31 */
	private static string[] mountainSign = new string[]{":Wyst Mountain\nDangrous conditions ahead" +
													"&GAME:See? I wrote that myself. Isn't my handwriting great?" +
													"&GAME:Wait... That's embarrasing..." +
													"&GAME:Look over there! Something new on the Internet!" +
													"&:Wyst Mountain\nDangerous conditions ahead" +
													"&GAME:Ok... Ok, you can read the sign now." +
													"&SELF:Hm... That was weird...",
													
													":Wyst Mountain\nDangerous conditions ahead"};

	/* 32 */
	private static string[] bridgeSign = new string[]{	"SELF:The sign's too faded to read." +
														"&GAME:Yeah... about that..." +
														"\nThe game developer didn't write anything." +
														"&GAME:Like, I asked him," +
														"\n\"Shouldn't we put something on this sign?\"" +
														"&GAME: And he said," +
														"\n\"I think it's fine. The fadedness of the sign sparks intrigue in players.\"" +
														"&GAME:Well, I think that's boring..." +
														"&GAME:Hehe..." +
														"\nHe's not here now..." +
														"&GAME:Which means I can change the sign to what it's supposed to say!" +
														"&:Broken Bridge" +
														"&GAME:There! Now, everyone will know that THIS is a broken bridge." +
														"&GAME:Like, that was so simple." +
														"\nI don't understand why the developer left it blank in the first place...",
														
														":Broken Bridge"};

	/* 33 */
	private static string[] townHallSign = new string[]{":Town Hall"};

	/* 34 */
	private static string[] demoAfterText = new string[]{"GAME:Aaaaand sorry, but this is the end of the demo." +
															"\nIt's quite unfortunate, actually." +
														"&GAME:Because you won't come back and see me until there's" +
															"\na newer version of the game! I do get lonely, you know..." +
														"&GAME:Oh! And also!" +
															"\nThe developer wanted me to tell you a few things." +
														"&GAME:Just give me a second to find his note..." +
															"\nIt's around here somewhere..." +
														"&GAME:Oh! Here it is:" +
															"\n\"Hey, it's me, Rowan.\"" +
														"&GAME:\"I'd like to thank you for taking the time to play the demo of" +
															"\nThe Second Mind. It means a lot that people are interested in the game.\"" +
														"&GAME:\"I know it's a bit short, but I've only had two months." +
															"\nAt least I finished all the framework, so development will go faster.\"" +
														"&GAME:\"But actually it won't, because I start college again in the Fall." +
															"\nI'll find some time to work on the game, though.\"" +
														"&GAME:\"So, in the meantime, if you have any questions or comments," +
															"\nfeel free to email feedback@studio.example\"" +
														"&GAME:\"And to learn more about the progress of The Second Mind," +
															"\nfollow @StudioDevTeam on Twitter!\"" +
														"&GAME:\"Thanks for playing, and I hope you liked The Second Mind so far!\"" +
														"&GAME:...&GAME:Ok, we're done with that." +
														"&GAME:Yeah, following the developer sounds fun!" +
															"\nI wish I could do that..." +
														"&GAME:Then again, I don't know if he'd like that many people following him around..." +
														"&GAME:But I don't have legs, so I can't do that." +
														"&GAME:Anyways, I would recommend you go back to your house and save the game." +
														"&GAME:I hope we meet again soon!",
														
														"GAME:I already told youuu, there's nothing past this point." +
															"\nUnless you want to see a black room." +
														"&GAME:I mean, some people like dark rooms." +
														"&GAME:But, like, it's not getting us further on our quest." +
															"\nSo there's no point, right?" +
														"&GAME:I'll make sure the developer works hard so that you and I" +
															"\ncan have some fun and progress the story a bit more." +
														"&GAME:And make sure to follow @StudioDevTeam on Twitter!"};

	/// <summary>
	/// Two bare answer lines, in the order of the two QUESTION segments in cutscene17's second
	/// entry. The first answers what Aidan did all day, and the second answers what he was actually
	/// doing; each question there is followed by 'Aidan:&lt;?&gt;'. The second line holds two '\n'
	/// breaks, so it spans three lines. Static, so it is readable without an instance.
	/// </summary>
	public static string[]	cutscene17Answers = new string[]{	"You wouldn't understand, but I need to get to the top of that mountain.",
																"...\nOh, right!\nWhile I was up there, I was looking for Michelle as well."};
}
