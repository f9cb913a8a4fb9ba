/*
 * Runs a round in which one randomly drawn player starts with a pot of 600 (900 with four players)
 * and picks A or B, while every other player also picks A or B. Payoffs depend on the drawn
 * player's pick against each other pick. GetInitialMessage draws that player and must run first,
 * because CalculateWinnings and both text methods compare against chosenPlayerID. Each
 * CalculateWinnings overload reorders the seats so the drawn player comes first, then passes them
 * to a matching CalculateForDecision. Results come back through reordered out parameters.
 * CalculateForDecision also records moneyShared and stealAttempted, which GetDecisionText reads,
 * so decision texts are only right after winnings are computed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class BigScoopScenario : GameScenario
{
    /// <summary>
    /// The 1-based seat of the drawn player. It stays 0 until GetInitialMessage runs, and 0 matches
    /// no case in the CalculateWinnings switches, so every player would get 0.
    /// </summary>
    private int chosenPlayerID;
    /// <summary>
    /// True when the drawn player picked A in the last computed round; it selects the good or bad
    /// wording for the other players in GetDecisionText.
    /// </summary>
    private bool moneyShared;
    /// <summary>
    /// True when any other player picked A in the last computed round. It is reset at the start of
    /// each CalculateWinnings and is only set to true inside CalculateForDecision.
    /// </summary>
    private bool stealAttempted;

	/// <summary>
	/// Only the choice count is set here; the opening message needs the drawn player's name, so it
	/// is built in GetInitialMessage.
	/// </summary>
	public BigScoopScenario()
	{
		this.numberOfChoices = 2;
	}

    public override string GetInitialMessage()
    {
        // Random.Range with int bounds excludes the upper bound, so this yields 0 to N-1, and the
        // +1 turns that into a seat from 1 to N. With three players, a roll of 2 picks seat 3.
        chosenPlayerID = UnityEngine.Random.Range(0, GameInfoContainer.instance.GetNumberOfPlayers()) + 1;
        string playerName = GameInfoContainer.instance.GetPlayerWithId(chosenPlayerID).name;
        // The drawn player's name appears twice, once before each localized fragment.
        this.initialMessage = playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene013_init") + " " + playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene013_init2");
        return this.initialMessage;
    }

    /// <summary>
    /// The flags are cleared and the outputs zeroed first. That way a seat number with no case,
    /// such as 0, still leaves every out parameter assigned, and flags from an earlier round cannot
    /// reach the texts.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        moneyShared = false;
        stealAttempted = false;
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        switch (chosenPlayerID)
        {
            case 1:
                CalculateForDecision(decisionPlayerOne, decisionPlayerTwo, out winningsPlayerOne, out winningsPlayerTwo);
                break;
            case 2:
                // Swapping both the decisions and the out targets puts the drawn player in the
                // target slot, while results still land on the right seats.
                CalculateForDecision(decisionPlayerTwo, decisionPlayerOne, out winningsPlayerTwo, out winningsPlayerOne);
                break;
        }
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        moneyShared = false;
        stealAttempted = false;
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        switch (chosenPlayerID)
        {
            case 1:
                CalculateForDecision(decisionPlayerOne, decisionPlayerTwo, decisionPlayerThree, out winningsPlayerOne, out winningsPlayerTwo, out winningsPlayerThree);
                break;
            case 2:
                CalculateForDecision(decisionPlayerTwo, decisionPlayerOne, decisionPlayerThree, out winningsPlayerTwo, out winningsPlayerOne, out winningsPlayerThree);
                break;
            case 3:
                // The other players always follow in ascending seat order, so otherA is the lowest
                // remaining seat; with seat 3 drawn, otherA is seat 1 and otherB is seat 2.
                CalculateForDecision(decisionPlayerThree, decisionPlayerOne, decisionPlayerTwo, out winningsPlayerThree, out winningsPlayerOne, out winningsPlayerTwo);
                break;
        }
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        moneyShared = false;
        stealAttempted = false;
        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;
        switch (chosenPlayerID)
        {
            case 1:
                CalculateForDecision(decisionPlayerOne, decisionPlayerTwo, decisionPlayerThree, decisionPlayerFour, out winningsPlayerOne, out winningsPlayerTwo, out winningsPlayerThree, out winningsPlayerFour);
                break;
            case 2:
                CalculateForDecision(decisionPlayerTwo, decisionPlayerOne, decisionPlayerThree, decisionPlayerFour, out winningsPlayerTwo, out winningsPlayerOne, out winningsPlayerThree, out winningsPlayerFour);
                break;
            case 3:
                CalculateForDecision(decisionPlayerThree, decisionPlayerOne, decisionPlayerTwo, decisionPlayerFour, out winningsPlayerThree, out winningsPlayerOne, out winningsPlayerTwo, out winningsPlayerFour);
                break;
            case 4:
                CalculateForDecision(decisionPlayerFour, decisionPlayerOne, decisionPlayerTwo, decisionPlayerThree, out winningsPlayerFour, out winningsPlayerOne, out winningsPlayerTwo, out winningsPlayerThree);
                break;
        }
    }

    /// <summary>
    /// Scores the drawn player against one other, with the target starting at 600. A steal by the
    /// other (A) costs the stealer 100 if the target shared, or takes 300 of the pot if not. A
    /// non-stealing other gets 100 from the target only when the target shared. Example: target A
    /// and other B give 500 and 100; target B and other A give 300 and 300; target B and other B
    /// give 600 and 0.
    /// </summary>
    private void CalculateForDecision(Decision targetPlayerDecision, Decision otherA, out int winningsTarget, out int winningsA)
    {
        moneyShared = targetPlayerDecision == Decision.DECISION_A;
        winningsTarget = 600;
        winningsA = 0;

        if (otherA == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            // A steal against a sharing target costs the stealer 100 and leaves the target's 600
            // untouched.
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsA = -100;
            }
            else
            {
                winningsA = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            winningsTarget -= 100;
            winningsA = 100;
        }
    }

    /// <summary>
    /// Applies the two-player rule to each other player in turn, against one 600 pot. Each branch
    /// only subtracts from the target, so the order of the steps does not change the result.
    /// Example: target A with others A and B gives 500, -100 and 100; target B with both others A
    /// gives 0, 300 and 300.
    /// </summary>
    private void CalculateForDecision(Decision targetPlayerDecision, Decision otherA, Decision otherB, out int winningsTarget, out int winningsA, out int winningsB)
    {
        moneyShared = targetPlayerDecision == Decision.DECISION_A;
        winningsTarget = 600;
        winningsA = 0;
        winningsB = 0;

        if (otherA == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsA = -100;
            }
            else
            {
                winningsA = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            // Will only be called if sharing
            winningsTarget -= 100;
            winningsA = 100;
        }

        if (otherB == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsB = -100;
            }
            else
            {
                winningsB = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            // Will only be called if sharing
            winningsTarget -= 100;
            winningsB = 100;
        }
    }

    /// <summary>
    /// The four-player version starts the pot at 900. A non-sharing target robbed by all three
    /// others ends at 0, and a sharing target facing three non-stealers ends at 600 while each of
    /// them gets 100.
    /// </summary>
    private void CalculateForDecision(Decision targetPlayerDecision, Decision otherA, Decision otherB, Decision otherC, out int winningsTarget, out int winningsA, out int winningsB, out int winningsC)
    {
        moneyShared = targetPlayerDecision == Decision.DECISION_A;
        winningsTarget = 900;
        winningsA = 0;
        winningsB = 0;
        winningsC = 0;

        if (otherA == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsA = -100;
            }
            else
            {
                winningsA = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            // Will only be called if sharing
            winningsTarget -= 100;
            winningsA = 100;
        }

        if (otherB == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsB = -100;
            }
            else
            {
                winningsB = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            // Will only be called if sharing
            winningsTarget -= 100;
            winningsB = 100;
        }

        if (otherC == Decision.DECISION_A)
        {
            // Handle when the other player is trying to steal
            stealAttempted = true;
            if (moneyShared)
            {
                // Subtract 100 from other player for trying to steal
                winningsC = -100;
            }
            else
            {
                winningsC = 300;
                winningsTarget -= 300;
            }
        }
        else if (moneyShared)
        {
            // Will only be called if sharing
            winningsTarget -= 100;
            winningsC = 100;
        }
    }

    public override string GetChoiceText(Decision decision, int currentPlayerID)
	{
        // The drawn player and everyone else see different labels for the same A and B values,
        // chosen by comparing against chosenPlayerID.
        if (currentPlayerID == chosenPlayerID)
        {
            // Use the chosen player's copy of the decision texts
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_choiceA1");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_choiceB1");
                default:
			        Debug.LogError(decision.ToString() + " does not exist for BigScoopScenario");
			        return null;

            }
        }
        else
        {
            // Use the other player's copy of the choice texts
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_choiceA2");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_choiceB2");
                default:
                    Debug.LogError(decision.ToString() + " does not exist for BigScoopScenario");
                    return null;

            }
        }
        
	}

    public override string GetDecisionText(Decision decision, int currentPlayerID)
	{
        // Must run after CalculateWinnings, because it reads moneyShared and stealAttempted from
        // that round.
        if (currentPlayerID == chosenPlayerID)
        {
            // Use the chosen player's copy of the decision texts
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_decisionA1");

                case Decision.DECISION_B:
                    // A B from the drawn player gets the extra fragment only when someone stole;
                    // otherwise an empty string follows the space.
                    return TextManager.instance.GetTextInCurrentLanguage("scene013_decisionB1") + " " + (stealAttempted ? TextManager.instance.GetTextInCurrentLanguage("scene013_decisionB1Bad") : string.Empty);
                default:
			        Debug.LogError(decision.ToString() + " does not exist for BigScoopScenario");
			        return null;
              
            }
        }
        else
        {
            // Use the other player's copy of the decision texts
            switch (decision)
            {
                case Decision.DECISION_A:
                    // For the other players, the wording depends on the drawn player's pick. When
                    // moneyShared is true, a stealer gets the bad text and a B player the good
                    // text; when it is false, this is reversed.
                    return moneyShared ? TextManager.instance.GetTextInCurrentLanguage("scene013_decisionA2Bad") : TextManager.instance.GetTextInCurrentLanguage("scene013_decisionA2Good");

                case Decision.DECISION_B:
                    return moneyShared ? TextManager.instance.GetTextInCurrentLanguage("scene013_decisionB2Good") : TextManager.instance.GetTextInCurrentLanguage("scene013_decisionB2Bad");
                default:
			        Debug.LogError(decision.ToString() + " does not exist for BigScoopScenario");
			        return null;
              
            }
        }
        
	}
}
