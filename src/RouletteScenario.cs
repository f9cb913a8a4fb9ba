/*
 * Runs a roulette round in which each player bets on red, black or green and wins a fixed amount
 * if the spin lands on their colour. The colour is drawn once when the scenario is built. Every
 * CalculateWinnings overload, GetChoiceText and GetDecisionText in the same instance therefore
 * agree on one spin, and a new spin needs a new instance. Winnings are worked out for each player
 * on their own, with no interaction between players: 400 for a correct red or black bet, 1000 for
 * a correct green bet and 0 otherwise.
 */
using UnityEngine;

public class RouletteScenario : GameScenario
{
    /// <summary>
    /// Private to this class; throughout, decision A maps to RED, B to BLACK and C to GREEN.
    /// </summary>
    private enum ROULETTE_COLOR { RED, BLACK, GREEN};

    /// <summary>
    /// Set only in the constructor, so it stays fixed for the life of the instance.
    /// </summary>
    private ROULETTE_COLOR winningColor;

    public RouletteScenario()
    {
        initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene009_init");
        numberOfChoices = 3;

        // The integer overload of Random.Range excludes the upper bound, so values run from 0 to
        // 36, giving 37 pockets.
        int randomValue = Random.Range(0, 37);
        // Only 0 gives green, a 1 in 37 chance. Of the values 1 to 36, the 18 even ones give red
        // and the 18 odd ones black, so red and black each come up 18 times in 37. For example, 14
        // gives red and 7 gives black.
        if (randomValue == 0)
            winningColor = ROULETTE_COLOR.GREEN;
        else
            winningColor = (randomValue % 2 == 0) ? ROULETTE_COLOR.RED : ROULETTE_COLOR.BLACK;
    }

    /// <summary>
    /// Selects the ROULETTE layout of the question box for this scenario.
    /// </summary>
    public override QuestionBoxType getQuestionType()
    {
        return QuestionBoxType.ROULETTE;
    }

    /// <summary>
    /// Each player starts at 0, so any decision outside A, B and C pays nothing; otherwise the
    /// chosen colour is compared with the drawn one. For example, with green drawn, a player on C
    /// gets 1000 and a player on A gets 0.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;

        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                // A green win pays 1000. At 1 in 37 its expected payout is about 27 per bet,
                // against about 195 for red or black at 18 in 37 times 400.
                winningsPlayerOne = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }
    }

    /// <summary>
    /// Same per-player rule as the two-player overload, applied to a third player; no player's
    /// result depends on another's.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;

        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerThree)
        {
            case Decision.DECISION_A:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }
    }

    /// <summary>
    /// Four-player form of the same rule; several players may win on one spin. For example, two red
    /// bets both get 400 when red is drawn.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour,
        out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;

        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerOne = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerThree)
        {
            case Decision.DECISION_A:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerThree = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }

        switch (decisionPlayerFour)
        {
            case Decision.DECISION_A:
                winningsPlayerFour = winningColor == ROULETTE_COLOR.RED ? 400 : 0;
                break;
            case Decision.DECISION_B:
                winningsPlayerFour = winningColor == ROULETTE_COLOR.BLACK ? 400 : 0;
                break;
            case Decision.DECISION_C:
                winningsPlayerFour = winningColor == ROULETTE_COLOR.GREEN ? 1000 : 0;
                break;
        }
    }

    /// <summary>
    /// Builds the option label from a shared prefix, a space and the colour name; values other than
    /// A, B and C are logged and give null.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        string choiceText = TextManager.instance.GetTextInCurrentLanguage("scene009_choice");

        switch(decision)
        {
            case Decision.DECISION_A:
                return choiceText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_red");
            case Decision.DECISION_B:
                return choiceText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_black");
            case Decision.DECISION_C:
                return choiceText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_green");
        }

        Debug.LogError(decision.ToString() + " does not exist for RouletteScenario");

        return null;
    }

    /// <summary>
    /// Picks the win or loss prefix by comparing the decision's colour with the drawn one, then
    /// appends that colour's name. It reads only the drawn colour, so it gives the same result
    /// whether or not CalculateWinnings has been called.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        string decisionText = TextManager.instance.GetTextInCurrentLanguage("scene009_decisionWin");
        string decisionTextLos = TextManager.instance.GetTextInCurrentLanguage("scene009_decisionLos");

        switch (decision)
        {
            case Decision.DECISION_A:
                // For example, if black was drawn, a player on A is shown the loss prefix followed
                // by the red colour name.
                if (winningColor == ROULETTE_COLOR.RED)
                    return decisionText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_red");
                else
                    return decisionTextLos + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_red");
            case Decision.DECISION_B:
                if (winningColor == ROULETTE_COLOR.BLACK)
                    return decisionText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_black");
                else
                    return decisionTextLos + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_black");
            case Decision.DECISION_C:
                if (winningColor == ROULETTE_COLOR.GREEN)
                    return decisionText + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_green");
                else
                    return decisionTextLos + " " + TextManager.instance.GetTextInCurrentLanguage("scene009_green");
        }

        // Reached only for decisions outside A, B and C; the caller gets null after the error is
        // logged.
        Debug.LogError(decision.ToString() + " does not exist for RouletteScenario");

        return null;
    }

}
