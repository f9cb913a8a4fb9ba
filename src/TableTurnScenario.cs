/*
 * Scores a round in which exactly one player receives 300, and each player's decision moves that
 * prize along the table. Every decision maps to a shift from 0 to 3, and the shifts are summed.
 * The sum taken modulo the player count picks the winner by seat, with a remainder of 0 giving
 * player one. The number of options equals the number of players. The option and result texts
 * switch between a two-player wording and a wording shared by larger games, reading the player
 * count from GameInfoContainer on each call.
 */
using UnityEngine;

public class TableTurnScenario : GameScenario
{
    public TableTurnScenario()
    {
        // The opening message names player one; if no player has id 1, the literal FirstPlayer is
        // used instead.
        Player playerOne = GameInfoContainer.instance.GetPlayerWithId(1);
        initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene008_init") + " " 
                        + (playerOne == null ? "FirstPlayer" : playerOne.name) + TextManager.instance.GetTextInCurrentLanguage("scene008_init2");
        // One option per player, so a four-player game offers decisions A to D.
        numberOfChoices = GameInfoContainer.instance.GetNumberOfPlayers();
    }

    public override QuestionBoxType getQuestionType()
    {
        return QuestionBoxType.TABLE_TURN;
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        // Two-player case: an even total leaves the prize with player one and an odd total passes
        // it to player two. For example, B and A give 1 + 0 = 1, which is odd, so player two gets
        // 300.
        int winningShiftAmount = 0;
        winningShiftAmount += GetShiftAmount(decisionPlayerOne);
        winningShiftAmount += GetShiftAmount(decisionPlayerTwo);

        int movementAmount = winningShiftAmount % 2;
        if (movementAmount == 0)
        {
            winningsPlayerOne = 300;
            winningsPlayerTwo = 0;
        }
        else
        {
            winningsPlayerOne = 0;
            winningsPlayerTwo = 300;
        }
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        int winningShiftAmount = 0;
        winningShiftAmount += GetShiftAmount(decisionPlayerOne);
        winningShiftAmount += GetShiftAmount(decisionPlayerTwo);
        winningShiftAmount += GetShiftAmount(decisionPlayerThree);

        // Shifts are never negative, so the remainder is 0, 1 or 2, and the default case covers
        // only 2. For example, B, C, A give 1 + 2 + 0 = 3 and 3 % 3 = 0, so player one wins.
        int movementAmount = winningShiftAmount%3;
        switch (movementAmount)
        {
            case 0:
                winningsPlayerOne = 300;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 0;
                break;
            case 1:
                winningsPlayerOne = 0;
                winningsPlayerTwo = 300;
                winningsPlayerThree = 0;
                break;
            default:
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 300;
                break;
        }
    }

    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, 
        out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        int winningShiftAmount = 0;
        winningShiftAmount += GetShiftAmount(decisionPlayerOne);
        winningShiftAmount += GetShiftAmount(decisionPlayerTwo);
        winningShiftAmount += GetShiftAmount(decisionPlayerThree);
        winningShiftAmount += GetShiftAmount(decisionPlayerFour);

        // For example, D, D, B, A give 3 + 3 + 1 + 0 = 7 and 7 % 4 = 3, which falls to the default
        // case and gives player four the 300.
        int movementAmount = winningShiftAmount % 4;
        switch (movementAmount)
        {
            case 0:
                winningsPlayerOne = 300;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 0;
                winningsPlayerFour = 0;
                break;
            case 1:
                winningsPlayerOne = 0;
                winningsPlayerTwo = 300;
                winningsPlayerThree = 0;
                winningsPlayerFour = 0;
                break;
            case 2:
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 300;
                winningsPlayerFour = 0;
                break;
            default:
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 0;
                winningsPlayerFour = 300;
                break;
        }
    }


    /// <summary>
    /// A moves the prize 0 seats, B 1, C 2 and D 3; any other decision also counts as 0.
    /// </summary>
    private int GetShiftAmount(Decision decision)
    {
        switch (decision)
        {
            case Decision.DECISION_B:
                return 1;
            case Decision.DECISION_C:
                return 2;
            case Decision.DECISION_D:
                return 3;
        }

        return 0;
    }

    /// <summary>
    /// A has the same text in every game size. With two players only B has its own text. With more
    /// players, B, C and D each join a shared prefix to their own suffix, so D in a two-player game
    /// reaches the error path.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        if (decision == Decision.DECISION_A)
            return TextManager.instance.GetTextInCurrentLanguage("scene008_choice");

        if (GameInfoContainer.instance.GetNumberOfPlayers() == 2)
        {
            if (decision == Decision.DECISION_B)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_choiceB");
        }
        else
        {
            if (decision == Decision.DECISION_B)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt2");
            if (decision == Decision.DECISION_C)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt3");
            if (decision == Decision.DECISION_D)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_choiceAlt4");
        }

        Debug.LogError(decision.ToString() + " does not exist for TableTurnScenario");

        return null;
    }

    /// <summary>
    /// Follows the same branching as GetChoiceText with the decision keys, so both methods must
    /// change together when a choice is added.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        if (decision == Decision.DECISION_A)
            return TextManager.instance.GetTextInCurrentLanguage("scene008_decision");

        if (GameInfoContainer.instance.GetNumberOfPlayers() == 2)
        {
            if (decision == Decision.DECISION_B)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_decisionB");
        }
        else
        {
            if (decision == Decision.DECISION_B)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt2");
            if (decision == Decision.DECISION_C)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt3");
            if (decision == Decision.DECISION_D)
                return TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt") + " "
                    + TextManager.instance.GetTextInCurrentLanguage("scene008_decisionAlt4");
        }


        // Decisions not matched above are logged and return null, leaving the caller with no text.
        Debug.LogError(decision.ToString() + " does not exist for TableTurnScenario");

        return null;
    }
}
