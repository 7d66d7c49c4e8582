/*
 * Owns the pause key and two pause modes. The full menu shows stats and a 3-by-3 item grid. The
 * simple menu is used when there is no player, or during a cutscene or AI mode. Both modes pause
 * objects through the game state, and the full menu also opens a random pause dialog that
 * unpausing stops. While the full menu is open, Update moves the selector, switches tabs, eats
 * bread or equips gloves, and redraws the whole menu every frame.
 */
using UnityEngine;

public class scrPauseMenu : MonoBehaviour {
	public enum screen {
		BREAD,
		GLOVES,
		CDs
	};

	private bool isPaused;
	private bool isSimplePaused;
	private bool isInteractingWithItem;

	private scrGameState gs;

	private GameObject visibleMenu;
	private GameObject simpleMenu;

	private TextMesh stats;
	private TextMesh nameMesh;
	private TextMesh glove;
	private GameObject spriteList;
	private TextMesh breadTab;
	private TextMesh gloveTab;
	private TextMesh CDTab;
	private TextMesh informationBox;
	private GameObject selectorObject;
	private GameObject pauseDialog;
	private GameObject listOfEnemies;

	private screen whichScreen;

	/// <summary>
	/// A snapshot of the current tab's list, rebuilt whenever the tab or the bread inventory
	/// changes.
	/// </summary>
	private scrGameState.Item[] items;
	/// <summary>
	/// Grid slots are 0 to 8, row by row; -3, -2 and -1 are the bread, glove and CD tabs above the
	/// grid.
	/// </summary>
	private int selector;

	private scrPlayerMovement playerMove;

	public bool disablePausing;
	private scrDialogHandler dialogHandler;
	
	// Use this for initialization
	void Start () {
		gs = FindObjectOfType<scrGameState>();

		// These lookups depend on a fixed child order in the hierarchy; reordering the children
		// breaks them.
		visibleMenu = transform.GetChild(0).gameObject;
		simpleMenu = transform.GetChild(1).gameObject;

		stats = visibleMenu.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
		glove = visibleMenu.transform.GetChild(1).gameObject.GetComponent<TextMesh>();
		spriteList = visibleMenu.transform.GetChild(2).gameObject;
		informationBox = visibleMenu.transform.GetChild(3).gameObject.GetComponent<TextMesh>();
		selectorObject = visibleMenu.transform.GetChild(4).gameObject;
		pauseDialog = visibleMenu.transform.GetChild(5).gameObject;
		nameMesh = visibleMenu.transform.GetChild(8).gameObject.GetComponent<TextMesh>();
		listOfEnemies = visibleMenu.transform.GetChild(9).gameObject;

		breadTab = spriteList.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
		gloveTab = spriteList.transform.GetChild(1).gameObject.GetComponent<TextMesh>();
		CDTab = spriteList.transform.GetChild(2).gameObject.GetComponent<TextMesh>();

		items = gs.state.breadInventory.ToArray();
		playerMove = FindObjectOfType<scrPlayerMovement>();

		dialogHandler = FindObjectOfType<scrDialogHandler>();
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(scrGeneralMethods.PAUSE_KEY)){
			if(disablePausing){
				return;
			}
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "StartScene"){
				return;
			}
			// The player is paused by something other than this menu, so the key is ignored.
			if(playerMove!= null && playerMove.isPaused() && !isPaused && !isSimplePaused){
				return;
			}
			if(isPaused || isSimplePaused){
				gs.PlaySound("Menu_Back");
				unPauseGame();
			} else {
				if(playerMove == null || playerMove.isInCutscene() || playerMove.isInAIMode()){
					gs.PlaySound("Pause");
					simplePauseGame();
				} else {
					gs.PlaySound("Pause");
					pauseGame();
				}
			}
			// Resets input for one frame, so this press is not also read by other scripts.
			Input.ResetInputAxes();
		} else if(isPaused){
			if(Input.GetKeyDown(scrGeneralMethods.UP_KEY) && !isInteractingWithItem) {
				// From the top row (0 to 2), up lands on a tab (-3 to -1); from a tab, up does
				// nothing.
				if(selector >= 0){
					selector-=3;
					gs.PlaySound("Menu_Move");
				}
			} else if(Input.GetKeyDown(scrGeneralMethods.DOWN_KEY) && !isInteractingWithItem) {
				// Down is allowed up to 5, so 5 moves to 8 and the bottom row stops; a tab moves
				// to the slot below it.
				if(selector <= 5){
					selector+=3;
					gs.PlaySound("Menu_Move");
				}
			} else if(Input.GetKeyDown(scrGeneralMethods.LEFT_KEY) && !isInteractingWithItem) {
				// In C#, % keeps the sign, so -2 % 3 is -2 and -2 can move left to -3, while -3 %
				// 3 is 0 and stops; moving right stops at -1 in the same way.
				if((selector%3) != 0){
					selector--;
					gs.PlaySound("Menu_Move");
				}
			} else if(Input.GetKeyDown(scrGeneralMethods.RIGHT_KEY) && !isInteractingWithItem) {
				if(((selector+1)%3) != 0){
					selector++;
					gs.PlaySound("Menu_Move");
				}
			} else if(Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY)) {
				// Picking a tab rebuilds items from that list; picking the current tab does
				// nothing.
				if(selector == -3) {
					if(whichScreen != screen.BREAD){
						whichScreen = screen.BREAD;
						items = gs.state.breadInventory.ToArray();
						gs.PlaySound("Interact");
					}
				} else if(selector == -2) {
					if(whichScreen != screen.GLOVES){
						whichScreen = screen.GLOVES;
						items = gs.state.collectedGloves.ToArray();
						gs.PlaySound("Interact");
					}
				} else if(selector == -1) {
					if(whichScreen != screen.CDs){
						whichScreen = screen.CDs;
						items = gs.state.collectedCDs.ToArray();
						gs.PlaySound("Interact");
					}
				} else if(isInteractingWithItem) {
					isInteractingWithItem = false;
					if(whichScreen == screen.BREAD) {
						gs.state.addItemUsage(gs.state.HP, gs.state.breadInventory[selector], false);
						gs.state.eatBreadFromInventory(selector);
						items = gs.state.breadInventory.ToArray();
						gs.PlaySound("Interact");
						gs.PlaySound("BreadCrunch");
					} else if(whichScreen == screen.GLOVES) {
						gs.state.equipGlove(selector);
						gs.PlaySound("Interact");
					}
				} else {
					if(whichScreen == screen.BREAD && selector < gs.state.breadInventory.Count){
						isInteractingWithItem = true;
						gs.PlaySound("Interact");
					} else if(whichScreen == screen.GLOVES && selector < gs.state.collectedGloves.Count){
						isInteractingWithItem = true;
						gs.PlaySound("Interact");
					}
				}
			} else if(Input.GetKeyDown(scrGeneralMethods.BACK_KEY)) {
				// Back first closes the prompt; only a second press leaves the menu.
				if(isInteractingWithItem) {
					isInteractingWithItem = false;
					gs.PlaySound("Menu_Back");
				} else {
					unPauseGame();
					gs.PlaySound("Menu_Back");
				}
			}
			draw();
		}
	}

	//draws menu
	private void draw() {
		nameMesh.text = "LV " + gs.state.LV + " Aidan";
		stats.text = "HP: " + gs.state.HP + "/" + gs.state.MAX_HP + "\nATK: " + gs.state.ATK + "\nMONEY: " + gs.state.money;
		// Assumes currentEquippedGlove is a valid index into collectedGloves.
		glove.text =  gs.state.collectedGloves [gs.state.currentEquippedGlove].name;

		for(int i = 0; i < gs.state.enemyLevelUps.Length; i++){
			if(gs.state.enemyLevelUps[i]){
				// Icons are only switched on here, never off.
				listOfEnemies.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		//color categories black if not on it, red if on it
		breadTab.color = Color.black;
		CDTab.color = Color.black;
		gloveTab.color = Color.black;
		if(whichScreen == screen.BREAD){
			breadTab.color = Color.red;
		} else if(whichScreen == screen.CDs) {
			CDTab.color = Color.red;
		} else if(whichScreen == screen.GLOVES){
			gloveTab.color = Color.red;
		}

		//draw items
		for(int i = 0; i < 9; i++){
			SpriteRenderer sp = spriteList.transform.GetChild(i+3).gameObject.GetComponent<SpriteRenderer>();
			if(i < items.Length) {
				sp.enabled = true;
				if(whichScreen == screen.BREAD){
					sp.sprite = scrGeneralMethods.getSpriteForItem(gs.state.breadInventory[i].name);
				} else if(whichScreen == screen.CDs) {
					sp.sprite = scrGeneralMethods.getSpriteForItem(gs.state.collectedCDs[i].name);
				} else if(whichScreen == screen.GLOVES) {
					sp.sprite = scrGeneralMethods.getSpriteForItem(gs.state.collectedGloves[i].name);
				}
			} else {
				sp.enabled = false;
			}
		}

		//draw selector
		selectorObject.transform.position = spriteList.transform.GetChild(selector+3).position;
		if(selector >= 0){
			if(selector < items.Length) {
				informationBox.text = items[selector].name + "\n" + items[selector].description;
			} else {
				informationBox.text = string.Empty;
			}
            selectorObject.transform.localScale = new Vector3(1f, 1f, 1f);
        } else {
			informationBox.text = string.Empty;
            // On a tab, the selector is stretched to 1.3 by 0.55.
            selectorObject.transform.localScale = new Vector3(1.3f, 0.55f, 1f);
        }
		
		if(isInteractingWithItem){
			pauseDialog.SetActive(true);
			pauseDialog.transform.GetChild(0).position = spriteList.transform.GetChild(selector+3).position + new Vector3(46, 0);
			string name = string.Empty;
			if(whichScreen == screen.BREAD) {
				name = "EAT";
			} else if(whichScreen == screen.GLOVES) {
				name = "EQUIP";
			}
			pauseDialog.transform.GetChild(0).GetChild(0).gameObject.GetComponent<TextMesh>().text = name;
		} else {
			pauseDialog.SetActive(false);
		}
	}

	public void unPauseGame(){
		gs.UnPauseAll();
		visibleMenu.SetActive(false);
		simpleMenu.SetActive(false);

		// Only the full menu opens a pause dialog, so only it stops one.
		if (isPaused) {
			gs.stopDialog ();
		}

		isPaused = false;
		isSimplePaused = false;
		isInteractingWithItem = false;
	}

	public void pauseGame(){
		// Pausing is refused while a dialog is running.
		if(dialogHandler.isCurrentlyInDialog()){
			return;
		}
		gs.PauseAll();
		visibleMenu.SetActive(true);
		whichScreen = screen.BREAD; //change back to bread menu when pausing
		selector = 0;
		items = gs.state.breadInventory.ToArray();
		draw();
		isPaused = true;
		// One random index picks both the opening line and the story, so pauseMenuStories needs at
		// least as many entries as pauseMenuInitLines.
		int i = UnityEngine.Random.Range(0, gs.pauseMenuInitLines.Length);
		gs.displayDialog(gs.pauseMenuInitLines[i] + gs.pauseMenuStories[i], scrDialogHandler.dialogOption.automatic);
	}

	public void simplePauseGame() {
		if(dialogHandler.isCurrentlyInDialog()){
			return;
		}
		gs.PauseAll();
		simpleMenu.SetActive(true);
		isSimplePaused = true;
	}

	public bool isTheGamePaused(){
		return isPaused || isSimplePaused; 
	}
}
