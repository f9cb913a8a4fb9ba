/*
 * Scores a two-option round built around one randomly selected player. GetInitialMessage selects
 * that player and must run before CalculateWinnings and the text methods, which all compare player
 * IDs against it. CalculateWinnings sets leadAstray when the selected player picks B and pays
 * every other player from that flag and their own pick. It pays the selected player 50 for each
 * other player who picked A while leadAstray is false. The text methods give the selected player
 * and the rest different keys, and GetDecisionText reads leadAstray from the last scoring.
 */
using UnityEngine;

public class PlansScenario : GameScenario
{
    /// <summary>
    /// 1-based ID of the selected player, set only in GetInitialMessage. Until then it is 0, which
    /// no case in CalculateWinnings matches, so nobody is skipped and leadAstray stays false.
    /// </summary>
    private int chosenPlayerID;
    /// <summary>
    /// True when the selected player picked B in the last CalculateWinnings; each call resets it
    /// first.
    /// </summary>
    private bool leadAstray;

    public PlansScenario()
    {
        leadAstray = false;
        numberOfChoices = 2;
    }

    /// <summary>
    /// Selects the player for this round and builds the opening message around that player's name.
    /// Calling it again selects anew.
    /// </summary>
    public override string GetInitialMessage()
    {
        // Random.Range with int arguments excludes the upper bound. For 3 players it yields 0 to
        // 2, and the +1 shifts that to IDs 1 to 3, matching the 1-based cases below.
        chosenPlayerID = Random.Range(0, GameInfoContainer.instance.GetNumberOfPlayers()) + 1;

        string playerName = GameInfoContainer.instance.GetPlayerWithId(chosenPlayerID).name;

        // The initialMessage field is rebuilt on every call rather than set in the constructor,
        // because the name depends on the selection.
        initialMessage = playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene015_init");

        return initialMessage;
    }

    /// <summary>
    /// Two-player overload; the three- and four-player overloads repeat these steps with more
    /// cases.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        leadAstray = false;

        int counter = 0;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;

        // leadAstray must be known before the loop, since every other player's payout reads it.
        switch (chosenPlayerID)
        {
            case 1:
                leadAstray = decisionPlayerOne == Decision.DECISION_B;
                break;
            case 2:
                leadAstray = decisionPlayerTwo == Decision.DECISION_B;
                break;
        }

        // Walks player IDs 1 to 2 and skips the selected player, who is paid only after the loop,
        // from counter.
        for (int i = 1; i <= 2; i++)
        {
            if (chosenPlayerID == i)
            {
                continue;
            }

            switch (i)
            {
                case 1:
                    if (decisionPlayerOne == Decision.DECISION_A)
                    {
                        // Picking A pays 300 and adds 50 to the selected player's counter when not
                        // led astray. When led astray it costs 200 and adds nothing.
                        winningsPlayerOne = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        // Any other pick costs 200 when not led astray and pays nothing when led
                        // astray.
                        winningsPlayerOne = leadAstray ? 0 : -200;
                    }
                    break;
                case 2:
                    if (decisionPlayerTwo == Decision.DECISION_A)
                    {
                        winningsPlayerTwo = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerTwo = leadAstray ? 0 : -200;
                    }
                    break;
            }
        }

        // Runs last so that counter holds every other player's contribution; it overwrites the 0
        // set above.
        switch (chosenPlayerID)
        {
            case 1:
                winningsPlayerOne = counter;
                break;
            case 2:
                winningsPlayerTwo = counter;
                break;
        }
    }

    /// <summary>
    /// Example with three players: selected player 2 picks A, player one picks A, player three
    /// picks B. leadAstray is false, so player one gets 300 and adds 50, player three gets -200,
    /// and player two gets 50.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        leadAstray = false;

        int counter = 0;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;

        switch (chosenPlayerID)
        {
            case 1:
                leadAstray = decisionPlayerOne == Decision.DECISION_B;
                break;
            case 2:
                leadAstray = decisionPlayerTwo == Decision.DECISION_B;
                break;
            case 3:
                leadAstray = decisionPlayerThree == Decision.DECISION_B;
                break;
        }



        for (int i = 1; i <= 3; i++)
        {
            if (chosenPlayerID == i)
            {
                continue;
            }

            switch (i)
            {
                case 1:
                    if (decisionPlayerOne == Decision.DECISION_A)
                    {
                        winningsPlayerOne = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerOne = leadAstray ? 0 : -200;
                    }
                    break;
                case 2:
                    if (decisionPlayerTwo == Decision.DECISION_A)
                    {
                        winningsPlayerTwo = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerTwo = leadAstray ? 0 : -200;
                    }
                    break;
                case 3:
                    if (decisionPlayerThree == Decision.DECISION_A)
                    {
                        winningsPlayerThree = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerThree = leadAstray ? 0 : -200;
                    }
                    break;
            }
        }

        switch (chosenPlayerID)
        {
            case 1:
                winningsPlayerOne = counter;
                break;
            case 2:
                winningsPlayerTwo = counter;
                break;
            case 3:
                winningsPlayerThree = counter;
                break;
        }
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        leadAstray = false;

        int counter = 0;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;

        switch (chosenPlayerID)
        {
            case 1:
                leadAstray = decisionPlayerOne == Decision.DECISION_B;
                break;
            case 2:
                leadAstray = decisionPlayerTwo == Decision.DECISION_B;
                break;
            case 3:
                leadAstray = decisionPlayerThree == Decision.DECISION_B;
                break;
            case 4:
                leadAstray = decisionPlayerFour == Decision.DECISION_B;
                break;
        }

        for (int i = 1; i <= 4; i++)
        {
            if (chosenPlayerID == i)
            {
                continue;
            }

            switch (i)
            {
                case 1:
                    if (decisionPlayerOne == Decision.DECISION_A)
                    {
                        winningsPlayerOne = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        // In this four-player overload, a non-A pick pays 100 when led astray,
                        // where the two- and three-player overloads pay 0.
                        winningsPlayerOne = leadAstray ? 100 : -200;
                    }
                    break;
                case 2:
                    if (decisionPlayerTwo == Decision.DECISION_A)
                    {
                        winningsPlayerTwo = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerTwo = leadAstray ? 100 : -200;
                    }
                    break;
                case 3:
                    if (decisionPlayerThree == Decision.DECISION_A)
                    {
                        winningsPlayerThree = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerThree = leadAstray ? 100 : -200;
                    }
                    break;
                case 4:
                    if (decisionPlayerFour == Decision.DECISION_A)
                    {
                        winningsPlayerFour = leadAstray ? -200 : 300;
                        counter += leadAstray ? 0 : 50;
                    }
                    else
                    {
                        winningsPlayerFour = leadAstray ? 100 : -200;
                    }
                    break;
            }
        }

        // Example with four players: selected player 1 picks A and the other three all pick A.
        // counter reaches 150, so player one gets 150 and each of the others gets 300.
        switch (chosenPlayerID)
        {
            case 1:
                winningsPlayerOne = counter;
                break;
            case 2:
                winningsPlayerTwo = counter;
                break;
            case 3:
                winningsPlayerThree = counter;
                break;
            case 4:
                winningsPlayerFour = counter;
                break;
        }
    }

    /// <summary>
    /// The selected player gets the option texts whose keys end in 1, and everyone else gets the
    /// ones ending in 2.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        if (currentPlayerID == chosenPlayerID)
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_choiceA1");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_choiceB1");
            }
        }
        else
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_choiceA2");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_choiceB2");
            }
        }

        // Reached only by a decision other than A or B; logs an error and returns null.
        Debug.LogError(decision.ToString() + " does not exist for PlansScenario");
        return null;
    }

    /// <summary>
    /// The selected player's result text depends only on their own pick. Everyone else also gets an
    /// ending chosen from leadAstray, so CalculateWinnings must run first.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        if (currentPlayerID == chosenPlayerID)
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_decisionA1");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_decisionB1");
            }
        }
        else
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    // When leadAstray is set, A gets the bad ending and B the good one; when it is
                    // false the pairing flips.
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_decisionA2") + (leadAstray ? TextManager.instance.GetTextInCurrentLanguage("scene015_decisionA2Bad") : TextManager.instance.GetTextInCurrentLanguage("scene015_decisionA2Good"));

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene015_decisionB2") + (leadAstray ? TextManager.instance.GetTextInCurrentLanguage("scene015_decisionB2Good") : TextManager.instance.GetTextInCurrentLanguage("scene015_decisionB2Bad"));
            }
        }

        Debug.LogError(decision.ToString() + " does not exist for PlansScenario");
        return null;
    }
}
