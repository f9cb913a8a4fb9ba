/*
 * Scores a vote for a leader among two, three or four players and builds the localized labels for
 * each vote option. Every option letter maps to a target the same way in scoring and in the
 * labels: A is a vote for oneself, and B, C and D name the other players in ascending id order,
 * skipping the voter. Each CalculateWinnings overload tallies votes and checks whether the top
 * count is shared. It then either pays the single leader 500 while the rest keep 200, or charges
 * everyone a cash-based penalty. Player cash and names are read from GameInfoContainer.instance,
 * and text from TextManager.instance.
 */
using UnityEngine;


public class LeaderScenario : GameScenario {

	/// <summary>
	/// Reads the opening text and the player count from the shared singletons, so both must be
	/// ready before construction; with N players there are N options, one self-vote and one per
	/// other player.
	/// </summary>
	public LeaderScenario() {
		initialMessage = TextManager.instance.GetTextInCurrentLanguage ("scene012_init");
		numberOfChoices = GameInfoContainer.instance.GetNumberOfPlayers ();
	}

	/// <summary>
	/// Two-player scoring: each decision adds one vote to a player, the highest count is found
	/// along with a tie flag, and the outputs are set from that result. Both out values are
	/// assigned before any branch, so every path returns defined winnings.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, out int winningsPlayerOne, out int winningsPlayerTwo) {
		int votesForPlayerOne = 0;
		int votesForPlayerTwo = 0;
		winningsPlayerOne = 200;
		winningsPlayerTwo = 200;

		// Player one's A votes for player one and B for player two; player two's A votes for
		// player two and B for player one. A decision with no case here casts no vote.
		switch (decisionPlayerOne) {
		case Decision.DECISION_A:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerTwo += 1;
			break;
		}
		switch (decisionPlayerTwo) {
		case Decision.DECISION_A:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		}
			
		// maxVotes starts at -1 so the first player always becomes the leader. A later equal count
		// sets the tie flag, a later higher count clears it, and lower counts are ignored, so the
		// flag only reflects the top count. Example: votes 1 and 1 give leader 1 with isTie true.
		bool isTie = false;
		int maxVotes = -1;
		int playerIDWithMaxVotes = 0;
		for (int playerID = 1; playerID <= 3; playerID++) {
			switch (playerID) {
			case 1:
				if (votesForPlayerOne > maxVotes) {
					maxVotes = votesForPlayerOne;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerOne == maxVotes) {
					isTie = true;
				}
				break;
			case 2:
				if (votesForPlayerTwo > maxVotes) {
					maxVotes = votesForPlayerTwo;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerTwo == maxVotes) {
					isTie = true;
				}
				break;
			}
		}

		// On a tie every player loses 20% of their current cash, rounded down, and at least 50:
		// cash 400 gives -80, and cash 100 gives -Max(50, 20) = -50.
		if (isTie) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
		} else {
			// With no tie, the sole leader's 200 becomes 500 and the other player keeps 200.
			// Example: player one picks A and player two picks B, so player one has 2 votes and
			// gets 500.
			switch (playerIDWithMaxVotes) {
			case 1:
				winningsPlayerOne = 500;
				break;
			case 2:
				winningsPlayerTwo = 500;
				break;
			}
		}
	}

	/// <summary>
	/// Three-player version of the same tally, tie scan and payout.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree) {
		int votesForPlayerOne = 0;
		int votesForPlayerTwo = 0;
		int votesForPlayerThree = 0;
		winningsPlayerOne = 200;
		winningsPlayerTwo = 200;
		winningsPlayerThree = 200;

		switch (decisionPlayerOne) {
		case Decision.DECISION_A:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerThree += 1;
			break;
		}
		switch (decisionPlayerTwo) {
		case Decision.DECISION_A:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerThree += 1;
			break;
		}
		// Player three's A is a self-vote, B votes for player one and C for player two, matching
		// the names GetChoiceText shows.
		switch (decisionPlayerThree) {
		case Decision.DECISION_A:
			votesForPlayerThree += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerTwo += 1;
			break;
		}

		// Traces: votes 1,1,2 give leader 3 with no tie, because the higher third count clears the
		// flag set by player two. Votes 1,2,2 end tied. Votes 1,1,1, where all chose A, end tied
		// and everyone is charged.
		bool isTie = false;
		int maxVotes = -1;
		int playerIDWithMaxVotes = 0;
		for (int playerID = 1; playerID <= 3; playerID++) {
			switch (playerID) {
			case 1:
				if (votesForPlayerOne > maxVotes) {
					maxVotes = votesForPlayerOne;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerOne == maxVotes) {
					isTie = true;
				}
				break;
			case 2:
				if (votesForPlayerTwo > maxVotes) {
					maxVotes = votesForPlayerTwo;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerTwo == maxVotes) {
					isTie = true;
				}
				break;
			case 3:
				if (votesForPlayerThree > maxVotes) {
					maxVotes = votesForPlayerThree;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerThree == maxVotes) {
					isTie = true;
				}
				break;
			}
		}

		if (isTie) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
			winningsPlayerThree = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(3).currentCash * 0.2f));
		} else {
			switch (playerIDWithMaxVotes) {
			case 1:
				winningsPlayerOne = 500;
				break;
			case 2:
				winningsPlayerTwo = 500;
				break;
			case 3:
				winningsPlayerThree = 500;
				break;
			}
		}
	}

	/// <summary>
	/// Four-player version; the tallies below extend the same letter-to-target rule to option D.
	/// </summary>
	public override void CalculateWinnings (Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour, out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour) {
		int votesForPlayerOne = 0;
		int votesForPlayerTwo = 0;
		int votesForPlayerThree = 0;
		int votesForPlayerFour = 0;
		winningsPlayerOne = 200;
		winningsPlayerTwo = 200;
		winningsPlayerThree = 200;
		winningsPlayerFour = 200;

		switch (decisionPlayerOne) {
		case Decision.DECISION_A:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerThree += 1;
			break;
		case Decision.DECISION_D:
			votesForPlayerFour += 1;
			break;
		}
		switch (decisionPlayerTwo) {
		case Decision.DECISION_A:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerThree += 1;
			break;
		case Decision.DECISION_D:
			votesForPlayerFour += 1;
			break;
		}
		switch (decisionPlayerThree) {
		case Decision.DECISION_A:
			votesForPlayerThree += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_D:
			votesForPlayerFour += 1;
			break;
		}
		// Player four's A is a self-vote, and B, C and D go to players one, two and three.
		switch (decisionPlayerFour) {
		case Decision.DECISION_A:
			votesForPlayerFour += 1;
			break;
		case Decision.DECISION_B:
			votesForPlayerOne += 1;
			break;
		case Decision.DECISION_C:
			votesForPlayerTwo += 1;
			break;
		case Decision.DECISION_D:
			votesForPlayerThree += 1;
			break;
		}

		bool isTie = false;
		int maxVotes = -1;
		int playerIDWithMaxVotes = 0;
		for (int playerID = 1; playerID <= 4; playerID++) {
			switch (playerID) {
			case 1:
				if (votesForPlayerOne > maxVotes) {
					maxVotes = votesForPlayerOne;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerOne == maxVotes) {
					isTie = true;
				}
				break;
			case 2:
				if (votesForPlayerTwo > maxVotes) {
					maxVotes = votesForPlayerTwo;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerTwo == maxVotes) {
					isTie = true;
				}
				break;
			case 3:
				if (votesForPlayerThree > maxVotes) {
					maxVotes = votesForPlayerThree;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerThree == maxVotes) {
					isTie = true;
				}
				break;
			case 4:
				if (votesForPlayerFour > maxVotes) {
					maxVotes = votesForPlayerFour;
					playerIDWithMaxVotes = playerID;
					isTie = false;
				} else if (votesForPlayerFour == maxVotes) {
					isTie = true;
				}
				break;
			}
		}
			
		// Each of the four players is charged from their own cash, so the penalties differ when
		// cash differs.
		if (isTie) {
			winningsPlayerOne = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(1).currentCash * 0.2f));
			winningsPlayerTwo = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(2).currentCash * 0.2f));
			winningsPlayerThree = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(3).currentCash * 0.2f));
			winningsPlayerFour = -Mathf.Max(50, Mathf.FloorToInt(GameInfoContainer.instance.GetPlayerWithId(4).currentCash * 0.2f));
		} else {
			switch (playerIDWithMaxVotes) {
			case 1:
				winningsPlayerOne = 500;
				break;
			case 2:
				winningsPlayerTwo = 500;
				break;
			case 3:
				winningsPlayerThree = 500;
				break;
			case 4:
				winningsPlayerFour = 500;
				break;
			}
		}
	}

	/// <summary>
	/// Builds the label for one option as seen by currentPlayerID; the name it appends is the same
	/// player that option votes for in CalculateWinnings.
	/// </summary>
	public override string GetChoiceText (Decision decision, int currentPlayerID) {
		string text;
		switch (decision) {
		case Decision.DECISION_A:
			// Option A is the self-vote, so it joins two localized pieces and names nobody.
			return TextManager.instance.GetTextInCurrentLanguage ("scene012_choice") + " " + TextManager.instance.GetTextInCurrentLanguage("scene012_choice2");
		case Decision.DECISION_B:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_choice");
			// B targets the lowest id other than the viewer: player two for player one, and player
			// one for anyone else.
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (1).name;
			}
		case Decision.DECISION_C:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_choice");
			// C targets player three for players one and two, and player two for players three and
			// four.
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			}
		case Decision.DECISION_D:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_choice");
			// D targets player four for players one to three, and player three for player four.
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else if (currentPlayerID == 3) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (4).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			}
		// Any other decision is logged and null is returned instead of a label.
		default:
			Debug.LogError (decision + " does not exist for LeaderScenario");
			return null;
		}
	}

	/// <summary>
	/// Uses the same target mapping as GetChoiceText, but builds the text from the
	/// scene012_decision keys.
	/// </summary>
	public override string GetDecisionText (Decision decision, int currentPlayerID) {
		string text;
		switch (decision) {
		case Decision.DECISION_A:
			return TextManager.instance.GetTextInCurrentLanguage ("scene012_decision") + " " + TextManager.instance.GetTextInCurrentLanguage("scene012_decision2");
		case Decision.DECISION_B:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_decision");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (1).name;
			}
		case Decision.DECISION_C:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_decision");
			if (currentPlayerID == 1) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else if (currentPlayerID == 2) {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (3).name;
			} else {
				return text + " " + GameInfoContainer.instance.GetPlayerWithId (2).name;
			}
		case Decision.DECISION_D:
			text = TextManager.instance.GetTextInCurrentLanguage ("scene012_decision");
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
			Debug.LogError (decision + " does not exist for LeaderScenario");
			return null;
		}
	}
}
