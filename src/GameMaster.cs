/*
 * Runs one session of a pass-the-phone party game as a state machine that is drawn once per state
 * change. Each round picks a scenario and shows its intro, then randomises the player order. For
 * each turn it hands the phone to the next player, shuffles which button shows which decision, and
 * records that player's pick. Once every player has chosen, the scenario turns the recorded
 * decisions into cash changes, which are shown next. After that come either the running totals or,
 * once the configured number of rounds is done, the final ranking. Advance and Choose only change
 * currentState and raise stateChanged, and Update then calls HandleStateChange once to hide every
 * screen and fill and show the one for the new state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Advance, ChooseA to ChooseD and PlayButtonSoundPositive have no caller inside this class. The
/// screen objects and texts are assigned from outside, and HandleStateChange and DeactivateAll use
/// them without null checks.
/// </summary>
public class GameMaster : MonoBehaviour
{
    /// <summary>
    /// A round runs INITIAL_MESSAGE, then PASS_THE_PHONE and one MAKE_A_CHOICE state per player,
    /// then INBETWEEN_RESULTS. It ends with either CURRENT_RESULTS, which loops back to
    /// INITIAL_MESSAGE, or FINAL_RESULTS.
    /// </summary>
    private enum GameState
    {
        INITIAL_MESSAGE,
        PASS_THE_PHONE,
        /// <summary>
        /// The number is the count of buttons; Advance picks one of these three from the scenario's
        /// choice count for the current player.
        /// </summary>
        MAKE_A_CHOICE_2,
        MAKE_A_CHOICE_3,
        MAKE_A_CHOICE_4,
        /// <summary>
        /// Cash is added to the players while this state is being drawn, not when it is entered.
        /// </summary>
        INBETWEEN_RESULTS,
        CURRENT_RESULTS,
        FINAL_RESULTS
    }

    //**********************************************************
    //GAME SCENARIO ORDER
    //**********************************************************

    private GameScenario currentScenario;
    /// <summary>
    /// Scenarios for ordinary rounds; FillScenarios fills and reorders both lists and
    /// getCurrentScenario indexes them by round.
    /// </summary>
    private List<GameScenario> normalScenarios = new List<GameScenario>();
    /// <summary>
    /// Scenarios used on every fourth round (rounds 4, 8, 12, ...), taken in list order and
    /// wrapping around.
    /// </summary>
    private List<GameScenario> inbetweenScenarios = new List<GameScenario>();

    //**********************************************************
    //STATE CHANGE HELPERS
    //**********************************************************

    private GameState currentState;
    /// <summary>
    /// Every transition raises this and HandleStateChange clears it at its end, so each screen is
    /// built once, on the next Update after the change. It starts true so the first frame draws
    /// INITIAL_MESSAGE.
    /// </summary>
    private bool stateChanged = true;

    //**********************************************************
    //GAME DATA
    //**********************************************************

    private int turn;
    /// <summary>
    /// round counts completed rounds from 0 and is raised in Advance when leaving
    /// INBETWEEN_RESULTS. turn is the index into turnOrder of the player now choosing, reset to 0
    /// each time INITIAL_MESSAGE is drawn.
    /// </summary>
    private int round;
    /// <summary>
    /// Maps turn index (0 to players-1) to player id (1 to players); SetTurnOrder refills it with a
    /// random permutation each round.
    /// </summary>
    private Dictionary<int, int> turnOrder = new Dictionary<int, int>();
    /// <summary>
    /// Maps player id to the decision made this round; cleared when leaving INITIAL_MESSAGE, so
    /// each id may be added once per round.
    /// </summary>
    private Dictionary<int, Decision> madeChoices = new Dictionary<int, Decision>();
    /// <summary>
    /// Maps button slot to the decision it stands for; MixDecisions rebuilds it before each
    /// player's choice screen, so the same decision can sit on a different button for each player.
    /// </summary>
    private Dictionary<Decision, Decision> choiceMixer = new Dictionary<Decision, Decision>();

    //**********************************************************
    //INITIAL SCREEN
    //**********************************************************

    [Header("Initial Screen")]
    public GameObject initialScreen;
    public Text initialText;

    //**********************************************************
    //PASS THE PHONE SCREEN
    //**********************************************************

    [Header("Pass The Phone Screen")]
    public GameObject passThePhoneScreen;
    /// <summary>
    /// Receives the current player's name on the pass-the-phone screen to pick the portrait shown.
    /// </summary>
    public PortraitManager portraitManager;
    public Text passToText;
    public Text playerNameText;
    public Text readyButtonText;

    //**********************************************************
    //CHOOSE A ANSWER SCREEN
    //**********************************************************

    [Header("General ChoiceScreen")]
    public QuestionScreen questionScreen;

    [Header("Two Choices Screen")]
    public GameObject twoChoiceScreen;
    public Text twoChoiceTextA;
    public Text twoChoiceTextB;

    [Header("Three Choices Screen")]
    public GameObject threeChoiceScreen;
    public Text threeChoiceTextA;
    public Text threeChoiceTextB;
    public Text threeChoiceTextC;

    [Header("Four Choices Screen")]
    public GameObject fourChoiceScreen;
    public Text fourChoiceTextA;
    public Text fourChoiceTextB;
    public Text fourChoiceTextC;
    public Text fourChoiceTextD;

    //**********************************************************
    //INBETWEEN RESULTS SCREEN
    //**********************************************************

    [Header("Inbetween Results Screen")]
    public GameObject inbewteenResultsScreen;
    /// <summary>
    /// Rows one and two are always filled; rows three and four are cleared to empty text when fewer
    /// players take part.
    /// </summary>
    public Text inbewteenResultsPlayerNameOneText;
    public Text inbewteenResultsPlayerActionOneText;
    public Text inbewteenResultsPlayerScoreOneText;
    public Text inbewteenResultsPlayerNameTwoText;
    public Text inbewteenResultsPlayerActionTwoText;
    public Text inbewteenResultsPlayerScoreTwoText;
    public Text inbewteenResultsPlayerNameThreeText;
    public Text inbewteenResultsPlayerActionThreeText;
    public Text inbewteenResultsPlayerScoreThreeText;
    public Text inbewteenResultsPlayerNameFourText;
    public Text inbewteenResultsPlayerActionFourText;
    public Text inbewteenResultsPlayerScoreFourText;
    public Text inbewteenResultsNextButtonText;

    //**********************************************************
    //CURRENT RESULTS SCREEN
    //**********************************************************

    [Header("Current Results Screen")]
    public GameObject currentResultsScreen;
    /// <summary>
    /// Same row layout as the in-between screen but showing each player's total cash instead of
    /// this round's change.
    /// </summary>
    public Text currentResultsPlayerNameOneText;
    public Text currentResultsPlayerScoreOneText;
    public Text currentResultsPlayerNameTwoText;
    public Text currentResultsPlayerScoreTwoText;
    public Text currentResultsPlayerNameThreeText;
    public Text currentResultsPlayerScoreThreeText;
    public Text currentResultsPlayerNameFourText;
    public Text currentResultsPlayerScoreFourText;
    public Text currentResultsNextButtonText;

    //**********************************************************
    //FINAL RESULTS SCREEN
    //**********************************************************

    [Header("Final Results Screen")]
    public GameObject finalResultsScreen;
    public Text finalResultsTitleText;
    /// <summary>
    /// The number texts show a rank that can repeat when totals are equal.
    /// </summary>
    public Text finalResultsFirstPlayerNumberText;
    public Text finalResultsFirstPlayerNameText;
    public Text finalResultsFirstPlayerScoreText;
    public Text finalResultsSecondPlayerNumberText;
    public Text finalResultsSecondPlayerNameText;
    public Text finalResultsSecondPlayerScoreText;
    public Text finalResultsThirdPlayerNumberText;
    public Text finalResultsThirdPlayerNameText;
    public Text finalResultsThirdPlayerScoreText;
    public Text finalResultsFourthPlayerNumberText;
    public Text finalResultsFourthPlayerNameText;
    public Text finalResultsFourthPlayerScoreText;
    public Text finalResultsButtonText;

    private void Start()
    {
        round = 0;
        // Both scenario lists must be filled before the first Update, because drawing
        // INITIAL_MESSAGE reads them through getCurrentScenario.
        FillScenarios();
        currentState = GameState.INITIAL_MESSAGE;
        stateChanged = true;

        //NEEDED TO INITIALIZE EVERYTHING CORRECTLY
        questionScreen.gameObject.SetActive(true);
        questionScreen.enabled = true;
        questionScreen.DisableAll();
    }

    private void FillScenarios()
    {
        // Clearing first keeps the lists from growing if this is called again.
        normalScenarios.Clear();
        inbetweenScenarios.Clear();

        inbetweenScenarios.Add(new RaidScenario());
        inbetweenScenarios.Add(new JudgementScenario());
        inbetweenScenarios.Add(new PrisonBreakScenario());

        normalScenarios.Add(new PlansScenario());
        normalScenarios.Add(new BullyScenario());
        normalScenarios.Add(new LeaderScenario());
        normalScenarios.Add(new BigScoopScenario());
        normalScenarios.Add(new RouletteScenario());
        normalScenarios.Add(new MuseumScenario());
        normalScenarios.Add(new TableTurnScenario());
        normalScenarios.Add(new MoneyLaundryScenario());
        normalScenarios.Add(new BankRobberyScenario());
        normalScenarios.Add(new InterrogationScenario());
        normalScenarios.Add(new InvestmentScenario());
        normalScenarios.Add(new MoneyStackScenario());

        // Each scenario gets a freshly generated Guid when constructed, so sorting by it gives an
        // order that varies between runs but stays fixed for the session.
        normalScenarios = normalScenarios.OrderBy(g => g.guid).ToList();
        inbetweenScenarios = inbetweenScenarios.OrderBy(g => g.guid).ToList();
    }

    private void Update()
    {
        // Screen work happens here rather than in Advance or Choose, so a transition made during a
        // frame is drawn on the following Update.
        if (stateChanged)
        {
            HandleStateChange();
        }

        // GetKey is true on every frame the key is held. Setting FINAL_RESULTS and calling Advance
        // sends Advance into its FINAL_RESULTS branch, which loads the title scene.
        if (Input.GetKey(KeyCode.Escape))
        {
            currentState = GameState.FINAL_RESULTS;
            Advance();
        }
    }

    /// <summary>
    /// Moves from a non-choice state to the next. Choice states are left only through Choose, and
    /// calling Advance in one of them reaches the default branch and logs an error.
    /// </summary>
    public void Advance()
    {
        switch (currentState)
        {
            //Start initial message state
            case GameState.INITIAL_MESSAGE:
                // Cleared here, before the first player of the round picks, so INBETWEEN_RESULTS
                // sees only this round's decisions.
                madeChoices.Clear();
                currentState = GameState.PASS_THE_PHONE;
                stateChanged = true;
                break;

            //player starts in pass the phone state
            case GameState.PASS_THE_PHONE:
                {
                    int currentPlayerId;
                    // If turn has no entry, TryGetValue leaves currentPlayerId at 0 and that id is
                    // passed to the scenario.
                    turnOrder.TryGetValue(turn, out currentPlayerId);
                    int numberOfChoices = currentScenario.GetNumberOfChoices(currentPlayerId);
                    // The slots are shuffled before the state changes so HandleStateChange can
                    // label the buttons from choiceMixer.
                    MixDecisions(numberOfChoices);

                    //player progresses to the action state
                    if (numberOfChoices == 2)
                    {
                        currentState = GameState.MAKE_A_CHOICE_2;
                        stateChanged = true;
                    }
                    else if (numberOfChoices == 3)
                    {
                        currentState = GameState.MAKE_A_CHOICE_3;
                        stateChanged = true;
                    }
                    else if (numberOfChoices == 4)
                    {
                        currentState = GameState.MAKE_A_CHOICE_4;
                        stateChanged = true;
                    }

                    // A choice count other than 2, 3 or 4 leaves currentState and stateChanged
                    // untouched, so the pass-the-phone screen stays up.
                    break;
                }

            //result of last round is seen here
            case GameState.INBETWEEN_RESULTS:
                // With 3 configured rounds, leaving the results of the first two rounds raises
                // round to 1 and 2 and shows totals; leaving the third raises it to 3 and goes to
                // the final results.
                round++;
                if (round < GameInfoContainer.instance.GetNumberOfRounds())
                {
                    currentState = GameState.CURRENT_RESULTS;
                }
                else
                {
                    currentState = GameState.FINAL_RESULTS;
                }

                stateChanged = true;
                break;

            //result of the last round + round before is seen here
            case GameState.CURRENT_RESULTS:

                //player finishes all actions so round is over and the next one begins
                currentState = GameState.INITIAL_MESSAGE;
                stateChanged = true;
                break;

            //run ends here. back to title scene
            case GameState.FINAL_RESULTS:
                // The scene is loaded by name, so a scene with exactly this name must be in the
                // build.
                SceneManager.LoadScene("TitleScene");
                break;

            default:
                // Reached when Advance is called in one of the MAKE_A_CHOICE states.
                Debug.LogError("Cannot advance from State " + currentState.ToString());
                break;
        }
    }

    /// <summary>
    /// Translates the pressed slot through choiceMixer into the shuffled decision. The out
    /// parameter overwrites the initial value, so a slot missing from the mixer yields
    /// default(Decision) rather than DECISION_A; ChooseB to ChooseD work the same way.
    /// </summary>
    public void ChooseA() {
        Decision chosenDecision = Decision.DECISION_A;
        choiceMixer.TryGetValue(Decision.DECISION_A, out chosenDecision);
        Choose(chosenDecision);
    }

    public void ChooseB()
    {
        Decision chosenDecision = Decision.DECISION_B;
        choiceMixer.TryGetValue(Decision.DECISION_B, out chosenDecision);
        Choose(chosenDecision);
    }

    public void ChooseC()
    {
        Decision chosenDecision = Decision.DECISION_C;
        choiceMixer.TryGetValue(Decision.DECISION_C, out chosenDecision);
        Choose(chosenDecision);
    }

    public void ChooseD()
    {
        Decision chosenDecision = Decision.DECISION_D;
        choiceMixer.TryGetValue(Decision.DECISION_D, out chosenDecision);
        Choose(chosenDecision);
    }

    /// <summary>
    /// Records the decision for the player whose turn it is and moves on: back to PASS_THE_PHONE
    /// while players remain, else to INBETWEEN_RESULTS. With 3 players, the picks at turns 0 and 1
    /// lead to passing the phone, and the third pick raises turn to 3 and shows results.
    /// </summary>
    private void Choose(Decision decision)
    {
        if (IsCurrentStateAChoiceState())
        {
            int currentPlayerId;
            // The error is only logged; the choice is still stored, under player id 0.
            if (!turnOrder.TryGetValue(turn, out currentPlayerId))
            {
                Debug.LogError("Could not retrieve Player Number for Turn " + turn + "!");
            }
            // Dictionary.Add throws if this player already has a decision this round, which would
            // stop the method before turn advances.
            madeChoices.Add(currentPlayerId, decision);
            turn++;
            //when all players had their turn advanced in small times or until all turns are over.
            if (turn < GameInfoContainer.instance.GetNumberOfPlayers())
            {
                currentState = GameState.PASS_THE_PHONE;
                stateChanged = true;
            }
            else
            {
                currentState = GameState.INBETWEEN_RESULTS;
                stateChanged = true;
            }
        } else {
            Debug.LogError("Cannot make choice from State " + currentState.ToString());
        }
    }

    private bool IsCurrentStateAChoiceState()
    {
        return currentState == GameState.MAKE_A_CHOICE_2 || currentState == GameState.MAKE_A_CHOICE_3 || currentState == GameState.MAKE_A_CHOICE_4;
    }

    /// <summary>
    /// Every fourth round after round 0 uses an in-between scenario, and all other rounds walk the
    /// normal list without gaps. Round 8 gives in-between index 8/4 - 1 = 1, and round 16 gives 3 %
    /// 3 = 0, starting that list again. Round 7 gives normal index 7 - 1 = 6 and round 9 gives 9 -
    /// 2 = 7, so round 8 uses no normal scenario. Both indexes wrap by modulo once a list is used
    /// up.
    /// </summary>
    private GameScenario getCurrentScenario(int round)
    {
        int inbetweenScenarioAddition;
        if(round>0 && round % 4 == 0) {
            inbetweenScenarioAddition = Mathf.FloorToInt(round / 4f) - 1; //first done
            return inbetweenScenarios[inbetweenScenarioAddition % inbetweenScenarios.Count];
        }

        int normalScenarioAddition = round - Mathf.FloorToInt(round / 4f);
        Debug.Log("Round:" + round + " -> " + normalScenarioAddition);
        return normalScenarios[normalScenarioAddition % normalScenarios.Count];
    }

    //********************************************************
    //button sounds
    //********************************************************
    public void PlayButtonSoundPositive()
    {
        // Forwards to the shared MusicManager instance.
        MusicManager.instance.PlayButtonSoundPositive();
    }

    //********************************************************
    //toggle screens
    //********************************************************

    private void HandleStateChange()
    {
        // Every screen is hidden first; each case then shows only its own screen, plus the
        // question header in the choice states.
        DeactivateAll();

        int currentPlayerId;
        // Only PASS_THE_PHONE and the choice states need a player. In the other states a missing
        // entry is expected, for example in the first INITIAL_MESSAGE before SetTurnOrder has run,
        // or in INBETWEEN_RESULTS after turn has passed the last index.
        if (!turnOrder.TryGetValue(turn, out currentPlayerId) && currentState != GameState.INITIAL_MESSAGE && currentState != GameState.INBETWEEN_RESULTS && currentState != GameState.CURRENT_RESULTS && currentState != GameState.FINAL_RESULTS)
        {
            Debug.LogError("Could not retrieve Player Number for Turn " + turn+"!");
        }

        Decision mixedDecision;

        switch (currentState)
        {
            //initial message to all players is given before the game starts
            case GameState.INITIAL_MESSAGE:
                // The scenario is chosen here for the whole round, from the count of completed
                // rounds.
                currentScenario = getCurrentScenario(round);

                initialText.text = currentScenario.GetInitialMessage();
                initialScreen.SetActive(true);
                // turn and turnOrder are reset while drawing, not in Advance, so they are ready
                // before the first PASS_THE_PHONE of the round.
                this.turn = 0;
                SetTurnOrder();
                break;

            //player A is asked to hand the smartphone to the correct player
            case GameState.PASS_THE_PHONE:
                passToText.text = TextManager.instance.GetTextInCurrentLanguage("text_pass_the_phone");
                readyButtonText.text = TextManager.instance.GetTextInCurrentLanguage("text_ready");

                // Player details are looked up by id, not by turn, because turnOrder has already
                // mapped the turn to an id.
                string currentPlayerName = GameInfoContainer.instance.GetPlayerWithId(currentPlayerId).name;
                playerNameText.text = currentPlayerName;
                playerNameText.color = GameInfoContainer.instance.GetPlayerWithId(currentPlayerId).GetColor();
                portraitManager.SetSprite(currentPlayerName);

                passThePhoneScreen.SetActive(true);
                break;

            //player gets given an action
            case GameState.MAKE_A_CHOICE_2:
                // A scenario without a question type gets the generic prompt; any other sets the
                // header to its own type.
                if (currentScenario.getQuestionType() == QuestionBoxType.NONE)
                {
                    questionScreen.SetMessage(TextManager.instance.GetTextInCurrentLanguage("text_what_to_do"));
                }
                else
                {
                    questionScreen.SetType(currentScenario.getQuestionType());
                }

                // Slot A shows the text of whichever decision MixDecisions put there, phrased for
                // the current player. ChooseA reads the same mapping, so the label and the
                // recorded decision stay paired.
                choiceMixer.TryGetValue(Decision.DECISION_A, out mixedDecision);
                twoChoiceTextA.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_B, out mixedDecision);
                twoChoiceTextB.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                twoChoiceScreen.SetActive(true);
                break;

            // Same as the two-choice case with a third slot.
            case GameState.MAKE_A_CHOICE_3:
                if (currentScenario.getQuestionType() == QuestionBoxType.NONE)
                {
                    questionScreen.SetMessage(TextManager.instance.GetTextInCurrentLanguage("text_what_to_do"));
                }
                else
                {
                    questionScreen.SetType(currentScenario.getQuestionType());
                }

                choiceMixer.TryGetValue(Decision.DECISION_A, out mixedDecision);
                threeChoiceTextA.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_B, out mixedDecision);
                threeChoiceTextB.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_C, out mixedDecision);
                threeChoiceTextC.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                threeChoiceScreen.SetActive(true);
                break;

            // Same as the two-choice case with third and fourth slots.
            case GameState.MAKE_A_CHOICE_4:
                if (currentScenario.getQuestionType() == QuestionBoxType.NONE)
                {
                    questionScreen.SetMessage(TextManager.instance.GetTextInCurrentLanguage("text_what_to_do"));
                }
                else
                {
                    questionScreen.SetType(currentScenario.getQuestionType());
                }

                choiceMixer.TryGetValue(Decision.DECISION_A, out mixedDecision);
                fourChoiceTextA.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_B, out mixedDecision);
                fourChoiceTextB.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_C, out mixedDecision);
                fourChoiceTextC.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                choiceMixer.TryGetValue(Decision.DECISION_D, out mixedDecision);
                fourChoiceTextD.text = currentScenario.GetChoiceText(mixedDecision, currentPlayerId);

                fourChoiceScreen.SetActive(true);
                break;

            //see what just happened during last round.
            case GameState.INBETWEEN_RESULTS:

                // The out parameters of whichever CalculateWinnings overload runs overwrite these;
                // values for absent players stay 0 and are not shown.
                int winningsOne = 0;
                int winningsTwo = 0;
                int winningsThree = 0;
                int winningsFour = 0;

                // TryGetValue overwrites the new Decision() on both hit and miss, so a player
                // without an entry gets default(Decision).
                Decision decisionPlayerOneMade = new Decision();
                madeChoices.TryGetValue(1, out decisionPlayerOneMade);
                Decision decisionPlayerTwoMade = new Decision();
                madeChoices.TryGetValue(2, out decisionPlayerTwoMade);
                Decision decisionPlayerThreeMade = new Decision();
                madeChoices.TryGetValue(3, out decisionPlayerThreeMade);
                Decision decisionPlayerFourMade = new Decision();
                madeChoices.TryGetValue(4, out decisionPlayerFourMade);

                // The overload is picked by player count, and any count other than 3 or 4 uses the
                // two-player one. The winnings are added to each player's currentCash, which the
                // later screens read.
                if (GameInfoContainer.instance.GetNumberOfPlayers() == 4)
                {
                    currentScenario.CalculateWinnings(decisionPlayerOneMade, decisionPlayerTwoMade, decisionPlayerThreeMade, decisionPlayerFourMade,
                        out winningsOne, out winningsTwo, out winningsThree, out winningsFour);

                    GameInfoContainer.instance.GetPlayerWithId(1).currentCash += winningsOne;
                    GameInfoContainer.instance.GetPlayerWithId(2).currentCash += winningsTwo;
                    GameInfoContainer.instance.GetPlayerWithId(3).currentCash += winningsThree;
                    GameInfoContainer.instance.GetPlayerWithId(4).currentCash += winningsFour;
                }
                else if (GameInfoContainer.instance.GetNumberOfPlayers() == 3)
                {
                    currentScenario.CalculateWinnings(decisionPlayerOneMade, decisionPlayerTwoMade, decisionPlayerThreeMade,
                        out winningsOne, out winningsTwo, out winningsThree);

                    GameInfoContainer.instance.GetPlayerWithId(1).currentCash += winningsOne;
                    GameInfoContainer.instance.GetPlayerWithId(2).currentCash += winningsTwo;
                    GameInfoContainer.instance.GetPlayerWithId(3).currentCash += winningsThree;
                }
                else
                {
                    currentScenario.CalculateWinnings(decisionPlayerOneMade, decisionPlayerTwoMade,
                        out winningsOne, out winningsTwo);

                    GameInfoContainer.instance.GetPlayerWithId(1).currentCash += winningsOne;
                    GameInfoContainer.instance.GetPlayerWithId(2).currentCash += winningsTwo;
                }

                inbewteenResultsPlayerNameOneText.text = GameInfoContainer.instance.GetPlayerWithId(1).name;
                inbewteenResultsPlayerNameOneText.color = GameInfoContainer.instance.GetPlayerWithId(1).GetColor();
                inbewteenResultsPlayerActionOneText.text = currentScenario.GetDecisionText(decisionPlayerOneMade, 1);
                // Zero and positive amounts get a plus sign and green, so 150 shows "+150$", 0
                // shows "+0$", and -40 shows "-40$" in red.
                inbewteenResultsPlayerScoreOneText.text = (winningsOne < 0 ? string.Empty : "+") + winningsOne + "$";
                inbewteenResultsPlayerScoreOneText.color = winningsOne < 0 ? Color.red : Color.green;

                inbewteenResultsPlayerNameTwoText.text = GameInfoContainer.instance.GetPlayerWithId(2).name;
                inbewteenResultsPlayerNameTwoText.color = GameInfoContainer.instance.GetPlayerWithId(2).GetColor();
                inbewteenResultsPlayerActionTwoText.text = currentScenario.GetDecisionText(decisionPlayerTwoMade, 2);
                inbewteenResultsPlayerScoreTwoText.text = (winningsTwo < 0 ? string.Empty : "+") + winningsTwo + "$";
                inbewteenResultsPlayerScoreTwoText.color = winningsTwo < 0 ? Color.red : Color.green;

                // With two players, row three is cleared to empty text and its colour is left as
                // it was; row four is handled the same way below.
                if (GameInfoContainer.instance.GetNumberOfPlayers() > 2)
                {
                    inbewteenResultsPlayerNameThreeText.text = GameInfoContainer.instance.GetPlayerWithId(3).name;
                    inbewteenResultsPlayerNameThreeText.color = GameInfoContainer.instance.GetPlayerWithId(3).GetColor();
                    inbewteenResultsPlayerActionThreeText.text = currentScenario.GetDecisionText(decisionPlayerThreeMade, 3);
                    inbewteenResultsPlayerScoreThreeText.text = (winningsThree < 0 ? string.Empty : "+") + winningsThree + "$";
                    inbewteenResultsPlayerScoreThreeText.color = winningsThree < 0 ? Color.red : Color.green;
                }
                else
                {
                    inbewteenResultsPlayerNameThreeText.text = string.Empty;
                    inbewteenResultsPlayerActionThreeText.text = string.Empty;
                    inbewteenResultsPlayerScoreThreeText.text = string.Empty;
                }

                if (GameInfoContainer.instance.GetNumberOfPlayers() > 3)
                {
                    inbewteenResultsPlayerNameFourText.text = GameInfoContainer.instance.GetPlayerWithId(4).name;
                    inbewteenResultsPlayerNameFourText.color = GameInfoContainer.instance.GetPlayerWithId(4).GetColor();
                    inbewteenResultsPlayerActionFourText.text = currentScenario.GetDecisionText(decisionPlayerFourMade, 4);
                    inbewteenResultsPlayerScoreFourText.text = (winningsFour < 0 ? string.Empty : "+") + winningsFour + "$";
                    inbewteenResultsPlayerScoreFourText.color = winningsFour < 0 ? Color.red : Color.green;
                }
                else
                {
                    inbewteenResultsPlayerNameFourText.text = string.Empty;
                    inbewteenResultsPlayerActionFourText.text = string.Empty;
                    inbewteenResultsPlayerScoreFourText.text = string.Empty;
                }

                inbewteenResultsNextButtonText.text = TextManager.instance.GetTextInCurrentLanguage("text_next");

                inbewteenResultsScreen.SetActive(true);
                break;

            //current standing negatif and positive after rounds.
            case GameState.CURRENT_RESULTS:
                // Players 1 and 2 are read without a count check; rows three and four depend on
                // the player count.
                Player firstPlayer = GameInfoContainer.instance.GetPlayerWithId(1);
                Player secondPlayer = GameInfoContainer.instance.GetPlayerWithId(2);

                currentResultsPlayerNameOneText.text = firstPlayer.name;
                currentResultsPlayerNameOneText.color = firstPlayer.GetColor();
                currentResultsPlayerScoreOneText.text = string.Empty + firstPlayer.currentCash+"$";
                // Totals have no plus sign; only a negative total turns red, anything else uses
                // the default text colour.
                currentResultsPlayerScoreOneText.color = firstPlayer.currentCash < 0 ? Color.red : TextManager.defaultTextColor;

                currentResultsPlayerNameTwoText.text = secondPlayer.name;
                currentResultsPlayerNameTwoText.color = secondPlayer.GetColor();
                currentResultsPlayerScoreTwoText.text = string.Empty + secondPlayer.currentCash + "$";
                currentResultsPlayerScoreTwoText.color = secondPlayer.currentCash < 0 ? Color.red : TextManager.defaultTextColor;

                if (GameInfoContainer.instance.GetNumberOfPlayers() > 2)
                {
                    Player thirdPlayer = GameInfoContainer.instance.GetPlayerWithId(3);
                    currentResultsPlayerNameThreeText.text = thirdPlayer.name;
                    currentResultsPlayerNameThreeText.color = thirdPlayer.GetColor();
                    currentResultsPlayerScoreThreeText.text = string.Empty + thirdPlayer.currentCash + "$";
                    currentResultsPlayerScoreThreeText.color = thirdPlayer.currentCash < 0 ? Color.red : TextManager.defaultTextColor;
                } else
                {
                    currentResultsPlayerNameThreeText.text = string.Empty;
                    currentResultsPlayerScoreThreeText.text = string.Empty;
                }

                if (GameInfoContainer.instance.GetNumberOfPlayers() > 3)
                {
                    Player fourthPlayer = GameInfoContainer.instance.GetPlayerWithId(4);
                    currentResultsPlayerNameFourText.text = fourthPlayer.name;
                    currentResultsPlayerNameFourText.color = fourthPlayer.GetColor();
                    currentResultsPlayerScoreFourText.text = string.Empty + fourthPlayer.currentCash + "$";
                    currentResultsPlayerScoreFourText.color = fourthPlayer.currentCash < 0 ? Color.red : TextManager.defaultTextColor;
                } else
                {
                    currentResultsPlayerNameFourText.text = string.Empty;
                    currentResultsPlayerScoreFourText.text = string.Empty;
                }

                currentResultsNextButtonText.text = TextManager.instance.GetTextInCurrentLanguage("text_next");

                currentResultsScreen.SetActive(true);
                break;

            //who won the game?
            case GameState.FINAL_RESULTS:
                List<Player> sortedPlayers = GameInfoContainer.instance.GetSortedPlayers();

                // sortedPlayers[1] is read without a count check, so the list must hold at least
                // two players.
                Player globalFirst = sortedPlayers[0];
                Player globalSecond = sortedPlayers[1];

                int currentIndex = 1;
                bool isTie = false;

                finalResultsFirstPlayerNumberText.text = currentIndex + ".";
                finalResultsFirstPlayerNameText.text = globalFirst.name;
                finalResultsFirstPlayerNameText.color = globalFirst.GetColor();
                finalResultsFirstPlayerScoreText.text = string.Empty + globalFirst.currentCash + "$";
                finalResultsFirstPlayerScoreText.color = globalFirst.currentCash < 0 ? Color.red : TextManager.defaultTextColor;
                
                // The rank number rises by one only when a player has strictly more cash than the
                // next one in the list. So equal totals share a rank: 50, 50, 30, 30 shows 1., 1.,
                // 2., 2., and 80, 50, 50 shows 1., 2., 2.
                if (globalFirst.currentCash > globalSecond.currentCash)
                {
                    currentIndex++;
                }
                else
                {
                    // isTie compares only the first two entries, so an equal total further down
                    // still gives the winner title.
                    isTie = true;
                }

                finalResultsSecondPlayerNumberText.text = currentIndex + ".";
                finalResultsSecondPlayerNameText.text = globalSecond.name;
                finalResultsSecondPlayerNameText.color = globalSecond.GetColor();
                finalResultsSecondPlayerScoreText.text = string.Empty + globalSecond.currentCash + "$";
                finalResultsSecondPlayerScoreText.color = globalSecond.currentCash < 0 ? Color.red : TextManager.defaultTextColor;

                if (GameInfoContainer.instance.GetNumberOfPlayers() > 2)
                {
                    Player globalThird = sortedPlayers[2];

                    if (globalSecond.currentCash > globalThird.currentCash)
                    {
                        currentIndex++;
                    }

                    finalResultsThirdPlayerNumberText.text = currentIndex + ".";
                    finalResultsThirdPlayerNameText.text = globalThird.name;
                    finalResultsThirdPlayerNameText.color = globalThird.GetColor();
                    finalResultsThirdPlayerScoreText.text = string.Empty + globalThird.currentCash + "$";
                    finalResultsThirdPlayerScoreText.color = globalThird.currentCash < 0 ? Color.red : TextManager.defaultTextColor;

                    if (GameInfoContainer.instance.GetNumberOfPlayers() > 3)
                    {
                        Player globalFourth = sortedPlayers[3];

                        if (globalThird.currentCash > globalFourth.currentCash)
                        {
                            currentIndex++;
                        }

                        finalResultsFourthPlayerNumberText.text = currentIndex + ".";
                        finalResultsFourthPlayerNameText.text = globalFourth.name;
                        finalResultsFourthPlayerNameText.color = globalFourth.GetColor();
                        finalResultsFourthPlayerScoreText.text = string.Empty + globalFourth.currentCash + "$";
                        finalResultsFourthPlayerScoreText.color = globalFourth.currentCash < 0 ? Color.red : TextManager.defaultTextColor;
                    } else
                    {
                        finalResultsFourthPlayerNumberText.text = string.Empty;
                        finalResultsFourthPlayerNameText.text = string.Empty;
                        finalResultsFourthPlayerScoreText.text = string.Empty;
                    }
                } else
                {
                    finalResultsThirdPlayerNumberText.text = string.Empty;
                    finalResultsThirdPlayerNameText.text = string.Empty;
                    finalResultsThirdPlayerScoreText.text = string.Empty;

                    finalResultsFourthPlayerNumberText.text = string.Empty;
                    finalResultsFourthPlayerNameText.text = string.Empty;
                    finalResultsFourthPlayerScoreText.text = string.Empty;
                }

                finalResultsTitleText.text = !isTie ? TextManager.instance.GetTextInCurrentLanguage("text_winner") : TextManager.instance.GetTextInCurrentLanguage("text_tie");

                finalResultsButtonText.text = TextManager.instance.GetTextInCurrentLanguage("text_finish");

                finalResultsScreen.SetActive(true);
                break;
        }

        stateChanged = false;
    }

    /// <summary>
    /// Builds a random permutation by drawing ids from 1 to numberOfPlayers and redrawing any id
    /// already used. The +1 is needed because Random.Range with int arguments excludes the maximum.
    /// With 3 players, draws 2, 2, 3, 1 give turn 0 to player 2, turn 1 to player 3 and turn 2 to
    /// player 1; with zero players nothing is added.
    /// </summary>
    private void SetTurnOrder()
    {
        turnOrder.Clear();
        int numberOfPlayers = GameInfoContainer.instance.GetNumberOfPlayers();

        for (int i = 0; i < numberOfPlayers; i++)
        {
            bool itemAdded = false;

            while (!itemAdded)
            {
                int rnd = UnityEngine.Random.Range(1, numberOfPlayers + 1);
                if (!turnOrder.ContainsValue(rnd))
                {
                    turnOrder.Add(i, rnd);
                    itemAdded = true;
                }
            }
        }
    }

    /// <summary>
    /// Draws without replacement from the first numberOfChoices decisions, so each slot gets a
    /// different one. With 3 choices the pool is [A, B, C]: drawing index 1 puts B in slot 0 and
    /// leaves [A, C], index 1 puts C in slot 1, and A fills slot 2. Slots are keyed by casting the
    /// loop index to Decision.
    /// </summary>
    private void MixDecisions(int numberOfChoices)
    {
        //determines which choice is assigned to which number
        choiceMixer.Clear();
        List<Decision> choices = new List<Decision>();
        choices.Add(Decision.DECISION_A);
        choices.Add(Decision.DECISION_B);
        if (numberOfChoices > 2) choices.Add(Decision.DECISION_C);
        if (numberOfChoices > 3) choices.Add(Decision.DECISION_D);

        for (int i = 0; i < numberOfChoices; i++)
        {
            int rnd = UnityEngine.Random.Range(0, choices.Count);
            Decision currentDecision = choices[rnd];
            choiceMixer.Add((Decision)i, currentDecision);
            choices.RemoveAt(rnd);
        }
    }

    /// <summary>
    /// Hides every screen object and the question header; a screen missing from this list would
    /// stay visible under the next one.
    /// </summary>
    private void DeactivateAll()
    {
        initialScreen.SetActive(false);

        passThePhoneScreen.SetActive(false);

        twoChoiceScreen.SetActive(false);

        threeChoiceScreen.SetActive(false);

        fourChoiceScreen.SetActive(false);

        inbewteenResultsScreen.SetActive(false);

        currentResultsScreen.SetActive(false);

        finalResultsScreen.SetActive(false);

        questionScreen.DisableAll();
    }
}
