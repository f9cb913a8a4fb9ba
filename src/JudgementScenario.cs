/*
 * Scores a scenario in which players either decide, by naming another player or taking DECISION_A,
 * or stay NULL, and supplies the localized texts for those options. Each CalculateWinnings
 * overload counts how many others named each player with B, C or D, using the same ascending-ID
 * target mapping as the text methods. Any player who decided gets 0. A NULL player gets 100 for
 * each time named, or -100 if nobody named them, so staying silent pays only when others point at
 * you.
 */
using UnityEngine;

public class JudgementScenario : GameScenario
{
    public JudgementScenario() : base()
    {
        base.initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene007_init");
        // One choice per player: A plus one for each other player.
        this.numberOfChoices = GameInfoContainer.instance.GetNumberOfPlayers();
    }

    /// <summary>
    /// Two-player version. The counting comes first and the payout second, because a NULL player's
    /// payout depends on what the other player chose.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo)
    {
        int score1 = 0;
        int score2 = 0;
        // Player one's B names player two and player two's B names player one; A and NULL name
        // nobody.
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
        // Any decision, A included, fixes the payout at 0 whatever the score.
        if (decisionPlayerOne != Decision.NULL)
        {
            winningsPlayerOne = 0;
        }
        else
        {
            // Scores only count up from zero, so <= 0 means nobody named this player. Example: one
            // is NULL and two picks B, so score1 = 1 and player one gets 100 while player two gets
            // 0; had two picked A, player one would get -100.
            winningsPlayerOne = score1 <= 0 ? -100 : score1 * 100;
        }

        if (decisionPlayerTwo != Decision.NULL)
        {
            winningsPlayerTwo = 0;
        }
        else
        {
            winningsPlayerTwo = score2 <= 0 ? -100 : score2 * 100;
        }
    }

    /// <summary>
    /// Three-player version of the same rule, with C added as the second other player.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        // Targets follow the other players in ascending ID: one's B and C name two and three,
        // two's name one and three, and three's name one and two.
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
        // Payouts are worked out separately for each player, so several NULL players can each gain
        // or lose. Example: one is NULL, two picks B and three picks B, so score1 = 2, giving 200,
        // 0 and 0.
        if (decisionPlayerOne != Decision.NULL)
        {
            winningsPlayerOne = 0;
        }
        else
        {
            winningsPlayerOne = score1 <= 0 ? -100 : score1 * 100;
        }

        if (decisionPlayerTwo != Decision.NULL)
        {
            winningsPlayerTwo = 0;
        }
        else
        {
            winningsPlayerTwo = score2 <= 0 ? -100 : score2 * 100;
        }

        if (decisionPlayerThree != Decision.NULL)
        {
            winningsPlayerThree = 0;
        }
        else
        {
            winningsPlayerThree = score3 <= 0 ? -100 : score3 * 100;
        }
    }

    /// <summary>
    /// Four-player version. D names the third other player: player four for players one to three,
    /// and player three for player four.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        int score4 = 0;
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
        // Example: one and two are NULL, three picks B and four picks C, so score1 = 1 and score2
        // = 1. Players one and two get 100 each, and three and four get 0.
        if (decisionPlayerOne != Decision.NULL)
        {
            winningsPlayerOne = 0;
        }
        else
        {
            winningsPlayerOne = score1 <= 0 ? -100 : score1 * 100;
        }

        if (decisionPlayerTwo != Decision.NULL)
        {
            winningsPlayerTwo = 0;
        }
        else
        {
            winningsPlayerTwo = score2 <= 0 ? -100 : score2 * 100;
        }

        if (decisionPlayerThree != Decision.NULL)
        {
            winningsPlayerThree = 0;
        }
        else
        {
            winningsPlayerThree = score3 <= 0 ? -100 : score3 * 100;
        }

        if (decisionPlayerFour != Decision.NULL)
        {
            winningsPlayerFour = 0;
        }
        else
        {
            winningsPlayerFour = score4 <= 0 ? -100 : score4 * 100;
        }
    }

    /// <summary>
    /// Builds a choice label. A uses its own alternative text, while B, C and D append a space and
    /// the target's name to the shared choice text, following the scoring's target mapping. For B
    /// any ID other than one maps to player one, for C any ID above two maps to player two, and for
    /// D any ID above three maps to player three. NULL and unknown values are logged and return
    /// null.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
    {
        string regularText = TextManager.instance.GetTextInCurrentLanguage("scene007_choice");
        switch (decision)
        {
            case Decision.NULL:
                Debug.LogError(decision.ToString() + " does not exist for JudgementScenario");
                return null;
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene007_choiceAlt");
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
                Debug.LogError(decision.ToString() + " does not exist for JudgementScenario");
                return null;
        }
    }

    /// <summary>
    /// Decision-text counterpart with the same mapping and error handling, so both labels for a
    /// decision name the same player.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
    {
        string regularText = TextManager.instance.GetTextInCurrentLanguage("scene007_decision");
        switch (decision)
        {
            case Decision.NULL:
                Debug.LogError(decision.ToString() + " does not exist for JudgementScenario");
                return null;
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene007_decisionAlt");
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
                Debug.LogError(decision.ToString() + " does not exist for JudgementScenario");
                return null;
        }
    }
}
