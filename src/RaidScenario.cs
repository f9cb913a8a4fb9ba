/*
 * Scores a hiding scenario where each player picks one of two spots, and the spot more players
 * chose is the one that gets searched. Each CalculateWinnings overload tallies the picks for two,
 * three or four players and applies the same majority rule. Every player found in the searched
 * spot is charged -100. The outcome is also kept in two flags that GetDecisionText later reads to
 * add the caught text. That text is therefore only right after winnings have been calculated for
 * the current round, and a fresh instance shows no one as caught.
 */
using UnityEngine;

public class RaidScenario : GameScenario
{
    /// <summary>
    /// Set by CalculateWinnings: true when the under-the-bed spot (decision A) was the one
    /// searched; read by GetDecisionText.
    /// </summary>
    private bool caughtA = false;
    /// <summary>
    /// Counterpart of caughtA for the across-the-room spot (decision B); outside a tie, the two
    /// flags are set to opposite values.
    /// </summary>
    private bool caughtB = false;

    public RaidScenario()
    {
        initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene005_init");
        numberOfChoices = 2;
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        // Any decision other than A is counted as across the room, so the two counters always add
        // up to the number of players.
        int numberOfUnderTheBed = 0;
        int numberOfAcrossTheRoom = 0;

        if (decisionPlayerOne == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        // An even split, such as A for one player and B for the other, means no spot is searched,
        // so both flags are cleared along with the winnings.
        if (numberOfAcrossTheRoom == numberOfUnderTheBed)
        {
            // no one gets any losses
            caughtA = false;
            caughtB = false;
            winningsPlayerOne = 0;
            winningsPlayerTwo = 0;
            return;
        }

        // The spot more players picked is the one searched; with the tie already handled, exactly
        // one spot is chosen here.
        bool caughtUnderBed = numberOfUnderTheBed > numberOfAcrossTheRoom;

        // Remembered for GetDecisionText, so it only reflects the most recent CalculateWinnings
        // call; a tie clears both flags.
        caughtA = caughtUnderBed;
        caughtB = !caughtUnderBed;

        // Only players who hid in the searched spot lose 100; everyone else gets 0, so nobody ever
        // gains in this scenario.
        winningsPlayerOne = WasFound(caughtUnderBed, decisionPlayerOne) ? -100 : 0;
        winningsPlayerTwo = WasFound(caughtUnderBed, decisionPlayerTwo) ? -100 : 0;
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, 
                                            out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        int numberOfUnderTheBed = 0;
        int numberOfAcrossTheRoom = 0;

        if (decisionPlayerOne == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerThree == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        // Three picks always add up to three, so the counts can never be equal and this branch is
        // not taken; a majority always exists.
        if (numberOfAcrossTheRoom == numberOfUnderTheBed)
        {
            // no one gets any losses
            winningsPlayerOne = 0;
            winningsPlayerTwo = 0;
            winningsPlayerThree = 0;
            return;
        }

        // For example, A, A, B gives 2 under the bed against 1 across, so the bed is searched:
        // players one and two each get -100 and player three gets 0.
        bool caughtUnderBed = numberOfUnderTheBed > numberOfAcrossTheRoom;

        caughtA = caughtUnderBed;
        caughtB = !caughtUnderBed;

        winningsPlayerOne = WasFound(caughtUnderBed, decisionPlayerOne) ? -100 : 0;
        winningsPlayerTwo = WasFound(caughtUnderBed, decisionPlayerTwo) ? -100 : 0;
        winningsPlayerThree = WasFound(caughtUnderBed, decisionPlayerThree) ? -100 : 0;
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour,
                                            out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        int numberOfUnderTheBed = 0;
        int numberOfAcrossTheRoom = 0;

        if (decisionPlayerOne == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerThree == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        if (decisionPlayerFour == Decision.DECISION_A)
            numberOfUnderTheBed++;
        else
            numberOfAcrossTheRoom++;

        // With four players a 2 to 2 split is possible; it ties, and nobody is charged.
        if (numberOfAcrossTheRoom == numberOfUnderTheBed)
        {
            // no one gets any losses
            caughtA = false;
            caughtB = false;
            winningsPlayerOne = 0;
            winningsPlayerTwo = 0;
            winningsPlayerThree = 0;
            winningsPlayerFour = 0;
            return;
        }

        // For example, A, B, B, B gives 1 against 3, so across the room is searched and players
        // two to four each lose 100.
        bool caughtUnderBed = numberOfUnderTheBed > numberOfAcrossTheRoom;

        caughtA = caughtUnderBed;
        caughtB = !caughtUnderBed;

        winningsPlayerOne = WasFound(caughtUnderBed, decisionPlayerOne) ? -100 : 0;
        winningsPlayerTwo = WasFound(caughtUnderBed, decisionPlayerTwo) ? -100 : 0;
        winningsPlayerThree = WasFound(caughtUnderBed, decisionPlayerThree) ? -100 : 0;
        winningsPlayerFour = WasFound(caughtUnderBed, decisionPlayerFour) ? -100 : 0;
    }

    /// <summary>
    /// Answers whether a player with this decision was hiding in the spot that was searched.
    /// </summary>
    private bool WasFound(bool foundUnderBed, Decision decision)
    {
        // decision A == underTheBed ; decision B == acrossRoom
        if (foundUnderBed)
            return decision == Decision.DECISION_A;
        else
            return decision == Decision.DECISION_B;
    }

    /// <summary>
    /// Only A and B exist for this scenario; any other value is logged as an error and null is
    /// returned, so callers receive no text.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        switch(decision)
        {
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene005_choiceA");
            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene005_choiceB");
        }

        Debug.LogError(decision.ToString() + " does not exist for RaidScenario");

        return null;
    }

    /// <summary>
    /// The caught text is appended to the chosen spot's text only when that spot's flag was set by
    /// the last CalculateWinnings. With both flags false, as after a tie or before any round, only
    /// the base text is returned.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        switch (decision)
        {
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene005_decisionA") + (caughtA ? TextManager.instance.GetTextInCurrentLanguage("scene005_decisionBad") : string.Empty);
            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene005_decisionB") + (caughtB ? TextManager.instance.GetTextInCurrentLanguage("scene005_decisionBad") : string.Empty);
        }

        Debug.LogError(decision.ToString() + " does not exist for RaidScenario");

        return null;
    }
}
