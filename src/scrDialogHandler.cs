using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Typewriter dialog box. Input text is "Name:text&amp;Name:text", where the names GAME, SELF,
/// QUESTION and empty each get their own layout.
/// </summary>
public class scrDialogHandler : MonoBehaviour {
    public enum dialogOption { pause, automatic, automaticAndPause };

    /// <summary>
    /// At 0.01 seconds per step with one character per step, a 100-character line takes about one
    /// second, or about a third of that while the key is held.
    /// </summary>
    private const float MAX_TIME = 0.01f;       //speed to add new characters to the text
    private const float MAX_WAIT_TIME = 0.2f;   //speed to add a new conversation
    private const float MAX_WAIT_AUTO_TIME = 1.75f; //2nd speed for automatic dialog

    private const int TEXT_SPEED = 1;   //amt of chars displayed every MAX_TIME
    private const int TEXT_FAST_SPEED = 3;   //amt of chars disp'd every MAX_TIME, if button is held down

    /// <summary>
    /// Sentinel choice value that sends the question to AIDialogHandler instead of the player's
    /// selection.
    /// </summary>
    public const int AI_DIALOG_CHOICE = 999;    //when the AI needs to be involved

    public Sprite thoughtBubble;
    public Sprite dialogBubble;

    private bool displayDialog;    //should a dialog be displayed or not
    private bool currentlyInDialog; //Is there a conversation going on?

    //number of characters to show on the textMesh, up to dialogText[name].length
    private int numCharactersToDisplay;

    //disney-style offset
    private Vector3 originalOffset = new Vector3(-192.5f, 34.5f, 10f);
    /// <summary>
    /// Empty-name lines alternate between the two offsets, so consecutive centered lines shift by
    /// half a unit.
    /// </summary>
    private Vector3 CENTER_OFFSET = new Vector3(0f, 34.5f, 10f);
    private Vector3 CENTER_OFFSET2 = new Vector3(.5f, 34.5f, 10f);
    private Vector3 currentCenterOffset;

    private GameObject nameBox;     //hold a reference to the nameBox
    private GameObject dialogBox;   //hold a reference to the dialogBox

    private GameObject gameDialogBox;
    private SpriteRenderer gameDialogScreenFade;

    private SpriteRenderer continueArrow;

    //the question box and related variables
    private GameObject questionChoiceIndicator;
    private bool askingAQuestion = false;
    private int currentQuestionChoice;
    private int maxQuestionChoices;

    //the original strings
    private List<string> dialogNames = new List<string>(); //name of person speaking
    private List<string> dialogText = new List<string>();  //text that person is speaking

    private TextMesh nameMesh;
    private TextMesh textMesh;   //holds the text that is displayed

    private int pointInConversation = -1;  //point in conversation

    private float timer = MAX_TIME; //a timer between letter outputs
    private float waitTimer = MAX_WAIT_TIME;//timer between conversations

    private scrGameState gs;

    private dialogOption dialogType = dialogOption.pause;

    private string lastChoiceText = string.Empty;
    /// <summary>
    /// Stores 0-based option indices, or 999 when the AI returned custom text; with no choices,
    /// getLastChoiceNum returns -1.
    /// </summary>
    private List<int> choicesThisDialog = new List<int>();//where you put your choices (-1-based index)

    private bool clearDialogChoicesOnStart = true;

    private scrAIDialogHandler AIDialogHandler; //For telling the agent to take actions on certain dialog choices
    private scrPauseMenu pauseMenu;


	void Start () {
        currentCenterOffset = CENTER_OFFSET;

        //Get the objects and fields
        nameBox = transform.GetChild(0).gameObject;
        nameMesh = nameBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();

        dialogBox = transform.GetChild(1).gameObject;
        textMesh = dialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();

        gameDialogBox = transform.GetChild(2).gameObject;
        gameDialogScreenFade = gameDialogBox.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>();

        continueArrow = transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>();

        questionChoiceIndicator = transform.GetChild(4).gameObject;

        gs = FindObjectOfType<scrGameState>();

        AIDialogHandler = FindObjectOfType<scrAIDialogHandler>();

        pauseMenu = FindObjectOfType<scrPauseMenu>();
    }

    public string getLastChoiceText(){
        return lastChoiceText;
    }

    //-1-base index, or the last choice
    public int getLastChoiceNum(){
        int size = choicesThisDialog.Count;
        if (size == 0){
            return -1;
        }
        return choicesThisDialog[size-1];
    }

    //-1-base index, for a3c
    public List<int> getAllDialogChoices(){
        // Returns the live list, so callers see later additions and clears.
        return choicesThisDialog;
    }

    public int getCurrentQuestionChoice(){
        return currentQuestionChoice;
    }

    public int getMaxQuestionChoices(){
        return maxQuestionChoices;
    }

    /// <summary>
    /// When false, choices pile up across several displayText calls.
    /// </summary>
    public void setClearDialogChoicesOnStart(bool b){
        clearDialogChoicesOnStart = b;
    }

    //Index into the next characters and add to the textMesh
    //Also updates the nameMesh
    void setPointInConversation(int pic)
    {
        //If we have reached the end of the conversation, close it
        if (dialogNames.Count <= pic) {
            // Moving past the last entry closes the dialog, so callers can always advance by one.
            stopAllDialog();
            return;
        }

        //Set pic and reset the counter
        pointInConversation = pic;
        numCharactersToDisplay = 0;

        //Replace text with data from the game, if necessary
        dialogText[pointInConversation] = dialogText[pointInConversation].Replace("<?>", lastChoiceText);
        // Replacements write back into dialogText, so each line gets the values present when it
        // was first shown.
        dialogText[pointInConversation] = dialogText[pointInConversation].Replace("<$>", "" + gs.state.money);

        //FIGURE OUT WHO IS SPEAKING, AND LAY OUT THE APPROPIATE TEXT

        //SEPERATE CHOICES INTO OWN CATEGORY
        if (dialogNames[pointInConversation].Equals("GAME"))
        {
            // The screen fade behind GAME text only appears when the dialog pauses the game.
            gameDialogScreenFade.enabled = (inPauseableDialog());

            gameDialogBox.GetComponent<SpriteRenderer>().enabled = true;

            // textMesh is swapped to the GAME box's mesh; other branches and stopAllDialog switch
            // it back.
            textMesh = gameDialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
        }
        else
        {
            //Setup for the player character's dialog box
            gameDialogScreenFade.enabled = false;

            // This clears the mesh that was current before the swap, so a previous GAME text is
            // also wiped.
            nameMesh.text = string.Empty;
            textMesh.text = string.Empty;

            textMesh = dialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();

            gameDialogBox.GetComponent<SpriteRenderer>().enabled = false;
            dialogBox.GetComponent<SpriteRenderer>().enabled = true;

            textMesh.alignment = TextAlignment.Left;
            textMesh.anchor = TextAnchor.UpperLeft;

            textMesh.gameObject.transform.position = dialogBox.transform.position + originalOffset;
            dialogBox.GetComponent<SpriteRenderer>().sprite = dialogBubble;

            //If the player character is the one speaking...
            if (dialogNames[pointInConversation].Equals("SELF"))
            {
                //Turn on nameBox in case it was off
                nameBox.GetComponent<SpriteRenderer>().enabled = true;
                nameMesh.text = "Aidan";
                dialogBox.GetComponent<SpriteRenderer>().sprite = thoughtBubble;

            }
            else if (dialogNames[pointInConversation].Equals(string.Empty))
            {
                // Empty-name and QUESTION lines start almost fully shown, so only the last
                // character is typed out.
                numCharactersToDisplay = dialogText[pointInConversation].Length-1;

                nameBox.GetComponent<SpriteRenderer>().enabled = false;

                textMesh.alignment = TextAlignment.Center;
                textMesh.anchor = TextAnchor.UpperCenter;

                textMesh.gameObject.transform.position = dialogBox.transform.position + currentCenterOffset;    //dialog's name is centered out

                if (currentCenterOffset == CENTER_OFFSET)
                {
                    currentCenterOffset = CENTER_OFFSET2;
                }
                else
                {
                    currentCenterOffset = CENTER_OFFSET;
                }
            }

            else if (dialogNames[pointInConversation].Equals("QUESTION"))
            {
                numCharactersToDisplay = dialogText[pointInConversation].Length-1;
                nameBox.GetComponent<SpriteRenderer>().enabled = false;
            }
            else   //...show who is talking and get dialog, off center
            {
                nameBox.GetComponent<SpriteRenderer>().enabled = true;
                nameMesh.text = dialogNames[pointInConversation];
            }
        }
    }

    //just in case where the scrDialog didn't actually create its own dialog, and just called displayText
    public void displayText(string text)
    {
        displayText(text, dialogOption.pause);
    }

    //Allows text-only displaying
    public void displayText(string text, dialogOption option)
    {
        // Turns the literal two-character sequence backslash-n into a real newline.
        text = text.Replace("\\n", System.Environment.NewLine);

        // A new call replaces any running dialog rather than queuing after it.
        if (displayDialog || currentlyInDialog)
        {
            Debug.Log("There is already dialog going on! Overwriting...");
        }

        dialogNames.Clear();
        dialogText.Clear();

        if (clearDialogChoicesOnStart){
            choicesThisDialog.Clear();
        }

        int index = 0;
        int stringLength = text.Length;
        //set the names and addresses in a crude way
        while (index < stringLength)
        {
            // Each pass reads one "name:" followed by text ending at "&" or at the string end.
            int oldIndex = index;

            for (int i = index; i < stringLength; i++)
            {
                if (text.Substring(i, 1).Equals(":"))
                {
                    // For "Bob:Hi&SELF:Hm" the names are Bob and SELF and the texts are Hi and Hm.
                    dialogNames.Add(text.Substring(index, i - index));
                    index = i + 1;
                    break;
                } 
            }
            // With no colon left, the chunk has no speaker and is laid out as an unnamed line.
            if (index == oldIndex)
            {
                dialogNames.Add(string.Empty);
            }

            for (int i = index; i < stringLength; i++)
            {
                if (text.Substring(i, 1).Equals("&"))
                {
                    dialogText.Add(text.Substring(index, i - index));
                    index = i + 1;
                    break;
                }
            }
            
            //if no colon to seperate name and text were found, 
            //we assume this chunk is all dialog
            if (dialogNames.Count != dialogText.Count)
            {
                // A chunk with no ampersand takes the rest of the string as text, which also ends
                // parsing.
                dialogText.Add(text.Substring(index, stringLength - index));
                index = stringLength;
            }

            //prevent infinite loops
            if (index == oldIndex)
            {
                index = stringLength;
            }
        }

        dialogType = option;
        // Pause and automaticAndPause pause the game here; stopAllDialog undoes it for the same
        // types.
        if (inPauseableDialog()){
            gs.PauseAll();
        }

        if (inAutomaticDialog()){
            waitTimer = MAX_WAIT_AUTO_TIME; //shorter time between chunks
        }
        else{
            waitTimer = MAX_WAIT_TIME;
        }

        displayDialog = true;
        currentlyInDialog = true;
        setPointInConversation(0);
    }

    void setUpQuestion()
    {
        if (askingAQuestion)
        {
            displayDialog = false;

            if (!inAutomaticDialog()){
                questionChoiceIndicator.GetComponent<SpriteRenderer>().enabled = true;
            }
            currentQuestionChoice = 0;

            //find max question choice
            textMesh = dialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
            // The first line is the prompt and the rest are options, so one less than the option
            // count gives the highest 0-based index; e.g. prompt and 3 options give 2.
            maxQuestionChoices = textMesh.text.Split(System.Environment.NewLine.ToCharArray(),
                                                     System.StringSplitOptions.RemoveEmptyEntries).Length-1-1;

        }
        else
        {
            Debug.Log("You aren't asking a question! Ignoring...");
        }
    }

    void takeDownQuestion()
    {
        if (askingAQuestion)
        {
            //Automatically call the AI if our current choice is 999
            if (currentQuestionChoice == AI_DIALOG_CHOICE){
                // A numeric AI response selects that option; any other response becomes
                // lastChoiceText directly.
                string AIResponse = AIDialogHandler.getResponse(maxQuestionChoices, choicesThisDialog);
                int AIChoice = -1;

                if (int.TryParse(AIResponse, out AIChoice)){
                    currentQuestionChoice = AIChoice;   //Chooses a different dialog depending on choice
                } else {
                    lastChoiceText = AIResponse;    //Custom text
                }

            }

            //update the history
            choicesThisDialog.Add(currentQuestionChoice);

            // Option lines are read from after the prompt, and two leading characters of each are
            // dropped, e.g. "1.Yes" becomes "Yes".
            if (currentQuestionChoice != AI_DIALOG_CHOICE)
            {
                //update last choice
                lastChoiceText = textMesh.text.Split(System.Environment.NewLine.ToCharArray(),
                                                            System.StringSplitOptions.RemoveEmptyEntries)[currentQuestionChoice + 1];
                lastChoiceText = lastChoiceText.Substring(2, lastChoiceText.Length - 2);
            }

            //get back to normal
            askingAQuestion = false;

            displayDialog = true;

            questionChoiceIndicator.GetComponent<SpriteRenderer>().enabled = false;

            //next dialog
            setPointInConversation(pointInConversation + 1);
        }
        else
        {
            Debug.Log("You aren't asking a question! Ignoring...");
        }
    }

    public void stopAllDialog()
    {
        pointInConversation = -1;
        numCharactersToDisplay = 0;

        //reset nameMesh
        nameMesh.text = string.Empty;

        //reset textMesh
        gameDialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = string.Empty;

        textMesh = dialogBox.transform.GetChild(0).gameObject.GetComponent<TextMesh>();
        textMesh.text = string.Empty;

        //re-position
        textMesh.gameObject.transform.position = this.transform.position + originalOffset;

        //Hide renderers
        nameBox.GetComponent<SpriteRenderer>().enabled = false;
        dialogBox.GetComponent<SpriteRenderer>().enabled = false;
        gameDialogBox.GetComponent<SpriteRenderer>().enabled = false;
        gameDialogScreenFade.enabled = false;

        displayDialog = false;
        currentlyInDialog = false;

        // This check reads dialogType, so changing dialogType before stopAllDialog changes whether
        // the game unpauses.
        AIDialogHandler.reset();

        if (inPauseableDialog()){
            gs.UnPauseAll();
            // Resetting input keeps the closing key press from being read by gameplay on the same
            // frame.
            Input.ResetInputAxes();
        }
    }

    /// <summary>
    /// Switches between pause and automaticAndPause only; a plain automatic dialog is left as is.
    /// </summary>
    public void applyAIModeChanges(){
        bool ai = gs.isInAIMode();

        if (dialogType == dialogOption.pause && ai){
            dialogType = dialogOption.automaticAndPause;
            continueArrow.enabled = false;
            waitTimer = MAX_WAIT_AUTO_TIME;
        }else if (dialogType == dialogOption.automaticAndPause && !ai){
            dialogType = dialogOption.pause;
            waitTimer = MAX_WAIT_TIME;
        }
    }

    public bool isCurrentlyInDialog()
    {
        return currentlyInDialog;
    }

    public bool isGameTalking()
    {
        return gameDialogBox.GetComponent<SpriteRenderer>().enabled;
    }

    public bool inAutomaticDialog(){
        return (dialogType == dialogOption.automatic || dialogType == dialogOption.automaticAndPause);
    }

    public bool inPauseableDialog(){
        return (dialogType == dialogOption.pause || dialogType == dialogOption.automaticAndPause);
    }

	void Update () {
        if (displayDialog)
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }
            else if (numCharactersToDisplay + TEXT_SPEED > dialogText[pointInConversation].Length)    //if we reach the end of this particular text...
            {
                // waitTimer is the pause after a line finishes before the dialog reacts or
                // advances.
                if (waitTimer > 0)
                {
                    waitTimer -= Time.deltaTime;
                }
                else if (dialogNames[pointInConversation].Equals("QUESTION"))   //show the text of the question
                {
                    askingAQuestion = true;

                    if (inAutomaticDialog()){
                        waitTimer = MAX_WAIT_AUTO_TIME;
                    }
                    else{
                        waitTimer = MAX_WAIT_TIME;
                    }

                    //if the next statement in a GAME statement ignore option selection. 
                    //aka if anywhere, there will be a GAME after a QUESTION
                    if (dialogNames.Count > pointInConversation + 1 &&
                        dialogNames[pointInConversation + 1].Equals("GAME"))
                    {
                        setPointInConversation(pointInConversation + 1);
                    }
                    else
                    {
                        setUpQuestion();
                    }
                }

                else if (inAutomaticDialog())
                {
                    waitTimer = MAX_WAIT_AUTO_TIME; //shorter time between chunks

                    // After setUpQuestion, displayDialog is false, so these question branches only
                    // matter if askingAQuestion stayed set while text kept playing.
                    if (askingAQuestion && !(dialogNames.Count > pointInConversation + 1 &&
                        dialogNames[pointInConversation + 1].Equals("GAME")))
                    {
                        textMesh.text = string.Empty;
                        gameDialogBox.GetComponent<SpriteRenderer>().enabled = false;

                        setUpQuestion();
                    }
                    else{
                        setPointInConversation(pointInConversation + 1);   //next conversation
                    }
                }
                else    //only in "pausable" mode...
                {
                    continueArrow.enabled = true;

                    if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY))
                    {
                        gs.PlaySound("Interact");
                        waitTimer = MAX_WAIT_TIME;

                        if (askingAQuestion && !(dialogNames.Count > pointInConversation + 1 &&
                            dialogNames[pointInConversation + 1].Equals("GAME")))
                        {
                            textMesh.text = string.Empty;
                            gameDialogBox.GetComponent<SpriteRenderer>().enabled = false;

                            setUpQuestion();
                        }
                        else
                        {
                            setPointInConversation(pointInConversation + 1);   //next conversation
                        }
                        continueArrow.enabled = false;
                    }
                }
            }
            else    //if there are more letters to get...
            {
                timer = MAX_TIME;   //reset the timer

                if (isGameTalking())
                {
                    gs.PlaySound("GameTalking");
                }
                else
                {
                    gs.PlaySound("Talking");
                }

                //always include at least TEXT_SPEED
                int addNum = TEXT_SPEED;

                //but if the interact key is held down...
                if (Input.GetKey(scrGeneralMethods.INTERACT_KEY) && !inAutomaticDialog())
                {
                    addNum = TEXT_FAST_SPEED;   //display a few chars faster
                }

                //...(because we don't want to add more than is there)
                if (numCharactersToDisplay + addNum <= dialogText[pointInConversation].Length)
                {
                    numCharactersToDisplay += addNum;
                } else {
                    numCharactersToDisplay = dialogText[pointInConversation].Length;
                }

                textMesh.text = dialogText[pointInConversation].Substring(0, numCharactersToDisplay);
            }

        }

        else if (askingAQuestion)   //getting response back
        {
            gameDialogScreenFade.enabled = false;

            //Automatically get an AI response
            if (inAutomaticDialog()){
                // In automatic dialog every question is handed straight to the AI, with no player
                // input.
                currentQuestionChoice = AI_DIALOG_CHOICE;
                takeDownQuestion();
                return;
            }

            // Indicator sits 3 units right of the text and moves down 14 units for each option,
            // starting 94 units below the box.
            questionChoiceIndicator.transform.position = 
                            new Vector3 (this.transform.position.x + originalOffset.x + 3, 
                                         this.transform.position.y - 94 - currentQuestionChoice*14);

            if (Input.GetKeyDown(scrGeneralMethods.UP_KEY) && currentQuestionChoice != 0)
            {
                currentQuestionChoice --;

                gs.PlaySound("Menu_Move");
            }
            if (Input.GetKeyDown(scrGeneralMethods.DOWN_KEY) && currentQuestionChoice != maxQuestionChoices)
            {
                currentQuestionChoice++;

                gs.PlaySound("Menu_Move");
            }

            if (Input.GetKeyDown(scrGeneralMethods.INTERACT_KEY))
            {
                gs.PlaySound("Interact");

                takeDownQuestion();
            }

        }
	}
}
