/*
 * Runs a round in which one randomly drawn player either robs one other seat or stays out, while
 * every other player picks A or B. GetInitialMessage draws the player and must come first.
 * GetNumberOfChoices then gives the drawn player one option per seat and everyone else two. Each
 * CalculateWinnings overload finds the drawn player's pick, maps B, C or D to a target seat,
 * scores every other seat, and then overwrites the drawn player's result from the robbery flags.
 * B, C and D name the first, second and third other seat in ascending order, skipping the drawn
 * player; with seat 2 drawn, B is seat 1, C is seat 3 and D is seat 4.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class BullyScenario : GameScenario
{
    /// <summary>
    /// The 1-based seat of the drawn player, set only by GetInitialMessage and 0 before that.
    /// </summary>
    private int chosenPlayerID;
    /// <summary>
    /// Robbery state that the text methods read after scoring. The constructor starts both flags at
    /// true and robbedPlayerID at -1, a seat no loop reaches. The scoring methods only ever set the
    /// flags to false, never back to true.
    /// </summary>
    private bool robAttempted;
    private bool robSuccessful;
    private int robbedPlayerID;

	/// <summary>
	/// No numberOfChoices is set here, because GetNumberOfChoices is overridden to depend on which
	/// player asks.
	/// </summary>
	public BullyScenario()
	{
        robAttempted = true;
        robSuccessful = true;
        robbedPlayerID = -1;
	}

    /// <summary>
    /// The drawn player gets one option per seat: A to stay out, plus one robbery target for each
    /// other seat, so four players give 4 options (A to D). Everyone else gets A or B.
    /// </summary>
    public override int GetNumberOfChoices(int currentPlayerID)
    {
        if (currentPlayerID == chosenPlayerID)
        {
            return GameInfoContainer.instance.GetNumberOfPlayers();
        }
        else
        {
            return 2;
        }
    }

    public override string GetInitialMessage()
    {
        // Uses the same 1-to-N draw as BigScoopScenario: Random.Range excludes the upper bound,
        // and the +1 turns 0 to N-1 into a seat number.
        chosenPlayerID = UnityEngine.Random.Range(0, GameInfoContainer.instance.GetNumberOfPlayers()) + 1;
        string playerName = GameInfoContainer.instance.GetPlayerWithId(chosenPlayerID).name;
        this.initialMessage = playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene014_init");
        return this.initialMessage;
    }

    /// <summary>
    /// Two-player scoring. Winnings start at 0, the drawn player's pick is found, the other seat is
    /// scored as target or not, and the drawn player's value is written last. Example: seat 1 is
    /// drawn and picks B; if seat 2 picked B, it gets -300, robSuccessful stays true and seat 1
    /// gets 300. Had seat 2 picked A, it would get -50 and seat 1 would get -300.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;

        // Starts as player one's pick, so the variable is assigned even when chosenPlayerID
        // matches no case.
        Decision chosenPlayerDecision = decisionPlayerOne;
        switch(chosenPlayerID)
        {
            case 1:
                chosenPlayerDecision = decisionPlayerOne;
                break;
            case 2:
                chosenPlayerDecision = decisionPlayerTwo;
                break;
        }

        // A B from the drawn player targets the only other seat. An A clears robAttempted and
        // leaves robbedPlayerID as it was.
        if (chosenPlayerDecision == Decision.DECISION_B)
        {
            switch (chosenPlayerID)
            {
                case 1:
                    robbedPlayerID = 2;
                    break;
                default:
                    robbedPlayerID = 1;
                    break;
            }
        }
        else if (chosenPlayerDecision == Decision.DECISION_A)
        {
            robAttempted = false;
        }

        // Visits seats 1 and 2, skipping the drawn player, whose value is set after the loop.
        for (int i = 1; i < 3; i++)
        {
            if (i == chosenPlayerID)
            {
                continue;
            }

            // A targeted player who chose A pays 50 and makes the robbery fail; any other pick
            // loses 300.
            if (i == robbedPlayerID)
            {
                switch (i)
                {
                    case 1:
                        if (decisionPlayerOne == Decision.DECISION_A)
                        {
                            winningsPlayerOne = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerOne = -300;
                        }
                        break;
                    case 2:
                        if (decisionPlayerTwo == Decision.DECISION_A)
                        {
                            winningsPlayerTwo = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerTwo = -300;
                        }
                        break;
                }
            }
            else
            {
                // A player who is not targeted still pays 50 for choosing A, and 0 for anything
                // else.
                switch (i)
                {
                    case 1:
                        winningsPlayerOne = decisionPlayerOne != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 2:
                        winningsPlayerTwo = decisionPlayerTwo != Decision.DECISION_A ? 0 : -50;
                        break;
                }
            }
        }

        // Runs after the loop because robSuccessful is only known once the target's pick has been
        // checked. A successful robbery pays 300, a failed one costs 300, and with no attempt the
        // drawn player keeps 0.
        if (robAttempted)
        {
            switch (chosenPlayerID)
            {
                case 1:
                    winningsPlayerOne = !robSuccessful ? -300 : 300;
                    break;
                case 2:
                    winningsPlayerTwo = !robSuccessful ? -300 : 300;
                    break;
            }
        }
    }

    /// <summary>
    /// Three-player version of the same steps, where pick C adds a second possible target. Example:
    /// seat 3 is drawn and picks C, so seat 2 is robbed. If seat 2 chose B and seat 1 chose A, the
    /// results are -50, -300 and 300.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;

        Decision chosenPlayerDecision = decisionPlayerOne;
        switch (chosenPlayerID)
        {
            case 1:
                chosenPlayerDecision = decisionPlayerOne;
                break;
            case 2:
                chosenPlayerDecision = decisionPlayerTwo;
                break;
            case 3:
                chosenPlayerDecision = decisionPlayerThree;
                break;
        }

        switch (chosenPlayerDecision)
        {
            case Decision.DECISION_B:
                // B names the lowest other seat: seat 2 when seat 1 is drawn, otherwise seat 1.
                switch (chosenPlayerID)
                {
                    case 1:
                        robbedPlayerID = 2;
                        break;
                    default:
                        robbedPlayerID = 1;
                        break;
                }
                break;
            case Decision.DECISION_C:
                // C names the second other seat: seat 3 when the drawn seat is 1 or 2, otherwise
                // seat 2.
                switch (chosenPlayerID)
                {
                    case 1:
                        robbedPlayerID = 3;
                        break;
                    case 2:
                        robbedPlayerID = 3;
                        break;
                    default:
                        robbedPlayerID = 2;
                        break;
                }
                break;
            case Decision.DECISION_A:
                robAttempted = false;
                break;
        }

        // The upper bound of 4 makes the loop cover seats 1 to 3.
        for (int i = 1; i < 4; i++)
        {
            if (i == chosenPlayerID)
            {
                continue;
            }

            if (i == robbedPlayerID)
            {
                switch (i)
                {
                    case 1:
                        if (decisionPlayerOne == Decision.DECISION_A)
                        {
                            winningsPlayerOne = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerOne = -300;
                        }
                        break;
                    case 2:
                        if (decisionPlayerTwo == Decision.DECISION_A)
                        {
                            winningsPlayerTwo = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerTwo = -300;
                        }
                        break;
                    case 3:
                        if (decisionPlayerThree == Decision.DECISION_A)
                        {
                            winningsPlayerThree = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerThree = -300;
                        }
                        break;
                }
            }
            else
            {
                switch (i)
                {
                    case 1:
                        winningsPlayerOne = decisionPlayerOne != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 2:
                        winningsPlayerTwo = decisionPlayerTwo != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 3:
                        winningsPlayerThree = decisionPlayerThree != Decision.DECISION_A ? 0 : -50;
                        break;
                }
            }
        }

        if (robAttempted)
        {
            switch (chosenPlayerID)
            {
                case 1:
                    winningsPlayerOne = !robSuccessful ? -300 : 300;
                    break;
                case 2:
                    winningsPlayerTwo = !robSuccessful ? -300 : 300;
                    break;
                case 3:
                    winningsPlayerThree = !robSuccessful ? -300 : 300;
                    break;
            }
        }
    }

    /// <summary>
    /// Four-player version. D adds a third target, the loop covers seats 1 to 4, and the per-seat
    /// scoring is unchanged. Example: seat 4 is drawn and picks D, so seat 3 is robbed; if seat 3
    /// chose A, it gets -50, robSuccessful becomes false and seat 4 ends at -300.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;

        Decision chosenPlayerDecision = decisionPlayerOne;
        switch (chosenPlayerID)
        {
            case 1:
                chosenPlayerDecision = decisionPlayerOne;
                break;
            case 2:
                chosenPlayerDecision = decisionPlayerTwo;
                break;
            case 3:
                chosenPlayerDecision = decisionPlayerThree;
                break;
            case 4:
                chosenPlayerDecision = decisionPlayerFour;
                break;
        }

        switch (chosenPlayerDecision)
        {
            case Decision.DECISION_B:
                switch (chosenPlayerID)
                {
                    case 1:
                        robbedPlayerID = 2;
                        break;
                    default:
                        robbedPlayerID = 1;
                        break;
                }
                break;
            case Decision.DECISION_C:
                switch (chosenPlayerID)
                {
                    case 1:
                        robbedPlayerID = 3;
                        break;
                    case 2:
                        robbedPlayerID = 3;
                        break;
                    default:
                        robbedPlayerID = 2;
                        break;
                }
                break;
            case Decision.DECISION_D:
                // D names the third other seat: seat 4, unless the drawn seat is 4, in which case
                // seat 3.
                switch (chosenPlayerID)
                {
                    case 1:
                        robbedPlayerID = 4;
                        break;
                    case 2:
                        robbedPlayerID = 4;
                        break;
                    case 3:
                        robbedPlayerID = 4;
                        break;
                    default:
                        robbedPlayerID = 3;
                        break;
                }
                break;
            case Decision.DECISION_A:
                robAttempted = false;
                break;
        }

        // The upper bound of 5 makes the loop cover seats 1 to 4; only the robbed seat can turn
        // robSuccessful false.
        for (int i = 1; i < 5; i++)
        {
            if (i == chosenPlayerID)
            {
                continue;
            }

            if (i == robbedPlayerID)
            {
                switch (i)
                {
                    case 1:
                        if (decisionPlayerOne == Decision.DECISION_A)
                        {
                            winningsPlayerOne = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerOne = -300;
                        }
                        break;
                    case 2:
                        if (decisionPlayerTwo == Decision.DECISION_A)
                        {
                            winningsPlayerTwo = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerTwo = -300;
                        }
                        break;
                    case 3:
                        if (decisionPlayerThree == Decision.DECISION_A)
                        {
                            winningsPlayerThree = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerThree = -300;
                        }
                        break;
                    case 4:
                        if (decisionPlayerFour == Decision.DECISION_A)
                        {
                            winningsPlayerFour = -50;
                            robSuccessful = false;
                        }
                        else
                        {
                            winningsPlayerFour = -300;
                        }
                        break;
                }
            }
            else
            {
                switch (i)
                {
                    case 1:
                        winningsPlayerOne = decisionPlayerOne != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 2:
                        winningsPlayerTwo = decisionPlayerTwo != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 3:
                        winningsPlayerThree = decisionPlayerThree != Decision.DECISION_A ? 0 : -50;
                        break;
                    case 4:
                        winningsPlayerFour = decisionPlayerFour != Decision.DECISION_A ? 0 : -50;
                        break;
                }
            }
        }

        if (robAttempted)
        {
            switch (chosenPlayerID)
            {
                case 1:
                    winningsPlayerOne = !robSuccessful ? -300 : 300;
                    break;
                case 2:
                    winningsPlayerTwo = !robSuccessful ? -300 : 300;
                    break;
                case 3:
                    winningsPlayerThree = !robSuccessful ? -300 : 300;
                    break;
                case 4:
                    winningsPlayerFour = !robSuccessful ? -300 : 300;
                    break;
            }
        }
    }

    /// <summary>
    /// The drawn player sees A as a fixed label, and B, C and D as a shared robbery prefix followed
    /// by the target's name. The switches on currentPlayerID repeat the seat mapping used in
    /// CalculateWinnings, so each label names the seat that pick would rob.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
	{
        if (currentPlayerID == chosenPlayerID)
        {
            // Use the chosen player's copy of the decision texts
            string firstPartString = TextManager.instance.GetTextInCurrentLanguage("scene014_choiceB1");
            
            // One localized prefix is shared by all three robbery options; only the appended name
            // differs.
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene014_choiceA1");
                
                case Decision.DECISION_B:
                    switch (currentPlayerID)
                    {
                        // If the choice is DECISION_B the chosen player will rob the OTHER player
                        case 1:
                            // With seat 1 drawn, B names seat 2; with any other drawn seat, it
                            // names seat 1.
                            return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                        default:
                            return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(1).name;
                    }

                case Decision.DECISION_C:
                // Same C mapping as in scoring: seat 3 for drawn seats 1 and 2, otherwise seat 2.
                switch (currentPlayerID)
                {
                    case 1:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    case 2:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    default:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                }

                case Decision.DECISION_D:
                // Same D mapping as in scoring: seat 4 unless seat 4 is drawn, in which case seat
                // 3.
                switch (currentPlayerID)
                {
                    case 1:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 2:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 3:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    default:
                        return firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                }

                default:
			        Debug.LogError(decision.ToString() + " does not exist for BullyScenario");
			        return null;
            }
        }
        else
        {
            // Other players see two fixed labels, matching the 2 options GetNumberOfChoices gives
            // them.
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene014_choiceA2");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene014_choiceB2");
                default:
                    Debug.LogError(decision.ToString() + " does not exist for BullyScenario");
                    return null;
            }
        }
    }

    /// <summary>
    /// The drawn player's text uses the same prefix-and-name pattern as GetChoiceText. The failure
    /// fragment is added when the robbery failed, so this must run after CalculateWinnings has set
    /// robSuccessful.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
	{
        if (currentPlayerID == chosenPlayerID)
        {
            // Use the chosen player's copy of the decision texts
            string firstPartString = TextManager.instance.GetTextInCurrentLanguage("scene014_decisionB1");
            
            // Robbery picks only build the string here and break out; the shared return below adds
            // the outcome. A value outside A to D falls through and returns the prefix with no
            // name.
            switch (decision)
            {
                case Decision.DECISION_B:
                    switch (currentPlayerID)
                    {
                        case 1:
                            firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                            break;
                        default:
                            firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(1).name;
                            break;
                    }
                break;

                case Decision.DECISION_C:
                switch (currentPlayerID)
                {
                    case 1:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                        break;
                    case 2:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                        break;
                    default:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                        break;
                }
                break;

                case Decision.DECISION_D:
                switch (currentPlayerID)
                {
                    case 1:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                        break;
                    case 2:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                        break;
                    case 3:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                        break;
                    default:
                        firstPartString = firstPartString + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                        break;
                }
                break;
                
                // A returns before the failure suffix, so the suffix can only follow a robbery
                // text.
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene014_decisionA1");
            }

            // The failure fragment is joined directly, with no space in between; when
            // robSuccessful is true, the prefix and name are returned alone.
            return !robSuccessful ? firstPartString + TextManager.instance.GetTextInCurrentLanguage("scene014_decisionB1Bad") : firstPartString;
        } 
        else
        {
            // Use the other player's copy of the decision texts
            switch (decision)
            {
                // An A pick gets the same text whether or not that player was targeted.
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene014_decisionA2");

                case Decision.DECISION_B:
                    string resultString = string.Empty;
                    resultString += TextManager.instance.GetTextInCurrentLanguage("scene014_decisionB2");

                    // Only the player at robbedPlayerID gets the bad fragment, and only when the
                    // robbery succeeded; a B player who was not targeted sees just the base text.
                    if (currentPlayerID == robbedPlayerID)
                    {
                        resultString += robSuccessful ? TextManager.instance.GetTextInCurrentLanguage("scene014_decisionB2Bad") : String.Empty;
                    }
                    return resultString;
                default:
                    Debug.LogError(decision.ToString() + " does not exist for BullyScenario");
                    return null;

            }
        }
    }
}
