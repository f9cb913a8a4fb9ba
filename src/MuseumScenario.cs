/*
 * Scores a round in which each player picks one of four items (A to D), and anyone who shares a
 * pick with another player is caught. Each CalculateWinnings overload counts the picks per item
 * and stores one caught flag per item in the instance. It then pays every player from a fixed
 * table: 400, 250, 100 or 50 for A, B, C or D, or -100 when caught. GetDecisionText reads the
 * stored flags, so it shows the most recent CalculateWinnings call and must come after it in a
 * round. GetChoiceText needs no round state.
 */
using UnityEngine;

public class MuseumScenario : GameScenario
{
    /// <summary>
    /// Per-item result of the last CalculateWinnings call: true when two or more players picked
    /// that item. Every overload overwrites all four, so no flag carries over from an earlier
    /// round.
    /// </summary>
    private bool caughtA;
    private bool caughtB;
    private bool caughtC;
    private bool caughtD;

    /// <summary>
    /// Every flag starts false, so GetDecisionText called before any scoring appends no caught
    /// text.
    /// </summary>
    public MuseumScenario()
    {
        // The opening text is looked up once, at construction, not once per round.
        initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene010_init");
        // All four items are offered, whatever the player count.
        numberOfChoices = 4;

        caughtA = false;
        caughtB = false;
        caughtC = false;
        caughtD = false;
    }

    /// <summary>
    /// Two-player overload. The three- and four-player overloads below follow the same steps and
    /// table, with more decisions to count and pay.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        // Pick counts per item for this round; they are locals, so they start at zero on every
        // call.
        int counterA = 0;
        int counterB = 0;
        int counterC = 0;
        int counterD = 0;

        // Out parameters must be assigned. 0 is what a player gets for a decision outside A to D,
        // since neither the tally nor the payout switch handles one.
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;

        // Each decision adds to at most one counter; a decision other than A to D counts toward
        // nothing.
        if (decisionPlayerOne == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerOne == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerOne == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerOne == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerTwo == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerTwo == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerTwo == Decision.DECISION_D)
            counterD++;

        // Caught means more than one pick of the same item; a lone pick is safe. With two players,
        // a flag can only be set when both chose the same item, and then both lose.
        caughtA = counterA > 1;
        caughtB = counterB > 1;
        caughtC = counterC > 1;
        caughtD = counterD > 1;

        // The payout switches must run after the flags are set, since each case reads the flag for
        // its own item.
        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                // Example: A alone pays 400; A with the other player also on A gives -100 to both.
                winningsPlayerOne = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerOne = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerOne = caughtD ? -100 : 50;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerTwo = caughtD ? -100 : 50;
                break;
        }
    }

    /// <summary>
    /// Three-player overload with the same rules. Example: players one and two pick A and player
    /// three picks C, so counterA is 2 and counterC is 1. caughtA is true and caughtC is false,
    /// giving -100, -100 and 100.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        int counterA = 0;
        int counterB = 0;
        int counterC = 0;
        int counterD = 0;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;

        if (decisionPlayerOne == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerOne == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerOne == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerOne == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerTwo == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerTwo == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerTwo == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerThree == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerThree == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerThree == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerThree == Decision.DECISION_D)
            counterD++;

        // Two of three on one item catch both of them, and three on one item catch all three. A
        // player is unaffected only when nobody else took the same item.
        caughtA = counterA > 1;
        caughtB = counterB > 1;
        caughtC = counterC > 1;
        caughtD = counterD > 1;

        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                winningsPlayerOne = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerOne = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerOne = caughtD ? -100 : 50;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerTwo = caughtD ? -100 : 50;
                break;
        }

        // Player three is paid from the same shared flags, so the payout depends only on the item
        // and on whether anyone else took it.
        switch (decisionPlayerThree)
        {
            case Decision.DECISION_A:
                winningsPlayerThree = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerThree = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerThree = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerThree = caughtD ? -100 : 50;
                break;
        }
    }

    /// <summary>
    /// Four-player overload with the same rules. Example: picks A, B, B, D give counterB 2, so the
    /// two B players get -100, while A pays 400 and D pays 50.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        int counterA = 0;
        int counterB = 0;
        int counterC = 0;
        int counterD = 0;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;

        if (decisionPlayerOne == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerOne == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerOne == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerOne == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerTwo == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerTwo == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerTwo == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerTwo == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerThree == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerThree == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerThree == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerThree == Decision.DECISION_D)
            counterD++;

        if (decisionPlayerFour == Decision.DECISION_A)
            counterA++;
        else if (decisionPlayerFour == Decision.DECISION_B)
            counterB++;
        else if (decisionPlayerFour == Decision.DECISION_C)
            counterC++;
        else if (decisionPlayerFour == Decision.DECISION_D)
            counterD++;

        // When all four players pick valid items, nobody is caught only if each item is picked
        // exactly once.
        caughtA = counterA > 1;
        caughtB = counterB > 1;
        caughtC = counterC > 1;
        caughtD = counterD > 1;

        switch (decisionPlayerOne)
        {
            case Decision.DECISION_A:
                winningsPlayerOne = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerOne = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerOne = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerOne = caughtD ? -100 : 50;
                break;
        }

        switch (decisionPlayerTwo)
        {
            case Decision.DECISION_A:
                winningsPlayerTwo = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerTwo = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerTwo = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerTwo = caughtD ? -100 : 50;
                break;
        }

        switch (decisionPlayerThree)
        {
            case Decision.DECISION_A:
                winningsPlayerThree = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerThree = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerThree = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerThree = caughtD ? -100 : 50;
                break;
        }

        switch (decisionPlayerFour)
        {
            case Decision.DECISION_A:
                winningsPlayerFour = caughtA ? -100 : 400;
                break;
            case Decision.DECISION_B:
                winningsPlayerFour = caughtB ? -100 : 250;
                break;
            case Decision.DECISION_C:
                winningsPlayerFour = caughtC ? -100 : 100;
                break;
            case Decision.DECISION_D:
                winningsPlayerFour = caughtD ? -100 : 50;
                break;
        }
    }

    /// <summary>
    /// Builds an option label from the shared choice prefix, a space and the item's text. The
    /// player ID is unused because every player sees the same four options.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        string preText = TextManager.instance.GetTextInCurrentLanguage("scene010_choice");

        switch (decision)
        {
            case Decision.DECISION_A:
                return preText + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_chalice");

            case Decision.DECISION_B:
                return preText + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_urne");

            case Decision.DECISION_C:
                return preText + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_cup");

            case Decision.DECISION_D:
                return preText + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_spear");

            // A decision outside A to D logs an error and returns null, so the caller gets no text
            // for it.
            default:
                Debug.LogError(decision.ToString() + " does not exist for MuseumScenario");
                return null;
        }
    }

    /// <summary>
    /// Builds the result text from the most recent CalculateWinnings: good prefix, a space, the
    /// item text, then the caught text appended directly with no separating space when that item's
    /// flag is set. Like GetChoiceText, it ignores the player ID.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        string preTextGood = TextManager.instance.GetTextInCurrentLanguage("scene010_decisionGood");

        switch (decision)
        {
            case Decision.DECISION_A:
                return preTextGood + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_chalice") + (caughtA ? TextManager.instance.GetTextInCurrentLanguage("scene010_decisionBad") : string.Empty);

            case Decision.DECISION_B:
                return preTextGood + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_urne") + (caughtB ? TextManager.instance.GetTextInCurrentLanguage("scene010_decisionBad") : string.Empty);

            case Decision.DECISION_C:
                return preTextGood + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_cup") + (caughtC ? TextManager.instance.GetTextInCurrentLanguage("scene010_decisionBad") : string.Empty);

            case Decision.DECISION_D:
                return preTextGood + " " + TextManager.instance.GetTextInCurrentLanguage("scene010_spear") + (caughtD ? TextManager.instance.GetTextInCurrentLanguage("scene010_decisionBad") : string.Empty);

            // Same null-on-unknown behaviour as GetChoiceText.
            default:
                Debug.LogError(decision.ToString() + " does not exist for MuseumScenario");
                return null;
        }
    }
}
