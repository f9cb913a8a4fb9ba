/*
 * Scores a three-option round for two, three or four players and supplies the localized texts for
 * each option. The constructor fixes the opening message and the choice count, and there is one
 * CalculateWinnings overload per player count, each writing one out value per player in seat
 * order. Payoffs depend only on the picks made: a unanimous round pays 0 on A or C and -200 on B.
 * In a mixed round, any C pays 0 to the C players and -100 to everyone else. A pure A/B mix pays
 * 100 per A and 300 per B.
 */
using UnityEngine;
using UnityEngine.UI;


public class BankRobberyScenario : GameScenario
{
	/// <summary>
	/// Looks up the opening text once, at construction; a numberOfChoices of 3 matches the A, B and
	/// C keys that the text methods handle.
	/// </summary>
	public BankRobberyScenario()
	{
		this.initialMessage = TextManager.instance.GetTextInCurrentLanguage("scene001_init");
        this.numberOfChoices = 3;
	}

    /// <summary>
    /// Checks cases in a fixed order: a tie, then a C from player one, then a C from player two,
    /// then the only pair left, one A and one B. Because ties are taken first, the C branches only
    /// ever see unequal picks. Example: player one B and player two C miss the first two tests and
    /// reach the player-two C test, giving -100 to player one and 0 to player two.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo) {
        if (decisionPlayerOne == decisionPlayerTwo)
        {
            // A tie on A or on C costs nothing; only a tie on B is penalised, at -200 each.
            if (decisionPlayerOne == Decision.DECISION_A || decisionPlayerOne == Decision.DECISION_C)
            {
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
            }
            else
            {
                winningsPlayerOne = -200;
                winningsPlayerTwo = -200;
            }
        }
        else if (decisionPlayerOne == Decision.DECISION_C)
        {
            // The picks differ here, so player two chose A or B and pays 100 while the C player
            // keeps 0.
            winningsPlayerOne = 0;
            winningsPlayerTwo = -100;
        }
        else if (decisionPlayerTwo == Decision.DECISION_C)
        {
            winningsPlayerOne = -100;
            winningsPlayerTwo = 0;
        }
        else
        {
            // We can only get here if one player has decisionA and another has decissionB
            if (decisionPlayerOne == Decision.DECISION_A)
            {
                // Player one's A earns 100 and player two's B earns 300; the else branch is the
                // mirror case.
                winningsPlayerOne = 100;
                winningsPlayerTwo = 300;
            }
            else
            {
                winningsPlayerOne = 300;
                winningsPlayerTwo = 100;
            }
        }
    }

    /// <summary>
    /// Extends the two-player table to three players by scoring in three stages: a unanimous round
    /// first, then any C in a mixed round, then a pure A/B mix, where each player is paid on their
    /// own pick. Example: A, B, B reaches the last stage and pays 100, 300, 300, while A, B, C
    /// reaches the C stage and pays -100, -100, 0.
    /// </summary>
    public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree)
    {
        if (decisionPlayerOne == decisionPlayerTwo && decisionPlayerOne == decisionPlayerThree)
        {
            // An all-C round is caught here rather than by the C branch below; both would pay 0 to
            // everyone.
            if (decisionPlayerOne == Decision.DECISION_A || decisionPlayerOne == Decision.DECISION_C)
            {
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 0;
            }
            else
            {
                winningsPlayerOne = -200;
                winningsPlayerTwo = -200;
                winningsPlayerThree = -200;
            }
        }
        else if (decisionPlayerOne == Decision.DECISION_C ||
                 decisionPlayerTwo == Decision.DECISION_C ||
                 decisionPlayerThree == Decision.DECISION_C)
        {
            // Each player who chose C keeps 0 and each other player loses 100, however many
            // players chose C.
            winningsPlayerOne = decisionPlayerOne != Decision.DECISION_C ? -100 : 0;
            winningsPlayerTwo = decisionPlayerTwo != Decision.DECISION_C ? -100 : 0;
            winningsPlayerThree = decisionPlayerThree != Decision.DECISION_C ? -100 : 0;
        }
        else
        {
            // This implies that the players chose a mix of decisionA and decissionB
            winningsPlayerOne = decisionPlayerOne == Decision.DECISION_A ? 100 : 300;
            winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_A ? 100 : 300;
            winningsPlayerThree = decisionPlayerThree == Decision.DECISION_A ? 100 : 300;
        }
    }

	/// <summary>
	/// Uses the same three-stage rule as the three-player overload, with a fourth seat added. For
	/// example, A, A, B, C pays -100, -100, -100, 0, and A, A, B, B pays 100, 100, 300, 300.
	/// </summary>
	public override void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour)
    {
        if (decisionPlayerOne == decisionPlayerTwo && decisionPlayerOne == decisionPlayerThree && decisionPlayerOne == decisionPlayerFour)
        {
            if (decisionPlayerOne == Decision.DECISION_A || decisionPlayerOne == Decision.DECISION_C)
            {
                winningsPlayerOne = 0;
                winningsPlayerTwo = 0;
                winningsPlayerThree = 0;
                winningsPlayerFour = 0;
            }
            else
            {
                winningsPlayerOne = -200;
                winningsPlayerTwo = -200;
                winningsPlayerThree = -200;
                winningsPlayerFour = -200;
            }
        }
        else if (decisionPlayerOne == Decision.DECISION_C ||
                 decisionPlayerTwo == Decision.DECISION_C ||
                 decisionPlayerThree == Decision.DECISION_C ||
                 decisionPlayerFour == Decision.DECISION_C)
        {
            winningsPlayerOne = decisionPlayerOne != Decision.DECISION_C ? -100 : 0;
            winningsPlayerTwo = decisionPlayerTwo != Decision.DECISION_C ? -100 : 0;
            winningsPlayerThree = decisionPlayerThree != Decision.DECISION_C ? -100 : 0;
            winningsPlayerFour = decisionPlayerFour != Decision.DECISION_C ? -100 : 0;
        }
        else
        {
            // This implies that the players chose a mix of decisionA and decissionB
            winningsPlayerOne = decisionPlayerOne == Decision.DECISION_A ? 100 : 300;
            winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_A ? 100 : 300;
            winningsPlayerThree = decisionPlayerThree == Decision.DECISION_A ? 100 : 300;
            winningsPlayerFour = decisionPlayerFour == Decision.DECISION_A ? 100 : 300;
        }
    }

    /// <summary>
    /// Every player sees the same three option labels whatever currentPlayerID is. A decision
    /// outside A to C is logged as an error and returns null.
    /// </summary>
    public override string GetChoiceText(Decision decision, int currentPlayerID)
	{
		switch (decision)
		{
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_choiceA");

            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_choiceB");

            case Decision.DECISION_C:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_choiceC");

            default:
                Debug.LogError(decision.ToString() + " does not exist for BankRobberyScenario");
                return null;
		}
	}

    /// <summary>
    /// Uses the same A-to-C mapping as GetChoiceText but with the decision keys; D or any other
    /// value logs an error and returns null.
    /// </summary>
    public override string GetDecisionText(Decision decision, int currentPlayerID)
	{
		switch (decision)
		{
            case Decision.DECISION_A:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_decisionA");

            case Decision.DECISION_B:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_decisionB");

            case Decision.DECISION_C:
                return TextManager.instance.GetTextInCurrentLanguage("scene001_decisionC");
			default:
				Debug.LogError(decision.ToString() + " does not exist for BankRobberyScenario");
				return null;
		}
	}
}
