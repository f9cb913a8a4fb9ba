/*
 * Scores a two-option split game for two, three or four players and returns localized labels for
 * the two options. When all players pick the same letter, everyone gets a fixed amount: 250 for
 * all-A and 10 otherwise. With three or four players, a mix splits a small pool among the A
 * choosers and a larger pool among the rest, each rounded down. With two players, a mix pays a
 * fixed 100 and 400.
 */
using UnityEngine;

public class MoneyStackScenario : GameScenario {

	public MoneyStackScenario() {
		initialMessage = TextManager.instance.GetTextInCurrentLanguage ("scene003_init");
		// Unlike the vote scenarios, the option count is fixed at 2 regardless of player count,
		// matching the A and B labels.
		numberOfChoices = 2;
	}

	/// <summary>
	/// Two-player payoffs: both A gives 250 each, and the same non-A letter gives 10 each. When the
	/// decisions differ, player one gets 100 if they chose A and 400 otherwise, and player two gets
	/// the other amount.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo) {
		if (decisionPlayerOne == decisionPlayerTwo) {
			if (decisionPlayerOne == Decision.DECISION_A) {
				winningsPlayerOne = 250;
				winningsPlayerTwo = 250;
			} else {
				winningsPlayerOne = 10;
				winningsPlayerTwo = 10;
			}
		} else {
			if (decisionPlayerOne == Decision.DECISION_A) {
				winningsPlayerOne = 100;
				winningsPlayerTwo = 400;
			} else {
				winningsPlayerOne = 400;
				winningsPlayerTwo = 100;
			}
		}
	}

	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree) {
		if (decisionPlayerOne == decisionPlayerTwo && decisionPlayerOne == decisionPlayerThree) {
			if (decisionPlayerOne == Decision.DECISION_A) {
				winningsPlayerOne = 250;
				winningsPlayerTwo = 250;
				winningsPlayerThree = 250;
			} else {
				winningsPlayerOne = 10;
				winningsPlayerTwo = 10;
				winningsPlayerThree = 10;
			}
		} else {
			// Any decision other than A counts as B here.
			int nAs = 0;
			int nBs = 0;

			if (decisionPlayerOne == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			if (decisionPlayerTwo == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			if (decisionPlayerThree == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			// Integer division already rounds down; the zero checks only guard the division.
			// Example: A, B, B gives awardForB 600 / 2 = 300 and awardForA 100, so 100, 300, 300;
			// A, A, B gives 50, 50, 600.
			int awardForB = nBs <= 0 ? 600 : Mathf.FloorToInt(600/nBs);
			int awardForA = nAs <= 0 ? 100 : Mathf.FloorToInt(100/nAs);

			winningsPlayerOne = decisionPlayerOne == Decision.DECISION_A ? awardForA : awardForB;
			winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_A ? awardForA : awardForB;
			winningsPlayerThree = decisionPlayerThree == Decision.DECISION_A ? awardForA : awardForB;
		}
	}

	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour) {
		if (decisionPlayerOne == decisionPlayerTwo 
			&& decisionPlayerOne == decisionPlayerThree 
			&& decisionPlayerOne == decisionPlayerFour) {
			if (decisionPlayerOne == Decision.DECISION_A) {
				winningsPlayerOne = 250;
				winningsPlayerTwo = 250;
				winningsPlayerThree = 250;
				winningsPlayerFour = 250;
			} else {
				winningsPlayerOne = 10;
				winningsPlayerTwo = 10;
				winningsPlayerThree = 10;
				winningsPlayerFour = 10;
			}
		} else {
			int nAs = 0;
			int nBs = 0;

			if (decisionPlayerOne == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			if (decisionPlayerTwo == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			if (decisionPlayerThree == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			if (decisionPlayerFour == Decision.DECISION_A) {
				nAs += 1;
			} else {
				nBs += 1;
			}

			// Example: A, A, B, B gives awardForB 900 / 2 = 450 and awardForA 120 / 2 = 60; A, B,
			// B, B gives 120 for the A chooser and 300 to each other player.
			int awardForB = nBs <= 0 ? 900 : Mathf.FloorToInt(900/nBs);
			int awardForA = nAs <= 0 ? 120 : Mathf.FloorToInt(120/nAs);

			winningsPlayerOne = decisionPlayerOne == Decision.DECISION_A ? awardForA : awardForB;
			winningsPlayerTwo = decisionPlayerTwo == Decision.DECISION_A ? awardForA : awardForB;
			winningsPlayerThree = decisionPlayerThree == Decision.DECISION_A ? awardForA : awardForB;
			winningsPlayerFour = decisionPlayerFour == Decision.DECISION_A ? awardForA : awardForB;
		}
	}

	/// <summary>
	/// Only A and B have labels; any other decision is logged and returns null, matching the fixed
	/// two-option count.
	/// </summary>
	public override string GetChoiceText (Decision decision, int currentPlayerID) {
		switch (decision) {
		case Decision.DECISION_A:
			return TextManager.instance.GetTextInCurrentLanguage ("scene003_choiceA");
		case Decision.DECISION_B:
			return TextManager.instance.GetTextInCurrentLanguage ("scene003_choiceB");
		default:
			Debug.LogError (decision + " does not exist for MoneyStackScenario");
			return null;
		}
	}

	public override string GetDecisionText (Decision decision, int currentPlayerID) {
		switch (decision) {
		case Decision.DECISION_A:
			return TextManager.instance.GetTextInCurrentLanguage ("scene003_decisionA");
		case Decision.DECISION_B:
			return TextManager.instance.GetTextInCurrentLanguage ("scene003_decisionB");
		default:
			Debug.LogError (decision + " does not exist for MoneyStackScenario");
			return null;
		}
	}
}
