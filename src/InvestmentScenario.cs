/*
 * Scores a three-option scenario whose payoffs depend on whether all players matched and whether
 * anyone chose DECISION_C, and supplies the localized texts for A, B and C. Unanimous choices cost
 * everyone: -100 if all were NULL, -300 if all chose B, and -200 otherwise. If choices differ and
 * at least one is C, C players get 0, NULL players get -100 and the rest get -300. If choices
 * differ with no C, each NULL player gets 100 and every other player gets 300.
 */
using UnityEngine;

public class InvestmentScenario : GameScenario
{
    public InvestmentScenario() : base()
    {
        base.initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene004_init");
        // Fixed at three, matching the A, B and C texts below, whatever the player count.
        this.numberOfChoices = 3;
    }

    /// <summary>
    /// Two-player version. Example: A against B differ with no C, so both get 300; C against B
    /// gives 0 and -300; NULL against A gives 100 and 300.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    { 
        // This is plain equality, so two NULLs also take this branch and land on the -100 case.
        if (decisionPlayerOne == decisionPlayerTwo)
        {
            switch (decisionPlayerOne)
            {
                case Decision.NULL:
                    winningsPlayerOne = -100;
                    winningsPlayerTwo = -100;
                    break;
                case Decision.DECISION_B:
                    winningsPlayerOne = -300;
                    winningsPlayerTwo = -300;
                    break;
                // The default covers A and C when everyone picked the same one.
                default:
                    winningsPlayerOne = -200;
                    winningsPlayerTwo = -200;
                    break;
            }
        }
        else
        { 
            // A single C among differing choices settles every payoff. Each test checks C first
            // and then NULL, so any A or B here becomes -300.
            if (decisionPlayerOne == Decision.DECISION_C || decisionPlayerTwo == Decision.DECISION_C)
            {
                winningsPlayerOne = decisionPlayerOne == Decision.DECISION_C ? 0 : decisionPlayerOne == Decision.NULL ? -100 : -300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_C ? 0 : decisionPlayerTwo == Decision.NULL ? -100 : -300;
            }
            else
            {
                // Reached only with differing choices and no C, so the values are some mix of A, B
                // and NULL.
                winningsPlayerOne = decisionPlayerOne == Decision.NULL ? 100 : 300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.NULL ? 100 : 300;
            }
        }
    }

    /// <summary>
    /// Three-player version. The unanimity test needs all three to be equal, so two matching
    /// players and a third who differs fall through to the branches below. Example: A, A, NULL
    /// gives 300, 300 and 100.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        if (decisionPlayerOne == decisionPlayerTwo && decisionPlayerOne == decisionPlayerThree)
        {
            switch (decisionPlayerOne)
            {
                case Decision.NULL:
                    winningsPlayerOne = -100;
                    winningsPlayerTwo = -100;
                    winningsPlayerThree = -100;
                    break;
                case Decision.DECISION_B:
                    winningsPlayerOne = -300;
                    winningsPlayerTwo = -300;
                    winningsPlayerThree = -300;
                    break;
                default:
                    winningsPlayerOne = -200;
                    winningsPlayerTwo = -200;
                    winningsPlayerThree = -200;
                    break;
            }
        }
        else
        {
            if (decisionPlayerOne == Decision.DECISION_C || decisionPlayerTwo == Decision.DECISION_C || decisionPlayerThree == Decision.DECISION_C)
            {
                winningsPlayerOne = decisionPlayerOne == Decision.DECISION_C ? 0 : decisionPlayerOne == Decision.NULL ? -100 : -300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_C ? 0 : decisionPlayerTwo == Decision.NULL ? -100 : -300;
                winningsPlayerThree = decisionPlayerThree == Decision.DECISION_C ? 0 : decisionPlayerThree == Decision.NULL ? -100 : -300;
            }
            else
            {
                winningsPlayerOne = decisionPlayerOne == Decision.NULL ? 100 : 300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.NULL ? 100 : 300;
                winningsPlayerThree = decisionPlayerThree == Decision.NULL ? 100 : 300;
            }
        }
    }

    /// <summary>
    /// Four-player version of the same rules. Example: B, B, B, C differ and include C, so each B
    /// player gets -300 and the C player gets 0.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        if (decisionPlayerOne == decisionPlayerTwo && decisionPlayerOne == decisionPlayerThree && decisionPlayerOne == decisionPlayerFour)
        {
            switch (decisionPlayerOne)
            {
                case Decision.NULL:
                    winningsPlayerOne = -100;
                    winningsPlayerTwo = -100;
                    winningsPlayerThree = -100;
                    winningsPlayerFour = -100;
                    break;
                case Decision.DECISION_B:
                    winningsPlayerOne = -300;
                    winningsPlayerTwo = -300;
                    winningsPlayerThree = -300;
                    winningsPlayerFour = -300;
                    break;
                default:
                    winningsPlayerOne = -200;
                    winningsPlayerTwo = -200;
                    winningsPlayerThree = -200;
                    winningsPlayerFour = -200;
                    break;
            }
        }
        else
        {
            if (decisionPlayerOne == Decision.DECISION_C || decisionPlayerTwo == Decision.DECISION_C || decisionPlayerThree == Decision.DECISION_C || decisionPlayerFour == Decision.DECISION_C)
            {
                winningsPlayerOne = decisionPlayerOne == Decision.DECISION_C ? 0 : decisionPlayerOne == Decision.NULL ? -100 : -300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_C ? 0 : decisionPlayerTwo == Decision.NULL ? -100 : -300;
                winningsPlayerThree = decisionPlayerThree == Decision.DECISION_C ? 0 : decisionPlayerThree == Decision.NULL ? -100 : -300;
                winningsPlayerFour = decisionPlayerFour == Decision.DECISION_C ? 0 : decisionPlayerFour == Decision.NULL ? -100 : -300;
            }
            else
            {
                winningsPlayerOne = decisionPlayerOne == Decision.NULL ? 100 : 300;
                winningsPlayerTwo = decisionPlayerTwo == Decision.NULL ? 100 : 300;
                winningsPlayerThree = decisionPlayerThree == Decision.NULL ? 100 : 300;
                winningsPlayerFour = decisionPlayerFour == Decision.NULL ? 100 : 300;
            }
        }
    }

    /// <summary>
    /// Maps A, B and C to fixed text keys, and the label names no player. NULL and any other value,
    /// such as DECISION_D, log an error and return null.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        switch (decision)
        {
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_choiceA");
            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_choiceB");
            case Decision.DECISION_C:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_choiceC");
            default:
                Debug.LogError(decision.ToString() + " does not exist for InvestmentScenario");
                return null;
        }
    }

    /// <summary>
    /// Same pattern and error handling as GetChoiceText, reading the decision text keys.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        switch (decision)
        {
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_decisionA");
            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_decisionB");
            case Decision.DECISION_C:
                return TextManager.instance.GetTextInCurrentLanguage("scene004_decisionC");
            default:
                Debug.LogError(decision.ToString() + " does not exist for InvestmentScenario");
                return null;
        }
    }
}
