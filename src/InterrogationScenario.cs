/*
 * Scores a scenario in which each of two to four players either names another player or takes
 * DECISION_A, and supplies the localized texts for those options. Each CalculateWinnings overload
 * first checks two unanimous cases: if no player made a decision, everyone gets -50; if every
 * player made one, DECISION_A included, everyone gets -400. In every other case each DECISION_B, C
 * or D is mapped to a target player, and that player loses 100 for each time they are named.
 * GetChoiceText and GetDecisionText use the same decision-to-player mapping, so the label for a
 * decision names the player the scoring charges.
 */
using UnityEngine;

public class InterrogationScenario : GameScenario
{
    public InterrogationScenario() : base()
    {
        base.initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene002_init");
        // One choice per player: DECISION_A plus one decision for each other player. Three players
        // therefore get A, B and C, and four players get A through D.
        this.numberOfChoices = GameInfoContainer.instance.GetNumberOfPlayers();
    }

    /// <summary>
    /// Two-player version. Both NULL gives -50 each and both decided gives -400 each. The
    /// per-target count runs only when exactly one player decided, so it counts at most one
    /// accusation.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        int score1 = 0;
        int score2 = 0;
        // The test compares against Decision.NULL, so DECISION_A counts as a decision both here
        // and in the all-decided test.
        if (decisionPlayerOne == Decision.NULL && decisionPlayerTwo == Decision.NULL)
        {
            winningsPlayerOne = -50;
            winningsPlayerTwo = -50;
        }
        else if (decisionPlayerOne != Decision.NULL && decisionPlayerTwo != Decision.NULL)
        {
            // Every player decided, whatever they chose: each gets a flat -400, and no targets are
            // looked at.
            winningsPlayerOne = -400;
            winningsPlayerTwo = -400;
        }
        else
        {
            // Player one's B names player two, and player two's B names player one; A and NULL add
            // nothing. Example: one picks B and two is NULL, so score2 = 1, giving player one 0
            // and player two -100.
            switch (decisionPlayerOne)
            {
                case Decision.DECISION_B:
                    score2++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerTwo)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                default:
                    break;
            }
            winningsPlayerOne = -100 * score1;
            winningsPlayerTwo = -100 * score2;
        }
    }

    /// <summary>
    /// Three-player version. The unanimous checks need all three to be NULL or all three to be
    /// non-NULL, so any mix of silent and deciding players reaches the per-target count.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        if (decisionPlayerOne == Decision.NULL && decisionPlayerTwo == Decision.NULL && decisionPlayerThree == Decision.NULL)
        {
            winningsPlayerOne = -50;
            winningsPlayerTwo = -50;
            winningsPlayerThree = -50;
        }
        else if (decisionPlayerOne != Decision.NULL && decisionPlayerTwo != Decision.NULL && decisionPlayerThree != Decision.NULL)
        {
            winningsPlayerOne = -400;
            winningsPlayerTwo = -400;
            winningsPlayerThree = -400;
        }
        else
        {
            // Targets follow the other players in ascending ID. Player one's B and C name two and
            // three, two's name one and three, and three's name one and two. The switches must
            // match GetChoiceText, which names the same players.
            switch (decisionPlayerOne)
            {
                case Decision.DECISION_B:
                    score2++;
                    break;
                case Decision.DECISION_C:
                    score3++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerTwo)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                case Decision.DECISION_C:
                    score3++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerThree)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                case Decision.DECISION_C:
                    score2++;
                    break;
                default:
                    break;
            }

            // Each score counts accusations, so a player named twice gets -200. Example: one picks
            // B, two is NULL and three picks B, so score1 = 1 and score2 = 1, giving -100, -100
            // and 0. The silent player two can still be named.
            winningsPlayerOne = -100 * score1;
            winningsPlayerTwo = -100 * score2;
            winningsPlayerThree = -100 * score3;
        }
    }

    /// <summary>
    /// Four-player version. The same ascending-ID mapping now adds DECISION_D for the third other
    /// player.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {        
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        int score4 = 0;
        if (decisionPlayerOne == Decision.NULL && decisionPlayerTwo == Decision.NULL && decisionPlayerThree == Decision.NULL && decisionPlayerFour == Decision.NULL)
        {
            winningsPlayerOne = -50;
            winningsPlayerTwo = -50;
            winningsPlayerThree = -50;
            winningsPlayerFour = -50;
        }
        else if (decisionPlayerOne != Decision.NULL && decisionPlayerTwo != Decision.NULL && decisionPlayerThree != Decision.NULL && decisionPlayerFour != Decision.NULL)
        {
            winningsPlayerOne = -400;
            winningsPlayerTwo = -400;
            winningsPlayerThree = -400;
            winningsPlayerFour = -400;
        }
        else
        {
            // Player one's B, C and D name players two, three and four. Player two's name one,
            // three and four, player three's name one, two and four, and player four's name one,
            // two and three.
            switch (decisionPlayerOne)
            {
                case Decision.DECISION_B:
                    score2++;
                    break;
                case Decision.DECISION_C:
                    score3++;
                    break;
                case Decision.DECISION_D:
                    score4++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerTwo)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                case Decision.DECISION_C:
                    score3++;
                    break;
                case Decision.DECISION_D:
                    score4++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerThree)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                case Decision.DECISION_C:
                    score2++;
                    break;
                case Decision.DECISION_D:
                    score4++;
                    break;
                default:
                    break;
            }
            switch (decisionPlayerFour)
            {
                case Decision.DECISION_B:
                    score1++;
                    break;
                case Decision.DECISION_C:
                    score2++;
                    break;
                case Decision.DECISION_D:
                    score3++;
                    break;
                default:
                    break;
            }

            // A player named by all three others gets score 3 and -300, which is still above the
            // -400 of the everyone-decided case.
            winningsPlayerOne = -100 * score1;
            winningsPlayerTwo = -100 * score2;
            winningsPlayerThree = -100 * score3;
            winningsPlayerFour = -100 * score4;
        }
    }

    /// <summary>
    /// Builds a choice label. DECISION_A gets its own alternative text, while B, C and D append a
    /// space and the target player's name to the shared choice text. The target follows the same
    /// rule as CalculateWinnings, and the name is fetched from GameInfoContainer when the method is
    /// called.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        string regularText = TextManager.instance.GetTextInCurrentLanguage("scene002_choice");
        switch (decision)
        {
            // NULL has no label: it is logged as an error and null is returned, so callers must
            // handle a null string.
            case Decision.NULL:
                Debug.LogError(decision.ToString() + " does not exist for InterrogationScenario");
                return null;
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene002_choiceAlt");
            case Decision.DECISION_B:
                // Player one's B is player two; every other ID, not only two, maps to player one.
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(1).name;
                }
            case Decision.DECISION_C:
                // C is player three for players one and two; every other ID maps to player two.
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    case 2:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                }
            case Decision.DECISION_D:
                // D is player four for players one to three; every other ID maps to player three.
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 2:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 3:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                }
            default:
                Debug.LogError(decision.ToString() + " does not exist for InterrogationScenario");
                return null;
        }
    }

    /// <summary>
    /// Uses the same mapping and error handling as GetChoiceText, built on the decision text keys,
    /// so both labels for a decision name the same player.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        string regularText = TextManager.instance.GetTextInCurrentLanguage("scene002_decision");
        switch (decision)
        {
            case Decision.NULL:
                Debug.LogError(decision.ToString() + " does not exist for InterrogationScenario");
                return null;
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene002_decisionAlt");
            case Decision.DECISION_B:
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(1).name;
                }
            case Decision.DECISION_C:
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    case 2:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(2).name;
                }
            case Decision.DECISION_D:
                switch (currentPlayerID)
                {
                    case 1:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 2:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    case 3:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(4).name;
                    default:
                        return regularText + " " + GameInfoContainer.instance.GetPlayerWithId(3).name;
                }
            default:
                Debug.LogError(decision.ToString() + " does not exist for InterrogationScenario");
                return null;
        }
    }
}
