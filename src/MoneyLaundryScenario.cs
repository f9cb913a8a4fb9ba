/*
 * Scores a payment round among two, three or four players and builds the localized labels for each
 * option. If every player picks A, each is charged 20% of their own cash, with at least 50 taken.
 * Otherwise each player starts at -200, A refunds that 200, and any other letter passes it to
 * another player, who gains 200 per payment received. B, C and D name the other players in
 * ascending id order, skipping the chooser, in both the payment tallies and the labels. Cash and
 * names come from GameInfoContainer.instance, and text from TextManager.instance.
 */
using UnityEngine;


public class MoneyLaundryScenario : GameScenario {
	
	/// <summary>
	/// Needs TextManager and GameInfoContainer ready; the option count equals the player count,
	/// giving one A option plus one option per other player.
	/// </summary>
	public MoneyLaundryScenario() {
		initialMessage = TextManager.instance.GetTextInCurrentLanguage ("scene006_init");
		numberOfChoices = GameInfoContainer.instance.GetNumberOfPlayers ();
	}

	/// <summary>
	/// Two-player scoring: payments are counted per receiver first and credited only after both
	/// decisions are read, so the order of the two switches does not change the result.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo) {
		int paymentsToPlayerOne = 0;
		int paymentsToPlayerTwo = 0;
		// The all-A case ignores the payment rules: cash 1000 gives -200, and cash 150 gives
		// -Max(50, 30) = -50.
		if (decisionPlayerOne == Decision.DECISION_A && decisionPlayerTwo == Decision.DECISION_A) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
		} else {
			// The -200 base is the amount each player puts up; choosing A takes it back for a net
			// 0, while another letter leaves it spent and credits the target.
			winningsPlayerOne = -200;
			winningsPlayerTwo = -200;

			switch (decisionPlayerOne) {
			case Decision.DECISION_A:
				winningsPlayerOne += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerTwo++;
				break;
			}
			switch (decisionPlayerTwo) {
			case Decision.DECISION_A:
				winningsPlayerTwo += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			}

			// Example: player one picks A and player two picks B, so player one ends at -200 + 200
			// + 200 = 200 and player two at -200. If both pick B, each gets the other's 200 and
			// ends at 0.
			winningsPlayerOne += 200 * paymentsToPlayerOne;
			winningsPlayerTwo += 200 * paymentsToPlayerTwo;
		}
	}

	/// <summary>
	/// Three-player version; the same all-A check, base, refund and crediting apply.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree) {
		int paymentsToPlayerThree = 0;
		int paymentsToPlayerOne = 0;
		int paymentsToPlayerTwo = 0;
		// Only the unanimous A case takes the cash-based penalty; any other mix uses the payment
		// rules below.
		if (decisionPlayerOne == Decision.DECISION_A && decisionPlayerTwo == Decision.DECISION_A && decisionPlayerThree == Decision.DECISION_A) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
			winningsPlayerThree = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(3).currentCash * 0.2f));
		} else {
			winningsPlayerOne = -200;
			winningsPlayerTwo = -200;
			winningsPlayerThree = -200;

			// Player one's B pays player two, counted in paymentsToPlayerTwo. C pays player three,
			// counted in paymentsToPlayerThree.
			switch (decisionPlayerOne) {
			case Decision.DECISION_A:
				winningsPlayerOne += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerTwo++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerThree++;
				break;
			}
			// Player two's B pays player one (paymentsToPlayerOne), and C pays player three.
			switch (decisionPlayerTwo) {
			case Decision.DECISION_A:
				winningsPlayerTwo += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerThree++;
				break;
			}
			// Player three's B pays player one and C pays player two.
			switch (decisionPlayerThree) {
			case Decision.DECISION_A:
				winningsPlayerThree += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerTwo++;
				break;
			}

			// Example: player one picks A and players two and three both pick B, so player one
			// ends at -200 + 200 + 400 = 400 and the other two at -200. When every decision has a
			// case, the amounts in this branch sum to zero.
			winningsPlayerOne += 200 * paymentsToPlayerOne;
			winningsPlayerTwo += 200 * paymentsToPlayerTwo;
			winningsPlayerThree += 200 * paymentsToPlayerThree;
		}
	}

	/// <summary>
	/// Four-player version; option D adds a payment target, so each player has three possible
	/// receivers.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour) {
		int paymentsToPlayerThree = 0;
		int paymentsToPlayerFour = 0;
		int paymentsToPlayerOne = 0;
		int paymentsToPlayerTwo = 0;
		if (decisionPlayerOne == Decision.DECISION_A && decisionPlayerTwo == Decision.DECISION_A && decisionPlayerThree == Decision.DECISION_A && decisionPlayerFour == Decision.DECISION_A) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
			winningsPlayerThree = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(3).currentCash * 0.2f));
			winningsPlayerFour = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(4).currentCash * 0.2f));
		} else {
			winningsPlayerOne = -200;
			winningsPlayerTwo = -200;
			winningsPlayerThree = -200;
			winningsPlayerFour = -200;

			switch (decisionPlayerOne) {
			case Decision.DECISION_A:
				winningsPlayerOne += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerTwo++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerThree++;
				break;
			case Decision.DECISION_D:
				paymentsToPlayerFour++;
				break;
			}
			switch (decisionPlayerTwo) {
			case Decision.DECISION_A:
				winningsPlayerTwo += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerThree++;
				break;
			case Decision.DECISION_D:
				paymentsToPlayerFour++;
				break;
			}
			switch (decisionPlayerThree) {
			case Decision.DECISION_A:
				winningsPlayerThree += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerTwo++;
				break;
			case Decision.DECISION_D:
				paymentsToPlayerFour++;
				break;
			}
			// Player four's B, C and D pay players one, two and three.
			switch (decisionPlayerFour) {
			case Decision.DECISION_A:
				winningsPlayerFour += 200;
				break;
			case Decision.DECISION_B:
				paymentsToPlayerOne++;
				break;
			case Decision.DECISION_C:
				paymentsToPlayerTwo++;
				break;
			case Decision.DECISION_D:
				paymentsToPlayerThree++;
				break;
			}
			
			// Example: players one to three all pick D and player four picks A, so player four
			// ends at -200 + 200 + 600 = 600 and the rest at -200.
			winningsPlayerOne += 200 * paymentsToPlayerOne;
			winningsPlayerTwo += 200 * paymentsToPlayerTwo;
			winningsPlayerThree += 200 * paymentsToPlayerThree;
			winningsPlayerFour += 200 * paymentsToPlayerFour;
		}
	}

	/// <summary>
	/// A uses its own key and names nobody; B, C and D append the name of the player that option
	/// pays in CalculateWinnings.
	/// </summary>
	public override string GetChoiceText (Decision decision, int currentPlayerID) {
		string text;
		switch (decision) {
		case Decision.DECISION_A:
			return TextManager.instance.GetTextInCurrentLanguage ("scene006_choiceAlt");
		case Decision.DECISION_B:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene006_choice");
			// B names player two for player one, and player one for anyone else; C and D below
			// follow the same ascending-id rule.
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (1).name;
			}
		case Decision.DECISION_C:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene006_choice");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			}
		case Decision.DECISION_D:
			text = TextManager.instance.GetTextInCurrentLanguage("scene006_choice");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 3) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			}
		// Any other decision is logged and null is returned.
		default:
			Debug.LogError (decision + " does not exist for MoneyLaundryScenario");
			return null;
		}
	}

	/// <summary>
	/// Mirrors GetChoiceText with the scene006 decision keys, so the named player again matches the
	/// payment target.
	/// </summary>
	public override string GetDecisionText (Decision decision, int currentPlayerID) {
		string text;
		switch (decision) {
		case Decision.DECISION_A:
			return TextManager.instance.GetTextInCurrentLanguage ("scene006_decisionAlt");
		case Decision.DECISION_B:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene006_decision");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (1).name;
			}
		case Decision.DECISION_C:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene006_decision");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			}
		case Decision.DECISION_D:
			text = TextManager.instance.GetTextInCurrentLanguage("scene006_decision");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 3) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			}
		default:
			Debug.LogError (decision + " does not exist for MoneyLaundryScenario");
			return null;
		}
	}
}
