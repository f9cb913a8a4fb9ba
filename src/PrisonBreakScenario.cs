/*
 * Scores a two-option round around the player who comes first in GetSortedPlayers, whom
 * GetInitialMessage picks. That call must come before CalculateWinnings and the text methods. In
 * CalculateWinnings, the first-placed player picking B sets dealMade, and any other player picking
 * A sets rescueAttempted and is paid from dealMade. The first-placed player is then paid from both
 * flags together. Both flags stay in the instance so that GetDecisionText can build each player's
 * result text from the last scoring.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrisonBreakScenario : GameScenario
{
    /// <summary>
    /// ID of the first player in GetSortedPlayers, set in GetInitialMessage. Before that it is 0,
    /// which no CalculateWinnings case matches, so every player is paid 0 and both flags stay
    /// false.
    /// </summary>
    private int winningPlayerID;
    /// <summary>
    /// True when the first-placed player picked B in the last scoring.
    /// </summary>
    private bool dealMade;
    /// <summary>
    /// True when at least one other player picked A in the last scoring.
    /// </summary>
    private bool rescueAttempted;

    public PrisonBreakScenario()
    {
        // No opening text is set here; GetInitialMessage builds it once the first-placed player is
        // known.
        numberOfChoices = 2;
    }

    public override string GetInitialMessage()
    {
        // Takes whoever the sorted list puts first. On an empty list the index below throws
        // ArgumentOutOfRangeException.
        List<Player> players = GameInfoContainer.instance.GetSortedPlayers();

        winningPlayerID = players[0].id;

        string playerName = GameInfoContainer.instance.GetPlayerWithId(winningPlayerID).name;

        // The name appears twice, once before each of the two text pieces, each joined with a
        // single space.
        initialMessage = playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene011_init") + " " + playerName + " " + TextManager.instance.GetTextInCurrentLanguage("scene011_init2");

        return initialMessage;
    }

    /// <summary>
    /// Two-player overload; the other overloads repeat the same steps for every possible
    /// first-placed player.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        // Both flags are reset on each call, so an earlier round cannot leak into this one or into
        // GetDecisionText.
        dealMade = false;
        rescueAttempted = false;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;

        // Only the case matching winningPlayerID runs; any other value leaves all winnings at 0.
        switch (winningPlayerID)
        {
            case 1:
                // dealMade is set first because each rescuer's payout below reads it.
                dealMade = decisionPlayerOne == Decision.DECISION_B;
                // Another player picking A counts as a rescuer and gets 100 without a deal or -100
                // with one. Picking B leaves that player at 0.
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                // Runs after every rescuer check, since it reads rescueAttempted. The first-placed
                // player gets -200 for a deal with a rescue, -600 for a deal alone, 0 for a rescue
                // alone and -400 for neither.
                if (dealMade)
                {
                    winningsPlayerOne = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerOne = rescueAttempted ? 0 : -400;
                }
                break;
            case 2:
                dealMade = decisionPlayerTwo == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerTwo = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerTwo = rescueAttempted ? 0 : -400;
                }
                break;
        }
    }

    /// <summary>
    /// Example with three players: first-placed player 2 picks A, player one picks A, player three
    /// picks B. dealMade is false and rescueAttempted is true, so player one gets 100, player three
    /// 0 and player two 0.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        dealMade = false;
        rescueAttempted = false;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;

        switch (winningPlayerID)
        {
            case 1:
                dealMade = decisionPlayerOne == Decision.DECISION_B;
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                // rescueAttempted is only ever set to true, so one rescuer is enough; a second A
                // pick changes only that player's own payout.
                if (decisionPlayerThree == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerThree = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerOne = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerOne = rescueAttempted ? 0 : -400;
                }
                break;
            case 2:
                dealMade = decisionPlayerTwo == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (decisionPlayerThree == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerThree = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerTwo = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerTwo = rescueAttempted ? 0 : -400;
                }
                break;
            case 3:
                dealMade = decisionPlayerThree == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerThree = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerThree = rescueAttempted ? 0 : -400;
                }
                break;
        }
    }

    /// <summary>
    /// Example with four players: first-placed player 4 picks B and nobody else picks A. dealMade
    /// is true and rescueAttempted false, so player four gets -600 and the others 0.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        dealMade = false;
        rescueAttempted = false;

        winningsPlayerOne = 0;
        winningsPlayerTwo = 0;
        winningsPlayerThree = 0;
        winningsPlayerFour = 0;

        switch (winningPlayerID)
        {
            case 1:
                dealMade = decisionPlayerOne == Decision.DECISION_B;
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                if (decisionPlayerThree == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerThree = dealMade ? -100 : 100;
                }
                if (decisionPlayerFour == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerFour = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerOne = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerOne = rescueAttempted ? 0 : -400;
                }
                break;
            case 2:
                dealMade = decisionPlayerTwo == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (decisionPlayerThree == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerThree = dealMade ? -100 : 100;
                }
                if (decisionPlayerFour == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerFour = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerTwo = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerTwo = rescueAttempted ? 0 : -400;
                }
                break;
            case 3:
                dealMade = decisionPlayerThree == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                if (decisionPlayerFour == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerFour = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerThree = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerThree = rescueAttempted ? 0 : -400;
                }
                break;
            case 4:
                dealMade = decisionPlayerFour == Decision.DECISION_B;
                if (decisionPlayerOne == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerOne = dealMade ? -100 : 100;
                }
                if (decisionPlayerTwo == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerTwo = dealMade ? -100 : 100;
                }
                if (decisionPlayerThree == Decision.DECISION_A)
                {
                    rescueAttempted = true;
                    winningsPlayerThree = dealMade ? -100 : 100;
                }
                if (dealMade)
                {
                    winningsPlayerFour = rescueAttempted ? -200 : -600;
                }
                else
                {
                    winningsPlayerFour = rescueAttempted ? 0 : -400;
                }
                break;
        }
    }

    /// <summary>
    /// The first-placed player gets the option texts whose keys end in 2, and everyone else gets
    /// the ones ending in 1.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        if (currentPlayerID == winningPlayerID)
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_choiceA2");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_choiceB2");
            }
        }
        else
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_choiceA1");

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_choiceB1");
            }
        }

        // Reached only by a decision other than A or B; logs an error and returns null.
        Debug.LogError(decision.ToString() + " does not exist for PrisonBreakScenario");
        return null;
    }

    /// <summary>
    /// Reads the flags from the last CalculateWinnings, so it must be called after it.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        if (currentPlayerID == winningPlayerID)
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    // For the first-placed player, either pick gets the bad ending, after a space,
                    // when no one attempted a rescue, and the good ending otherwise.
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA2") + " " + (!rescueAttempted ? TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA2Bad") : TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA2Good"));

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_decisionB2") + " " + (!rescueAttempted ? TextManager.instance.GetTextInCurrentLanguage("scene011_decisionB2Bad") : TextManager.instance.GetTextInCurrentLanguage("scene011_decisionB2Good"));
            }
        }
        else
        {
            switch (decision)
            {
                case Decision.DECISION_A:
                    // For other players, A gets the good ending when no deal was made and the bad
                    // ending when one was. B gets its text with no ending.
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA1") + " " + (!dealMade ? TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA1Good") : TextManager.instance.GetTextInCurrentLanguage("scene011_decisionA1Bad"));

                case Decision.DECISION_B:
                    return TextManager.instance.GetTextInCurrentLanguage("scene011_decisionB1");
            }
        }

        // Same error path as GetChoiceText.
        Debug.LogError(decision.ToString() + " does not exist for PrisonBreakScenario");
        return null;
    }
}
