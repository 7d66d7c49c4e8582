using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class scrGameState : scrTextList {

  public const int MAX_BREAD_HELD = 9;
  public const int HP_PERCENTAGE_DIVISIONS = 10;
  public static scrGameState Instance;
    //Supposedly a Singleton.
    [HideInInspector] public GameState state;

    public static Vector2 DEFAULT_ROOM_START_LOC = new Vector2(0f,0f);

    private scrLayerManager layerManager;
    private Material pixelSnapMat;
    private grumbleAMP musicHandler;
    private scrSoundHandler soundHandler;

    public bool hasFled = false;

    public bool inBossBattle = false; 

    public bool handShouldDropChar = false;

    private bool inAIMode = false;
    public static int MAX_COMBATS_PER_ENEMY_TYPE = 5;
    
    public string levelAfterCombat = string.Empty;
    public int combatEnemyType = -1;
    public int combatEnemyID = -1;

    public Dictionary<string, List<bool>> levelToEnemiesDefeated = new Dictionary<string, List<bool>>();
    //A Dictionary that takes a name of a level and gives the current state of each individual enemy in a level.
    public List<Vector3> enemyIDToNewPositions = new List<Vector3>();
    //A list that takes an enemyID and gives the position of the enemy that it should move to after a fight.
    public List<Vector3> blockIDToNewPositions = new List<Vector3>();

    public Vector3 whereHandShouldDropChar = scrGeneralMethods.IMPOSSIBLE_VEC;

    private int currentAIZone = -1;
    public string currentAIZoneDirections = string.Empty;

    public static Dictionary<string, BreadItem> breadItems = new Dictionary<string,BreadItem>
      {{"Yesterday's Bread", new BreadItem("Yesterday's Bread",
      "Heals 5 HP", 5, 1f, 1f, 10)},
      {"Plain Old Bread", new BreadItem("Plain Old Bread",
      "Heals 10 HP", 10, 1f, 1f, 20)},
      {"White Bread", new BreadItem("White Bread",
      "Heals 25 HP", 25, 1f, 1f, 40)},
      {"Wheat Bread", new BreadItem("Wheat Bread",
      "Heals 15 HP and DEF boost", 15, 1f, 2f, 60)},
      {"Gus's Bread", new BreadItem("Gus's Bread",
      "Heals 50 HP", 50, 1f, 1f, 80)},
      {"Hearty Bread", new BreadItem("Hearty Bread",
      "Heals 75 HP", 75, 1f, 1f, 100)},
      {"Spicy Bread", new BreadItem("Spicy Bread",
      "Heals 25 HP and ATK boost", 25, 2f, 1f, 100)},
      {"Princess Bread", new BreadItem("Princess Bread",
      "Heals 100 HP", 100, 1f, 1f, 120)},
      {"Ryker's Bread", new BreadItem("Ryker's Bread",
      "Heals 100 HP and ATK and DEF boost", 100, 2f, 2f, 120)}};

    public static Dictionary<string, Glove> gloveItems = new Dictionary<string,Glove>
      {{"Bare Hands", new Glove("Bare Hands", string.Empty, string.Empty)},
      {"Claws of Justice", new Glove("Claws of Justice",
      "2.5% crit chance\nper attack", "&GAME:These 'Bear Hands' give you "
      + "a 2.5% crit chance per attack.&GAME:Well, technically they aren't "
      + "bear hands.\nI would say they're more like wolf claws...")},
      {"Silk Spinners", new Glove("Silk Spinners", "2.5% stun chance\nper attack",
      "&GAME:With great gloves comes a great 2.5% stun chance per attack."
      + "&GAME:Like, the silk just shoots out, and you, like, stun them!"
      + "&GAME:...&GAME:No! I was NOT watching superhero movies when\nI "
      + "created these gloves...")}};

    public static Dictionary<string, CD> cdItems = new Dictionary<string,CD>
      {{"Red Hot Beets", new CD("Red Hot Beets", "A Stayle the Rapper\n"
      + "CD. You should have\nWendell see this.")}};


    protected override void Awake() {
        base.Awake();
        //Only one of these can exist at a time.

        if (Instance != null) {
            // A second copy destroys itself and returns before any setup, so the first instance
            // keeps its state and the rest of Awake runs only once.
            Destroy(this.gameObject);
            return;
        }
        else {
            Instance = this;
        }

        // Keeps this object alive across scene loads, so state and the enemy records persist.
        DontDestroyOnLoad(this);
        //You want the game state to exist across levels, don't you?

        //Make all the variables in our GameState.
        ResetState();

        //Get our LayerManager
        layerManager = gameObject.GetComponent<scrLayerManager>();

        //Find the Music Handler, if there is one.
        musicHandler = FindObjectOfType<grumbleAMP>();
        // Builds the sound handler from a prefab. PlaySound depends on it.
        soundHandler = ((GameObject)Instantiate(Resources.Load(
                    "preSoundHandler"))).GetComponent<scrSoundHandler>();

        Application.targetFrameRate = 60;

        //Just call the rest of the methods we don't want to do twice.
        OnLevelWasLoaded();
    }

    //This method gets called every time we load a level.
    //The name of this method is pretty self-explanatory, yo.
    void OnLevelWasLoaded() {
      //Get our player, if we have one in this level.
      scrPlayerMovement player = FindObjectOfType<scrPlayerMovement>();

      //If we have a player and a save file...
      if (state!=null && state.roomStartLoc != DEFAULT_ROOM_START_LOC && player) {

        //Save the gameobject of the player to a variable.
        GameObject playerObj = player.gameObject;

        //Set the player's position as specified by the data in state.
        if (handShouldDropChar) {
          scrSavePointTeleport spawned = FindObjectOfType
            <scrSavePointTeleport>();

          // IMPOSSIBLE_VEC means no drop point was given. The point then falls back to 16 units
          // below the save point's drop position.
          if (whereHandShouldDropChar.Equals(scrGeneralMethods.IMPOSSIBLE_VEC)) {
            whereHandShouldDropChar = spawned.getPositionToDropCharacter()
              + new Vector3(0,-16f,0);
          }

          // The player and camera are frozen before the hand is built. resetHandVars undoes this.
          initHandVars();

          scrNarratorHand hnd = ((GameObject)
              Instantiate(Resources.Load("preNarratorGlove")))
              .GetComponent<scrNarratorHand>();
          hnd.addDefaultStartAndEnd = false;
          hnd.addElement(hnd.getDefaultStartPosition(), playerObj, false);
          // The player starts 16 units above the hand's start point and is carried to the drop
          // point. The hand then leaves empty for its end point.
          playerObj.transform.position = hnd.getDefaultStartPosition()
            + new Vector3(0,16f,0);
          hnd.addElement(whereHandShouldDropChar, playerObj, true);
          hnd.addElement(hnd.getDefaultEndPosition(), null, true);
          hnd.activateHand();

          if (spawned) {
            spawned.setNarratorHand(hnd);
          }
        }
        else {
          playerObj.transform.position = state.roomStartLoc;
        }

        if (layerManager) {
          layerManager.SetUp();
          layerManager.setPlayerLayer(state.layer);
        }

        player.setLastDirection(state.startDirection);

      }

      //Set all the sprite renderers to use the pixel-snap shader.
      SetAllSpriteMaterials();

      //If we're in town, or in our house (that we might get later on),
      //all of the enemies should appear, since we likely just beat them.
      if (SceneManager.GetActiveScene().name.Equals("Town") ||
          SceneManager.GetActiveScene().name.Equals("House")) {
        ResetEnemiesDefeated();
      }

      //Make sure each enemy that is supposed to be defeated isn't displayed in this room.
      if (!levelToEnemiesDefeated.ContainsKey(SceneManager.GetActiveScene().name)) {
        // On the first visit to a scene, every enemy starts undefeated, one entry per enemy found.
        List<bool> enemiesDefeated = new List<bool>();
        scrEnterCombat[] toCheck = FindObjectsOfType<scrEnterCombat>();
        foreach (scrEnterCombat enemy in toCheck) {
          enemiesDefeated.Add(false);
        }
        this.levelToEnemiesDefeated[SceneManager.GetActiveScene().name] = enemiesDefeated;
      }
      else {
        List<bool> enemiesDefeated = levelToEnemiesDefeated[SceneManager.GetActiveScene().name];
        scrEnterCombat[] toCheck = FindObjectsOfType<scrEnterCombat>();
        foreach (scrEnterCombat enemy in toCheck) {
          // enemyID is used as an index into a list whose length was set by the number of enemies
          // found when this scene was first visited.
          if (enemiesDefeated[enemy.enemyID]) {
            enemy.gameObject.SetActive(false);
          }
        }
      }

      UpdateMusic();

    }

    //Called immediately after Awake
    void Start() {
      UpdateMusic();
    }

    private void ResetEnemiesDefeated() {

      // Only the list contents change here, never the keys, so iterating Keys is unaffected.
      foreach (string level in levelToEnemiesDefeated.Keys) {
        for (int i = 0; i < levelToEnemiesDefeated[level].Count; i++) {
          levelToEnemiesDefeated[level][i] = false;
        }
      }
      
    }

    public bool isInBossBattle() {
      return this.inBossBattle;
    }

    public void initHandVars() {

      scrPlayerMovement playerMov = FindObjectOfType<scrPlayerMovement>();
      playerMov.setInCutscene(true);
      playerMov.setWalking(false);
      playerMov.setAllColliders(false);
      scrCameraMovement cam = FindObjectOfType<scrCameraMovement>();
      cam.setCamTargetPlayer(false);
      // Moves the camera to the drop point while keeping the camera's own z.
      if (this.whereHandShouldDropChar != scrGeneralMethods.IMPOSSIBLE_VEC)
        cam.transform.position = this.whereHandShouldDropChar
          + new Vector3(0,0,cam.transform.position.z);

    }

    public void resetHandVars() {

      this.handShouldDropChar = false;
      this.whereHandShouldDropChar = scrGeneralMethods.IMPOSSIBLE_VEC;
      scrPlayerMovement playerMov = FindObjectOfType<scrPlayerMovement>();
      playerMov.setInCutscene(false);
      playerMov.setWalking(false);
      // Colliders come back on and the camera follows the player again, reversing initHandVars.
      playerMov.setAllColliders(true);
      scrCameraMovement cam = FindObjectOfType<scrCameraMovement>();
      cam.setCamTargetPlayer(true);

    }

    private void SetAllSpriteMaterials() {
      //Get our pixel-snapping shader! (The one you like).
      pixelSnapMat = (Material) Resources.Load("Materials/matSnapToPixel");

      // Only renderers that exist when the scene loads get the pixel-snap material. Renderers
      // spawned later keep their own material.
      SpriteRenderer[] spriteRenderers = FindObjectsOfType<SpriteRenderer>();
      //Set all the sprite renderers to use our pixel-snapping shader
      foreach (SpriteRenderer renderer in spriteRenderers) {
        renderer.material = pixelSnapMat;
      }

    }

    public void ResetState() {
        state = new GameState();
        // The state holds the dialog's own progress array, so what is set in either reaches both.
        state.NPCDialogPoints = NPCDialogPoints;
        // A new game starts with one Yesterday's Bread and Bare Hands.
        state.breadInventory.Add(breadItems["Yesterday's Bread"]);
        state.collectedGloves.Add(gloveItems["Bare Hands"]);
        
        //There are 5 different types of enemies in the game, so let's start every single GameState
        //with 5 EnemyTypeStrategies.
        for (int i = 0; i < 5; i++) {
          state.enemyTypeStrategies.Add(new EnemyTypeStrategy());
        }
    }

    public void PauseAll() {
      scrPauseable[] pauseables = FindObjectsOfType<scrPauseable>();

      foreach (scrPauseable p in pauseables) {
        p.Pause();
      }
    }

    public void UnPauseAll() {
      scrPauseable[] pauseables = FindObjectsOfType<scrPauseable>();

      foreach (scrPauseable p in pauseables) {
        p.UnPause();
      }
    }

    public void displayDialog(int NPCnum) {
      displayDialog(NPCnum, scrDialogHandler.dialogOption.pause);
    }

    public override void displayDialog(int NPCnum,
        scrDialogHandler.dialogOption option) {
      base.displayDialog(NPCnum, option);

      // Copies the dialog progress into state after each dialog, so Save picks it up.
      state.NPCDialogPoints = NPCDialogPoints;
    }

    //Here, we need to save the positions of each enemy.  When we return
    //to an overworld zone after a fight, those enemies that we fought
    //must move to the positions where we fought them (or near it).
    public void setEnemyPositionsBeforeCombat() {
      scrEnterCombat[] currentEnemies = FindObjectsOfType<scrEnterCombat>();
      enemyIDToNewPositions = new List<Vector3>();
      int maxID = 0;
      foreach (scrEnterCombat enemy in currentEnemies) {
        if (enemy.enemyID > maxID) {
          maxID = enemy.enemyID;
        }
      }
      
      // The list is sized by the largest ID, not by the number of enemies. Slots for IDs not
      // present in the scene hold -9999 placeholders.
      for (int i = 0; i < maxID+1; i++) {
        enemyIDToNewPositions.Add(new Vector3(-9999,-9999));
      }

      foreach (scrEnterCombat enemy in currentEnemies) {
        enemyIDToNewPositions[enemy.enemyID] = enemy.transform.position;
      }

    }

    public void setBlockPositionsBeforeCombat() {
      scrMovableBlock[] currentBlocks = FindObjectsOfType<scrMovableBlock>();
      blockIDToNewPositions = new List<Vector3>();
      int maxID = 0;
      foreach (scrMovableBlock block in currentBlocks) {
        if (block.blockID > maxID) {
          maxID = block.blockID;
        }
      }

      // Uses the same sizing rule as for enemies: one slot per ID up to the largest, with -9999
      // for missing IDs.
      for (int i = 0; i < maxID+1; i++) {
        blockIDToNewPositions.Add(new Vector3(-9999,-9999));
      }

      foreach (scrMovableBlock block in currentBlocks) {
        if (block.blockID != -1) {
          blockIDToNewPositions[block.blockID] = block.transform.position;
        }
      }
    }

    public void AttemptFadeOutMusic() {
      if (musicHandler == null) {
        return;
      }

      // Music stops only when the level's song differs from the one playing, so a shared song
      // continues without a break.
      int songNumber = getMusicNum(state.levelPlayed);
      if (songNumber != musicHandler.getCurrentSongNumber()) {
        musicHandler.StopAll(1);
      }

    }

    public void UpdateMusic() {

      if (musicHandler == null) {
        return;
      }
      
      int songNumber = getMusicNum(SceneManager.GetActiveScene().name);

      // Starts a song if nothing is playing, crossfades when the scene's song differs, and
      // otherwise only adjusts the layer.
      if (!musicHandler.isPlaying()) {
        musicHandler.PlaySong(songNumber, getMusicLayer(), 1);
      }
      else if (songNumber != musicHandler.getCurrentSongNumber()) {
        musicHandler.CrossFadeToNewSong(songNumber, getMusicLayer(), Mathf.Infinity);
      }
      else {
        UpdateMusicLayer();
      }

    }

    public int getMusicNum() {
      return getMusicNum(SceneManager.GetActiveScene().name);
    }

    public int getMusicNum(string sceneName) {
      // Any scene whose name contains "area" shares song 2. Combat uses 0, the start and credits
      // scenes use 3, and everything else uses 1.
      if (sceneName.Contains("area")) { //Can do this to denote a region for a particular song.
        return 2;
      }
      else if (sceneName.Equals("CombatScene")) {
        return 0;
      }
      else if (sceneName.Equals("StartScene") || sceneName.Equals("Credits")) {
        return 3;
      }
      else {
        return 1;
      }

    }

    public void UpdateMusicLayer() {

      if (musicHandler == null) {
        return;
      }

      int layerNumber = getMusicLayer();

      if (layerNumber != musicHandler.getCurrentLayerNumber()) {
        musicHandler.CrossFadeToNewLayer(layerNumber);
      }

    }

    private int getMusicLayer() {
      // A boss battle takes priority over AI mode when choosing the layer. Normal play uses layer
      // 1.
      if (isInBossBattle()) {
        return 2;
      }
      else if (isInAIMode()) {
        return 0;
      }
      return 1;
    }

    public void PlaySound(string soundName) {

      soundHandler.PlaySound(soundName);

    }

    public bool isInAIMode() {
      return this.inAIMode;
    }

    public void setInAIMode(bool ai) {
      this.inAIMode = ai;

      // The music layer is updated before the sound plays, so the layer matches the mode right
      // away.
      UpdateMusicLayer();

      if (ai) {
        PlaySound("AIModeOn");
      }
      else {
        PlaySound("AIModeOff");
      }

    }

    public bool isInAIZone() {
      return (currentAIZone != -1);
    }

    public int getAIZone() {
      return this.currentAIZone;
    }

    public void setInAIZone(int AIZone) {
      // Negative zone numbers are ignored, and the current zone stays as it was.
      if (AIZone > -1) {
        currentAIZone = AIZone;
        // The zone's directions are copied at entry time. Knowledge learned afterward is not
        // reflected in currentAIZoneDirections.
        currentAIZoneDirections = state.puzzleAIKnowledge[AIZone];
      }
    }

    public void leaveAIZone() {
      currentAIZone = -1;
      currentAIZoneDirections = string.Empty;
    }

    public void winAIZone() {
      // Expects a current zone. After leaveAIZone it is -1.
      state.puzzleAICleared[currentAIZone] = true;
      leaveAIZone();
    }

    public string getAIZoneDirections() {
      return this.currentAIZoneDirections;
    }

    public void sendAIPuzzleMessage(int numPuzzle, string whatToDo) {

      // Messages containing "?" are dropped, so they are never added to puzzle knowledge and never
      // shown.
      if (whatToDo.Contains(scrGeneralMethods.UNKNOWN)) {
        return;
      }

      // Knowledge accumulates by appending strings. resetAIKnowledge clears it.
      state.puzzleAIKnowledge[numPuzzle] += whatToDo;

      GameObject messenger = ((GameObject) Instantiate(Resources.Load(
            "preLearnBubble")
          ,new Vector3(0,0,-100),
          Quaternion.identity));
      scrLearnBubble learn = messenger.GetComponent<scrLearnBubble>();
      learn.setType(whatToDo);

    }

    public void resetAIKnowledge(int puzzle) {
      state.puzzleAIKnowledge[puzzle] = string.Empty;
    }

    public bool Save() {

      //Make sure that when we save, we get the current things that we have discussed with NPCs.
      state.NPCDialogPoints = NPCDialogPoints;

      XmlSerializer s = new XmlSerializer(typeof(GameState));
      try {

        // FileMode.Create overwrites any earlier save. The using block closes the file even when
        // serializing throws.
        using (FileStream f = new System.IO.FileStream(System.IO.Path.Combine(
              Application.persistentDataPath, "theSecondMindSave.xml"),
            FileMode.Create)) {
          s.Serialize(f, state);
        }

      } catch (Exception e) {
        Debug.Log("Oops! Couldn't save! You... should "
            + "probably do something about that.");
        Debug.Log(e.Message);
        return false;
      }

      Debug.Log("Saved at" + Application.persistentDataPath);
      return true;
    }

    public bool Load() {

      try {

        XmlSerializer s = new XmlSerializer(typeof(GameState));

        // The using blocks close the reader and the file even when deserializing throws.
        using (System.IO.FileStream f = new System.IO.FileStream( //Uh oh, it's "f!"
            System.IO.Path.Combine(Application.persistentDataPath,
              "theSecondMindSave.xml"), FileMode.Open))
        // Prohibits DTDs and sets no resolver, so the reader refuses DTD content and does not
        // fetch external entities.
        using (XmlReader reader = XmlReader.Create(f, new XmlReaderSettings {
            DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
          state = s.Deserialize(reader) as GameState;
        }

        // Dialog progress is restored from the loaded state back into the text list.
        NPCDialogPoints = state.NPCDialogPoints;
        //Copy the NPCDialogPoints back.

      } catch {
        // Any failure during reading or parsing reports false instead of throwing.
        return false;
        //"Your file is corrupt or unreachable or..." blah, blah, blah!
      }

      return true;
    }

    public void acceptItemFromChest(int saveIndex, string itemName) {
      acceptItemFromChest(saveIndex, itemName, true);
    }

    public void acceptItemFromChest(int saveIndex, string itemName, bool dialog) {
      List<string> names = new List<string>();
      names.Add(itemName);
      acceptItemsFromChest(saveIndex, names, dialog);
    
    }

    public void acceptItemsFromChest(int saveIndex,
        List<string> itemNames, bool dialog) {
      
      // -1 marks items that did not come from a saved chest. acceptItems passes it for that
      // reason.
      if (saveIndex != -1) {
        state.openedChests[saveIndex] = true;
      }

      int countItems = 0;
      string baseString = "GAME:You found ";
      string snarkString = string.Empty;
      int totalMoney = 0;
      // Entries that parse as whole numbers count as coins and are taken out of the caller's list.
      // Other entries throw and stay in the list as item names.
      for (int i = 0; i < itemNames.Count; i++) {
        try {
          //They might contain money.
          totalMoney += Int32.Parse(itemNames[i]);
          itemNames.RemoveAt(i);
          // Steps back after RemoveAt, so the element that shifted into slot i is checked too.
          i--;
        }
        catch {

        }
      }
      if (totalMoney > 0) {
        baseString += totalMoney + " coins";
        state.money += totalMoney;
        countItems++;
        // The coin snark is used only when nothing but money was found.
        if (itemNames.Count == 0) {
          //Give a snark if that's the only string.
          snarkString = "! " + moneyGetSnark[UnityEngine.Random.Range(
                0,moneyGetSnark.Length)];
        }
      }
      for (int i = 0; i < itemNames.Count; i++) {
        string itemName = itemNames[i];
        // Adds a separator before every entry after the first. A line break goes in before the
        // third entry, and "and " goes before the last entry.
        if (countItems > 0) {
          baseString += ", ";
          if (countItems == 2) {
            baseString += "\n"; //Let's not get too crazy, now.
          }
          if (i == itemNames.Count-1) {
            baseString += "and ";
          }
        }
        try { //Do we have a Bread here?
          BreadItem breadFound = breadItems[itemName];
          baseString += "a loaf of " + itemName;
          countItems++;
          // When nine loaves are already held, the loaf is still named in the text but is not
          // added to the inventory.
          if (state.breadInventory.Count < MAX_BREAD_HELD) {
            state.breadInventory.Add(breadFound);
            // Snarks for a single item apply only when it is the lone find with no coins.
            // Otherwise baseString alone describes the haul.
            if (itemNames.Count == 1 && totalMoney == 0) {
              snarkString = "! " + breadGetSnark[UnityEngine.Random.Range(
                  0,breadGetSnark.Length)];
            }
          }
          else {
            if (itemNames.Count == 1 && totalMoney == 0) {
              snarkString = ", but your inventory is full.\n" +
                "Yeah... It's going on the ground.";
            }
          }
        }
        catch {}
        try { //Do we have a CD here?
          CD CDFound = cdItems[itemName];
          countItems++;
          state.collectedCDs.Add(CDFound);
          // A lone CD is described entirely in snarkString, so nothing about it is appended to
          // baseString.
          if (itemNames.Count == 1 && totalMoney == 0) {
            snarkString = "a Stayle the Rapper CD.\n" + "It's titled '" +
              itemName + "'. " + CDGetSnark[UnityEngine.Random.Range(
                0, CDGetSnark.Length)];
          }
          else {
            baseString += "a CD titled '" + itemName + "'";
          }
        }
        catch {}
        try { //Do we find a glove?
          Glove glovefound = gloveItems[itemName];
          countItems++;
          state.collectedGloves.Add(glovefound);
          baseString += "the " + itemName;
          // A glove's own dialog replaces any snark set earlier in this call.
          snarkString = glovefound.getDialog;
        }
        catch {}
        // Ends the list with "!" unless it holds one item and no coins. In that case the snark
        // supplies the ending.
        if (i == itemNames.Count-1) {
          if (i != 0 || (i == 0 && totalMoney != 0)) {
            baseString += "!";
          }
        }
      }

      scrDialogHandler.dialogOption option =
        scrDialogHandler.dialogOption.pause;
      // In AI mode the dialog advances on its own instead of pausing.
      if (inAIMode) {
        option = scrDialogHandler.dialogOption.automatic;
      }
      if (dialog) {
        displayDialog(baseString + snarkString, option);
     }

    }

    public void acceptItems(List<string> itemNames) {


      acceptItemsFromChest(-1, itemNames, true);

    }

    [Serializable]
    public class GameState {

      //This class is used for our saveable game data!
      //You can save this by calling the scrGameState.Save method.

      //Here's the first bunch of things that will be in a local save file that we can come back to.

      public int layer; //Used for collision layers (objects can appear to be on different layers, but really aren't.)
      public string levelPlayed = string.Empty; //Our most recent level played, by name.
      public Vector2 roomStartLoc = scrGameState.DEFAULT_ROOM_START_LOC; //Where are we (that is, what spot)?

      public int startDirection = 180; //Which direction do we start facing?

      public bool[] openedChests; //An array of booleans denoting if each particular chest of the game has been opened.
      //For reference, spot 0 is a chest in Darkenedge Den.  Spot 1 is a chest in Area (0,16),
      //which can be accessed in White Mountain.  The lower the numbers, the more people WON'T see them (Hopefully).

      public List<scrGameState.CD> collectedCDs; //A list of the CDs the player has collected.

    public List<scrGameState.Glove> collectedGloves;
    //A list of the gloves the player has collected.

      public int currentEquippedGlove; //Says what index we're on for our current glove

      public int LV = 1; //Our "Level," for an attempt at an RPG feel.
      public int EXP = 0; //Our current "Experience Points," for an attempt at an RPG feel.
      public int EXP_REQ = 5; //Our required "Experience Points"need it for next level up.

      public int HP = 25; //Our current hit points. For now, they'll go 25/25, 30/30, 35/35, etc. You know, Pokemon style.
      public int MAX_HP = 25; //Our maximum hit points.
      public int ATK = 1; //A number between 1 and 100.
      public int ATK_TURNS = 4; //Another number between 1 and 100 (well, not really). This will get the math done for us.

      public string[] puzzleAIKnowledge; //Kind of self-explanatory, right? The knowledge for each AI puzzle.
      public bool[] puzzleAICleared; //Let's us know if we've gotten through our AI stuff.
      //40 is the maximum amount of puzzles for our AI.
      public int[] NPCDialogPoints; //Save our NPC dialog locations. NPCs that don't say anything have -1.
      //We're allowed 35 NPCs in total, I think.

      public List<scrGameState.EnemyTypeStrategy> enemyTypeStrategies; //Holds information about how our player faces
                                                                       //each enemy type.

      public bool[] enemyLevelUps; //These bits store which enemies you've beat in a way that indicates you're getting your
                                   //levels.

      public ItemUsageHolder itemsUsedInCombat; //How many of each item do we use up when we're in combat?
      public ItemUsageHolder itemsUsedOutOfCombat; //How many of each item do we use up when we're out of combat?

      public int money; //We probably want to buy food or anything. What the hell, right?
      public List<scrGameState.BreadItem> breadInventory; //Our list of breads.
      //We can have 9 foods in the list, at most.

      public bool diedOnce = false; //If we've died, you can be sure it was a pretty bitter death. You must fix this!

      public bool[] savePointsVisited; //If we've visited each save point, count 'em up we know the order.

      //Data for cutscenes
      public int lastCutsceneFinished = -1;


      //============================================================

    public GameState() {
        // There are 40 slots each for puzzle knowledge, cleared flags and chests. The indices used
        // by callers must stay below 40.
        puzzleAIKnowledge = new string[40];
        for (int i = 0; i < 40; i++) {
          puzzleAIKnowledge[i] = string.Empty;
        }
        puzzleAICleared = new bool[40];
        for (int i = 0; i < 40; i++) {
          puzzleAICleared[i] = false;
        }
        openedChests = new bool[40];
        for (int i = 0; i < 40; i++) {
          openedChests[i] = false;
        }
        collectedCDs = new List<CD>();
        collectedGloves = new List<Glove>();
        enemyTypeStrategies = new List<EnemyTypeStrategy>();

        // Sized to 5, matching the five strategies Awake adds and the five enemy types. enemyType
        // must fall in 0 to 4.
        enemyLevelUps = new bool[5];
        for (int i = 0; i < 5; i++) {
          enemyLevelUps[i] = false;
        }

        itemsUsedInCombat = new ItemUsageHolder();
        itemsUsedInCombat.setUp();

        itemsUsedOutOfCombat = new ItemUsageHolder();
        itemsUsedOutOfCombat.setUp();
        
        breadInventory = new List<BreadItem>();
        savePointsVisited = new bool[5];
        for (int i = 0; i < 5; i++) {
          savePointsVisited[i] = false;
        }
        // The first two save points count as visited from the start.
        savePointsVisited[0] = true;
        savePointsVisited[1] = true;
        NPCDialogPoints = new int[35];
        foreach (int i in NPCDialogPoints) {
          NPCDialogPoints[i] = 0;
        }
    }

    public void eatBreadFromInventory(int where) {
        scrGameState.BreadItem bread = breadInventory[where];
        breadInventory.RemoveAt(where);
        eatBreadOffGround(bread);
    }

    public void eatBreadOffGround(scrGameState.BreadItem bread) {
      // Healing never pushes HP above MAX_HP.
      HP = Mathf.Min(HP + bread.health, MAX_HP);

      scrCombatHandler cHandle = FindObjectOfType<scrCombatHandler>();
      if (cHandle != null) {
        // The bread's multipliers apply only when a combat handler exists in the scene.
        cHandle.setPlayerCombatMults(bread.ATKmult, bread.DEFmult);
      }
      scrGameState gameState = FindObjectOfType<scrGameState>();

      //Play a dialog box, if we're in AI mode!
      if (gameState.isInAIMode()) {
        gameState.randomDisplayDialog(gameState.breadEatSnark, bread.name + ".",
            scrDialogHandler.dialogOption.automatic);
      }

    }

    public void equipGlove(int where) {
      currentEquippedGlove = where;
    }

    public void addEnemyEncounter(EnemyEncounter e) {
      enemyTypeStrategies[e.getEnemyType()].addEnemyEncounter(e);
    }

    public EnemyTypeStrategy getEnemyTypeStrategy(int enemyType) {
      return enemyTypeStrategies[enemyType];
    }

    public void addItemUsage(int targetHP, BreadItem item, bool inCombat) {
      if (inCombat) {
        itemsUsedInCombat.addItemUsage(targetHP, MAX_HP, item);
      }
      else {
        itemsUsedOutOfCombat.addItemUsage(targetHP, MAX_HP, item);
      }
    }

    public int hasBreadItem(BreadItem bread, List<int> slotsTaken = null) {
      for (int i = 0; i < breadInventory.Count; i++) {
        if (breadInventory[i].Equals(bread) && (slotsTaken == null || !slotsTaken.Contains(i))) {
          return i;
        }
      }
      return -1;
    }

    public void addEXP(int exp) {

      EXP += exp;
      // Only one level can be gained per call. For example, EXP 4 plus 7 gives 11. That is at
      // least 5, so EXP becomes 6, LV goes up once and EXP_REQ becomes 10. The 6 left over is kept
      // for the next threshold.
      if (EXP >= EXP_REQ) {
        EXP -= EXP_REQ;
        growLevel();
        // Each level needs 5 more than the last: 5, 10, 15 and so on.
        EXP_REQ += 5;
      }
    }

    private void growLevel() {

      LV++;
      // Each level adds 5 HP and 5 max HP, plus 1 ATK.
      HP += 5;
      MAX_HP += 5;
      ATK++;

    }

    public void attemptLevelUp(int enemyType) {
      //Called whenever we win against an enemy.
      //We'll only gain a level if we've never gained one from this enemy type before,
      //and we wouldn't run away from it anymore.
      //Also, if we're fighting a boss, we just get the level.


      if (!enemyLevelUps[enemyType]) {
        EnemyTypeStrategy strategy = enemyTypeStrategies[enemyType];
        if (scrTextList.isBossEnemy(enemyType) ||
            !strategy.willRunAwayFrom()) {
          enemyLevelUps[enemyType] = true;
          growLevel();
        }
      }
    }
  }

  [Serializable]
  public class ItemUsageHolder {
    /*This class is used to hold the data about which IntervalItemUsage instances are contained
     *in a particular run.  We also call the methods in them from this class.
     */
    public HPIntervalItemUsages[] HPintervals;
    //Holds numbers pertaining to how many times each item was used at a 
    //certain percentage of HP.

    public ItemUsageHolder() {

    }

    public void addItemUsage(int HP, int MAX_HP, BreadItem item) {

      // The attack and defense boost breads are not counted in HP-based usage statistics.
      if (item.Equals(breadItems["Wheat Bread"]) ||
          item.Equals(breadItems["Spicy Bread"])) {
        return;
      }

      // Maps HP to one of ten buckets, 0 to 9. For example, 12 of 25 HP gives 120 / 25 = 4. Full
      // health gives 10, which the clamp turns into 9, so the array is never read past its end.
      int HPIndex = Mathf.Min(HP * HP_PERCENTAGE_DIVISIONS / MAX_HP, HP_PERCENTAGE_DIVISIONS-1);
      HPintervals[HPIndex].addItemUsage(item);

    }

    public int getTotalItemUsages() {
      int usages = 0;

      for (int i = 0; i < HPintervals.Length; i++) {
        usages += HPintervals[i].getNumUsages();
      }

      return usages;

    }

    public HPIntervalItemUsages getItemUsagesForHP(int HP, int MAX_HP) {
      
      // Uses the same bucket rule as addItemUsage, so reads and writes land in the same interval.
      // For example, 25 of 25 HP gives bucket 9.
      int HPIndex = Mathf.Min(HP * HP_PERCENTAGE_DIVISIONS / MAX_HP, HP_PERCENTAGE_DIVISIONS-1);

      return HPintervals[HPIndex];

    }

    public HPIntervalItemUsages[] getHPIntervals() {
      return this.HPintervals;
    }

    public void setUp() {

      HPintervals = new HPIntervalItemUsages[HP_PERCENTAGE_DIVISIONS];

      for (int i = 0; i < HP_PERCENTAGE_DIVISIONS; i++) {
        HPintervals[i] = new HPIntervalItemUsages();
      }
    }
  }

  [Serializable]
  public class HPIntervalItemUsages {

    /*This class is used to hold the data about how many times each
     * food item was used at 10% of your HP, 20% of your HP, 30% of 
     * your HP, etc.
     */

    public List<BreadUsageCounter> breadCounters;

    public HPIntervalItemUsages() {
      breadCounters = new List<BreadUsageCounter>();
    }

    public int getNumUsages() {

      int uses = 0;

      foreach (BreadUsageCounter b in breadCounters) {
        uses += b.getTimesUsed();
      }

      return uses;

    }

    public List<BreadUsageCounter> getBreadUsageCounters() {
      return this.breadCounters;
    }

    public void addItemUsage(BreadItem item) {
      BreadUsageCounter add = new BreadUsageCounter(item);

      // Removes the counter, bumped by one, if the item is already tracked. Otherwise a new
      // counter starts at 1.
      for (int i = 0; i < breadCounters.Count; i++) {
        if (breadCounters[i].getItem().Equals(item)) {
          breadCounters[i].addUsage();
          add = breadCounters[i];
          breadCounters.RemoveAt(i);
          break;
        }
      }

      //Determine where we should put it back
      //in the list (insertion sort).

      int place = breadCounters.Count;

      // Reinserts the counter to keep the list in descending order of use. On a tie it goes before
      // the equal counters.
      for (int i = 0; i < breadCounters.Count; i++) {
        if (add.getTimesUsed() >= breadCounters[i].getTimesUsed()) {
          place = i;
          break;
        }
      }

      breadCounters.Insert(place, add);
    }
  }

  [Serializable]
  public class BreadUsageCounter {
    //We're going to have several of these.
    public BreadItem itemUsed;
    /// <summary>
    /// Starts at 1 because a counter is created for a usage that has just happened.
    /// </summary>
    public int numTimesUsed = 1;

    public BreadUsageCounter() {
    
    }

    public BreadUsageCounter(BreadItem item) {
      this.itemUsed = item;
    }

    public void addUsage() {
      numTimesUsed++;
    }

    public BreadItem getItem() {
      return this.itemUsed;
    }

    public int getTimesUsed() {
      return numTimesUsed;
    }
  }

  [Serializable]
  public class EnemyTypeStrategy {
    public List<EnemyEncounter> enemyEncounters;

    public EnemyTypeStrategy() {
      enemyEncounters = new List<EnemyEncounter>();
    }

    public void addEnemyEncounter(EnemyEncounter e) {
      // Drops the oldest encounter first, so only the latest five combats of each type shape the
      // strategy.
      if (enemyEncounters.Count >= MAX_COMBATS_PER_ENEMY_TYPE) {
        enemyEncounters.RemoveAt(0);
      }
      enemyEncounters.Add(e);
    }

    public List<EnemyEncounter> getEnemyEncounters() {
      return enemyEncounters;
    }

    public bool willRunAwayFrom() {
      // With five kept combats this compares against 2.5. It is true for 0, 1 or 2 recorded
      // encounters and false from 3 on.
      return enemyEncounters.Count < MAX_COMBATS_PER_ENEMY_TYPE/2f;
    }
  }

  [Serializable]
  public class EnemyEncounter {
    /* This class is used for holding data on an individual time when
     * you fought an enemy.  Such data is used to inform the choices
     * about how enemies should react to the player's plan.
     */

    public int enemyType = -1;
    public List<int> whichPositions = new List<int>();
    public bool usedAttackBread;
    public bool usedDefenseBread;

    public EnemyEncounter() {
      
    }

    /// <summary>
    /// Starts with an empty list of positions, to be filled by addAction.
    /// </summary>
    public EnemyEncounter(int type) : this(type, new List<int>()) {

    }

    public EnemyEncounter(int type, List<int> positions) {
      enemyType = type;
      whichPositions = positions;
    }

    public void addAction(int whichPosition) {
      whichPositions.Add(whichPosition);
    }

    public int getEnemyType() {
      return enemyType;
    }

    public List<int> getPositions() {
      return whichPositions;
    }

    public bool getUsedAttackBread() {
      return usedAttackBread;
    }

    public bool getUsedDefenseBread() {
      return usedDefenseBread;
    }

    public void usedBread(BreadItem bread) {
      // Wheat marks a defense bread and Spicy an attack bread. Other breads change neither flag.
      if (bread.Equals(breadItems["Wheat Bread"])) {
        usedDefenseBread = true;
      }
      else if (bread.Equals(breadItems["Spicy Bread"])) {
        usedAttackBread = true;
      }
    }

  }

  [Serializable]
  public class Item { //Used to record items.

    public string name = string.Empty;
    public string description = string.Empty;

    public Item() {

    }

    // A loaded item is a new object, so an item equals any other of its type and name.
    public override bool Equals(object other) {
      return other != null && other.GetType() == GetType() && ((Item)other).name == name;
    }

    public override int GetHashCode() {
      return name.GetHashCode();
    }
  }

  [Serializable]
  public class BreadItem : Item {
    public int health;
    public int cost; //Not that you can do anything with this just yet, it's the cost of the bread.
    public float ATKmult = 1f;
    public float DEFmult = 1f;

    public BreadItem() {
      
    }

    public BreadItem(string n, string d, int h, float atk, float def, int c) {
      name = n;
      description = d;
      health = h;
      ATKmult = atk;
      DEFmult = def;
      cost = c;
    }
  }

  [Serializable]
  public class Glove : Item {

    /*Each glove passes attacks on enemies and attacks on the player
     * through its own methods.
     */

    public string getDialog = string.Empty;

    public Glove() {
    
    }

    public Glove(string n, string d, string getDialog) {
      this.name = n;
      this.description = d;
      this.getDialog = getDialog;
    }

    /// <summary>
    /// Passes the attack straight through to the enemy, unchanged.
    /// </summary>
    public void attackEnemy(scrEnemy enemy,int whichPosition, int damage) {
      enemy.getAttacked(whichPosition, damage);
    }

    public void getAttacked(scrPlayerCombat player, int whichPosition,
        int damage) {
      player.getAttacked(whichPosition, damage);
    }

  }

  [Serializable]
  public class CD : Item {

    public bool seen = false;

    public CD() {
    
    }

    public CD(string n, string d) {
      name = n;
      description = d;
    }
    
    public bool hasBeenSeen() {
      return seen;
    }
    public void setSeen(bool s) {
      seen = s;
    }
  }
}
