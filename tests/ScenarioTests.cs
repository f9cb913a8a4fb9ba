/*
 * Tests each scenario type directly, without GameMaster: the constructor wakes GameInfoContainer
 * and TextManager so scenarios can read players and texts. Each test then calls GetInitialMessage,
 * GetNumberOfChoices, GetChoiceText, CalculateWinnings and GetDecisionText on the scenario.
 * Winnings picks the CalculateWinnings overload by how many decisions it is given, and the tests
 * pass one per seated player. For scenarios that pick one player, ChosenId reads that player's
 * name from the start of the initial message, and Decisions builds the decision array around that
 * pick. KeepPlayers reseats two or three players to check the rules for smaller games, often on
 * the same scenario instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each scenario as GameMaster uses it: the constructor, the initial message, the number of
/// choices, the choice texts, the winnings for the player count and the decision texts.
/// </summary>
public class ScenarioTests : SceneTest
{
    /// <summary>
    /// Short names keep the decision lists in the assertions readable; NULL stands for a player who
    /// made no decision.
    /// </summary>
    private const Decision A = Decision.DECISION_A;
    private const Decision B = Decision.DECISION_B;
    private const Decision C = Decision.DECISION_C;
    private const Decision D = Decision.DECISION_D;
    private const Decision NULL = Decision.NULL;

    /// <summary>
    /// Scenarios are built only after these two wake, so their messages and texts can read the
    /// players and the texts file.
    /// </summary>
    public ScenarioTests()
    {
        new GameObject("GameInfoContainer").AddComponent<GameInfoContainer>();
        new GameObject("TextManager").AddComponent<TextManager>();
    }

    /// <summary>
    /// Seats the first of the four stand-in players afresh, with no cash.
    /// </summary>
    private static void KeepPlayers(int count)
    {
        // Names are taken in order, so a count of 2 seats Alex and Robin with ids 1 and 2. The
        // count must be at most four.
        string[] names = { "Alex", "Robin", "Sam", "Kim" };
        // Clearing first makes the seated count exactly the given count.
        GameInfoContainer.instance.ClearPlayers();
        for (int id = 1; id <= count; id++)
        {
            GameInfoContainer.instance.AddPlayer(new Player(id, names[id - 1]));
        }
    }

    private static int[] Winnings(GameScenario scenario, params Decision[] d)
    {
        int w1, w2, w3, w4;
        // Lengths 2 and 3 use the smaller overloads. Any other length takes the four-player
        // overload, which reads d[0] to d[3]. Both the decisions and the results are in player-id
        // order, so index i belongs to player i + 1.
        switch (d.Length)
        {
            case 2:
                scenario.CalculateWinnings(d[0], d[1], out w1, out w2);
                return new[] { w1, w2 };
            case 3:
                scenario.CalculateWinnings(d[0], d[1], d[2], out w1, out w2, out w3);
                return new[] { w1, w2, w3 };
            default:
                scenario.CalculateWinnings(d[0], d[1], d[2], d[3], out w1, out w2, out w3, out w4);
                return new[] { w1, w2, w3, w4 };
        }
    }

    /// <summary>
    /// Everyone picks the same, but the chosen player (1-based) picks its own.
    /// </summary>
    private static Decision[] Decisions(Decision everyone, int chosenId, Decision chosen)
    {
        // The length follows the seated count, so the helper also works after KeepPlayers. With
        // three players, Decisions(B, 2, A) gives B, A, B.
        Decision[] decisions = Enumerable.Repeat(everyone, GameInfoContainer.instance.GetNumberOfPlayers()).ToArray();
        decisions[chosenId - 1] = chosen;
        return decisions;
    }

    /// <summary>
    /// The player the scenario picked, whose name opens its initial message.
    /// </summary>
    private static int ChosenId(string initialMessage)
    {
        // The name is everything before the first space, so the message must open with a one-word
        // player name. For "Sam has the most money..." this gives Sam's id.
        return PlayerNamed(initialMessage.Substring(0, initialMessage.IndexOf(' '))).id;
    }

    private static string Name(int id)
    {
        return GameInfoContainer.instance.GetPlayerWithId(id).name;
    }

    [Fact]
    public void BankRobberyPaysTheVaultCrackerMoreThanTheLookout()
    {
        BankRobberyScenario scenario = new BankRobberyScenario();

        // Exact equality ties this test to the English texts file, which TextManager loads.
        Assert.Equal("The gang is robbing a bank. Inside, everyone decides alone what to do.", scenario.GetInitialMessage());
        // Choice counts are asked per player id; here player 1 has three options.
        Assert.Equal(3, scenario.GetNumberOfChoices(1));
        Assert.Equal("Crack the vault", scenario.GetChoiceText(B, 1));
        Assert.Equal(new[] { 100, 300, 100, 300 }, Winnings(scenario, A, B, A, B));
        Assert.Equal("Cracked the vault.", scenario.GetDecisionText(B, 2));
    }

    [Fact]
    public void InterrogationCostsEveryoneWhenEveryoneTalks()
    {
        InterrogationScenario scenario = new InterrogationScenario();

        Assert.StartsWith("The police have caught the gang", scenario.GetInitialMessage());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Talk, but name nobody", scenario.GetChoiceText(A, 1));
        // For player 4, Kim, choice D names Sam, so a choice label depends on which player is
        // asking.
        Assert.Equal("Name Sam", scenario.GetChoiceText(D, 4));
        Assert.Equal(new[] { -400, -400, -400, -400 }, Winnings(scenario, A, B, C, D));
        Assert.Equal("Named Sam", scenario.GetDecisionText(D, 4));
    }

    [Fact]
    public void MoneyStackGivesTheGrabberTheBigPot()
    {
        MoneyStackScenario scenario = new MoneyStackScenario();

        Assert.StartsWith("A stack of money", scenario.GetInitialMessage());
        Assert.Equal(2, scenario.GetNumberOfChoices(3));
        Assert.Equal("Grab more", scenario.GetChoiceText(B, 3));
        // The arrays are in id order, so player 4 is the one who grabbed more.
        Assert.Equal(new[] { 40, 40, 40, 900 }, Winnings(scenario, A, A, A, B));
        Assert.Equal("Shared fairly.", scenario.GetDecisionText(A, 1));
    }

    [Fact]
    public void InvestmentSinksEveryInvestorWhenSomeoneBlowsTheWhistle()
    {
        InvestmentScenario scenario = new InvestmentScenario();

        Assert.StartsWith("A shady deal", scenario.GetInitialMessage());
        Assert.Equal(3, scenario.GetNumberOfChoices(2));
        Assert.Equal("Blow the whistle", scenario.GetChoiceText(C, 2));
        Assert.Equal(new[] { 0, -300, -300, -300 }, Winnings(scenario, C, A, B, A));
        Assert.Equal("Blew the whistle.", scenario.GetDecisionText(C, 1));
    }

    [Fact]
    public void RaidFindsTheLargerGroup()
    {
        RaidScenario scenario = new RaidScenario();

        Assert.StartsWith("Police raid!", scenario.GetInitialMessage());
        Assert.Equal(2, scenario.GetNumberOfChoices(1));
        Assert.Equal("Hide under the bed", scenario.GetChoiceText(A, 1));
        // Three bed hiders are found and lose 100 each, while the lone curtain hider loses
        // nothing. The decision texts then match that last outcome, so the winnings are worked out
        // before the texts are read.
        Assert.Equal(new[] { -100, -100, -100, 0 }, Winnings(scenario, A, A, A, B));
        Assert.Equal("Hid under the bed and was found.", scenario.GetDecisionText(A, 1));
        Assert.Equal("Hid behind the curtain", scenario.GetDecisionText(B, 4));
    }

    [Fact]
    public void MoneyLaunderingMovesTheMoneyToTheNamedPlayer()
    {
        MoneyLaundryScenario scenario = new MoneyLaundryScenario();

        Assert.StartsWith("The tax office", scenario.GetInitialMessage());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Send 200$ to Robin", scenario.GetChoiceText(B, 1));
        // Alex sends 200 to Robin: Alex -200, Robin +200, and the two players who kept theirs get
        // 0.
        Assert.Equal(new[] { -200, 200, 0, 0 }, Winnings(scenario, B, A, A, A));
        Assert.Equal("Sent 200$ to Robin", scenario.GetDecisionText(B, 1));
        Assert.Equal("Kept the money.", scenario.GetDecisionText(A, 2));
    }

    [Fact]
    public void JudgementPaysNothingToThoseWhoAccuse()
    {
        JudgementScenario scenario = new JudgementScenario();

        Assert.StartsWith("The judge wants a name.", scenario.GetInitialMessage());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Accuse Alex", scenario.GetChoiceText(B, 2));
        Assert.Equal(new[] { 0, 0, 0, 0 }, Winnings(scenario, B, B, A, C));
        Assert.Equal("Accused nobody.", scenario.GetDecisionText(A, 3));
        Assert.Equal("Accused Robin", scenario.GetDecisionText(C, 4));
    }

    [Fact]
    public void TableTurnGivesThePrizeToTheSeatWhereTheTableStops()
    {
        TableTurnScenario scenario = new TableTurnScenario();

        Assert.Equal("The prize lies on the turntable in front of Alex. Each of you may secretly turn the table. Whoever it stops in front of takes the prize.", scenario.GetInitialMessage());
        // getQuestionType is what GameMaster shows above the choices; TABLE_TURN brings up the
        // table-turn box.
        Assert.Equal(QuestionBoxType.TABLE_TURN, scenario.getQuestionType());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Turn the table by two seats", scenario.GetChoiceText(C, 1));
        // The expected values fit adding up the turns. D, D, B and A turn 3 + 3 + 1 + 0 = 7 seats;
        // 7 mod 4 = 3 seats on from Alex is seat 4, who takes the 300.
        Assert.Equal(new[] { 0, 0, 0, 300 }, Winnings(scenario, D, D, B, A));
        Assert.Equal("Turned the table by three seats.", scenario.GetDecisionText(D, 1));
    }

    [Fact]
    public void RoulettePaysOnlyTheBetsOnTheColourThatCameUp()
    {
        RouletteScenario scenario = new RouletteScenario();

        Assert.StartsWith("Place your bets!", scenario.GetInitialMessage());
        Assert.Equal(QuestionBoxType.ROULETTE, scenario.getQuestionType());
        Assert.Equal(3, scenario.GetNumberOfChoices(1));
        Assert.Equal("Bet on green", scenario.GetChoiceText(C, 1));
        // The test does not fix which colour comes up. It reads the one winning bet back from the
        // decision texts and then checks each payout: 1000 for a win on green (C), 400 for a win
        // on another colour, 0 otherwise.
        Decision[] bets = { A, B, C, C };
        int[] winnings = Winnings(scenario, bets);
        Assert.Single(new[] { A, B, C }, bet => scenario.GetDecisionText(bet, 1).StartsWith("Won the bet on "));
        for (int i = 0; i < bets.Length; i++)
        {
            bool won = scenario.GetDecisionText(bets[i], i + 1).StartsWith("Won the bet on ");
            Assert.Equal(won ? (bets[i] == C ? 1000 : 400) : 0, winnings[i]);
        }
    }

    [Fact]
    public void MuseumCatchesThievesOfTheSamePiece()
    {
        MuseumScenario scenario = new MuseumScenario();

        Assert.StartsWith("A night at the museum", scenario.GetInitialMessage());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Steal the old spear", scenario.GetChoiceText(D, 1));
        // Alex and Robin both take the chalice and are caught. The lone urn thief gets 250 and the
        // lone cup thief 100, the same amounts as in the game-flow test.
        Assert.Equal(new[] { -100, -100, 250, 100 }, Winnings(scenario, A, A, B, C));
        Assert.Equal("Stole the golden chalice, but was caught.", scenario.GetDecisionText(A, 1));
        Assert.Equal("Stole the silver cup", scenario.GetDecisionText(C, 4));
    }

    [Fact]
    public void PrisonBreakRescuersWalkIntoTheTrapOfADeal()
    {
        PrisonBreakScenario scenario = new PrisonBreakScenario();
        // Sam's cash is set before the message is built, because the message names the player with
        // the most money as the prisoner.
        PlayerNamed("Sam").currentCash = 500;

        Assert.Equal("Sam has the most money and has been arrested! The others may try to break Sam out, and the prisoner may make a deal with the police.", scenario.GetInitialMessage());
        Assert.Equal(2, scenario.GetNumberOfChoices(3));
        Assert.Equal("Make a deal with the police", scenario.GetChoiceText(B, 3));
        Assert.Equal("Break the prisoner out", scenario.GetChoiceText(A, 1));
        // Alex tries a rescue while the prisoner, Sam, makes a deal: the rescuer loses 100, Sam
        // 200, and the two who stayed out get 0.
        Assert.Equal(new[] { -100, 0, -200, 0 }, Winnings(scenario, A, B, B, B));
        Assert.Equal("Tried to break the prisoner out and ran into a police trap.", scenario.GetDecisionText(A, 1));
        Assert.Equal("Made a deal with the police and betrayed the rescuers.", scenario.GetDecisionText(B, 3));
        Assert.Equal("Stayed out of it.", scenario.GetDecisionText(B, 2));
    }

    [Fact]
    public void LeaderVotePaysTheSoleWinner500()
    {
        LeaderScenario scenario = new LeaderScenario();

        Assert.StartsWith("The gang needs a new leader.", scenario.GetInitialMessage());
        Assert.Equal(4, scenario.GetNumberOfChoices(1));
        Assert.Equal("Vote for yourself", scenario.GetChoiceText(A, 1));
        Assert.Equal("Vote for Sam", scenario.GetChoiceText(D, 4));
        Assert.Equal(new[] { 500, 200, 200, 200 }, Winnings(scenario, A, B, B, A));
        Assert.Equal("Voted for themselves", scenario.GetDecisionText(A, 4));
    }

    [Fact]
    public void BigScoopHolderWhoKeepsItIsRobbedByEveryThief()
    {
        BigScoopScenario scenario = new BigScoopScenario();
        string message = scenario.GetInitialMessage();
        // The holder is read from the message, because the scenario picks the holder itself.
        int holder = ChosenId(message);
        // holder % 4 + 1 is the next id with wrap-around, so holder 4 gives 1 and holder 2 gives
        // 3; other is never the holder.
        int other = holder % 4 + 1;

        Assert.Equal(Name(holder) + " made the big scoop, and everyone knows it. Will " + Name(holder) + " share it, or will the others have to steal their part?", message);
        Assert.Equal(2, scenario.GetNumberOfChoices(holder));
        Assert.Equal("Keep it all", scenario.GetChoiceText(B, holder));
        Assert.Equal("Steal a share", scenario.GetChoiceText(A, other));
        // Everyone but the holder steals while the holder keeps it all: the holder ends on 0, and
        // the shares are checked only through their total of 900.
        int[] winnings = Winnings(scenario, Decisions(A, holder, B));
        Assert.Equal(0, winnings[holder - 1]);
        Assert.Equal(900, winnings.Sum());
        Assert.Equal("Kept it all but was robbed.", scenario.GetDecisionText(B, holder));
        Assert.Equal("Stole a share.", scenario.GetDecisionText(A, other));
    }

    [Fact]
    public void BullyRobsAVictimWithoutABodyguard()
    {
        BullyScenario scenario = new BullyScenario();
        string message = scenario.GetInitialMessage();
        int bully = ChosenId(message);
        // The victim is player 1 unless the bully is player 1, then player 2.
        int victim = bully == 1 ? 2 : 1;

        Assert.Equal(Name(bully) + " is the bully this round and may rob one player. Everyone else can pay 50$ for a bodyguard.", message);
        Assert.Equal(4, scenario.GetNumberOfChoices(bully));
        Assert.Equal(2, scenario.GetNumberOfChoices(victim));
        Assert.Equal("Rob " + Name(victim), scenario.GetChoiceText(B, bully));
        Assert.Equal("Hire a bodyguard for 50$", scenario.GetChoiceText(A, victim));
        // Everyone picks B: the bully robs the victim, and the victim took no bodyguard. The bully
        // gains 300, the victim loses 300, and the sum of zero shows the money only moved.
        int[] winnings = Winnings(scenario, B, B, B, B);
        Assert.Equal(300, winnings[bully - 1]);
        Assert.Equal(-300, winnings[victim - 1]);
        Assert.Equal(0, winnings.Sum());
        Assert.Equal("Went after " + Name(victim), scenario.GetDecisionText(B, bully));
        Assert.Equal("Took their chances and was robbed.", scenario.GetDecisionText(B, victim));
    }

    [Fact]
    public void PlansHonestGuideEarnsFromEachFollower()
    {
        PlansScenario scenario = new PlansScenario();
        string message = scenario.GetInitialMessage();
        int guide = ChosenId(message);
        int loner = guide % 4 + 1;
        // The loner and the follower are the next two ids after the guide, with wrap-around: guide
        // 3 gives loner 4 and follower 1.
        int follower = loner % 4 + 1;
        // Everyone follows or leads honestly (A), except the loner, who goes alone (B).
        Decision[] decisions = Decisions(A, loner, B);

        Assert.Equal(Name(guide) + " knows where the loot is hidden and leads the way. Follow, or go your own way? The guide may be leading you astray.", message);
        Assert.Equal(2, scenario.GetNumberOfChoices(guide));
        Assert.Equal("Lead them astray", scenario.GetChoiceText(B, guide));
        Assert.Equal("Follow the guide", scenario.GetChoiceText(A, loner));
        int[] winnings = Winnings(scenario, decisions);
        Assert.Equal(100, winnings[guide - 1]);
        Assert.Equal(-200, winnings[loner - 1]);
        // Against an honest guide, following pays 300 and going alone costs 200, while the guide
        // earns 100.
        Assert.Equal(300, winnings[follower - 1]);
        Assert.Equal("Led the way honestly.", scenario.GetDecisionText(A, guide));
        Assert.Equal("Went their own way and missed the loot.", scenario.GetDecisionText(B, loner));
        Assert.Equal("Followed the guide and found the loot.", scenario.GetDecisionText(A, follower));
    }

    [Fact]
    public void BankRobberyTipOffFinesTheOthersUnlessEveryoneTipsOff()
    {
        KeepPlayers(2);
        BankRobberyScenario scenario = new BankRobberyScenario();
        // Both tip off (C), so nobody is fined. When only Alex tips off, Robin, who took A, loses
        // 100.
        Assert.Equal(new[] { 0, 0 }, Winnings(scenario, C, C));
        Assert.Equal(new[] { 0, -100 }, Winnings(scenario, C, A));
        Assert.Equal(new[] { -200, -200 }, Winnings(scenario, B, B));

        KeepPlayers(3);
        // With three players and one tipster, both others are fined 100 and the tipster gets 0.
        Assert.Equal(new[] { -100, -100, 0 }, Winnings(scenario, A, B, C));
        Assert.Equal(new[] { 100, 100, 300 }, Winnings(scenario, A, A, B));
    }

    [Fact]
    public void SilentPlayersAreScoredByHowOftenTheyAreNamed()
    {
        KeepPlayers(2);
        // With no decisions at all, every player still loses money in both scenarios.
        Assert.Equal(new[] { -50, -50 }, Winnings(new InterrogationScenario(), NULL, NULL));
        Assert.Equal(new[] { -100, -100 }, Winnings(new JudgementScenario(), NULL, NULL));

        KeepPlayers(3);
        // Decisions stay in id order: Alex made no decision, and the others chose B, or B and A in
        // the second line.
        Assert.Equal(new[] { -200, 0, 0 }, Winnings(new InterrogationScenario(), NULL, B, B));
        Assert.Equal(new[] { 100, 0, 0 }, Winnings(new JudgementScenario(), NULL, B, A));
    }

    [Fact]
    public void LeaderTieCostsEveryoneAFifthOfTheirCashAndAtLeast50()
    {
        KeepPlayers(2);
        PlayerNamed("Alex").currentCash = 1000;
        PlayerNamed("Robin").currentCash = 100;
        // A tie costs a fifth of each player's cash, at least 50: Alex 1000 / 5 = 200, and Robin's
        // 100 / 5 = 20 is raised to 50.
        Assert.Equal(new[] { -200, -50 }, Winnings(new LeaderScenario(), A, A));

        KeepPlayers(3);
        // Alex votes B and the other two vote A; the 500 goes to Robin, and the other two get 200
        // each.
        Assert.Equal(new[] { 200, 500, 200 }, Winnings(new LeaderScenario(), B, A, A));
    }

    [Fact]
    public void MoneyLaundryFinesEveryoneWhenNobodyPays()
    {
        KeepPlayers(3);
        PlayerNamed("Alex").currentCash = 1000;
        PlayerNamed("Sam").currentCash = 300;
        MoneyLaundryScenario scenario = new MoneyLaundryScenario();
        // The fines fit the same pattern: 1000 / 5 = 200 for Alex, 300 / 5 = 60 for Sam, and 50
        // for Robin, whose cash is not set here.
        Assert.Equal(new[] { -200, -50, -60 }, Winnings(scenario, A, A, A));
        // Robin and Sam both send with B and lose 200 each, and Alex gains the 400.
        Assert.Equal(new[] { 400, -200, -200 }, Winnings(scenario, A, B, B));

        KeepPlayers(2);
        // With two players who both send, each player's loss is offset by what the other sends,
        // leaving 0 for each.
        Assert.Equal(new[] { 0, 0 }, Winnings(scenario, B, B));
    }

    [Fact]
    public void MoneyStackAndInvestmentPayByHowThePicksSplit()
    {
        KeepPlayers(2);
        // Each player's winnings depend on how the picks split, not only on their own pick:
        // compare the three-player lines below.
        Assert.Equal(new[] { 100, 400 }, Winnings(new MoneyStackScenario(), A, B));
        Assert.Equal(new[] { -300, -300 }, Winnings(new InvestmentScenario(), B, B));
        Assert.Equal(new[] { -100, -100 }, Winnings(new InvestmentScenario(), NULL, NULL));

        KeepPlayers(3);
        Assert.Equal(new[] { 10, 10, 10 }, Winnings(new MoneyStackScenario(), B, B, B));
        Assert.Equal(new[] { 100, 300, 300 }, Winnings(new MoneyStackScenario(), A, B, B));
        Assert.Equal(new[] { -200, -200, -200 }, Winnings(new InvestmentScenario(), A, A, A));
        Assert.Equal(new[] { 300, 300, 100 }, Winnings(new InvestmentScenario(), A, B, NULL));
    }

    [Fact]
    public void HidersAndThievesAreCaughtOnlyInTheLargerOrSharedGroup()
    {
        KeepPlayers(2);
        RaidScenario raid = new RaidScenario();
        // A split between the two hiding places finds nobody, and the A text then drops "and was
        // found".
        Assert.Equal(new[] { 0, 0 }, Winnings(raid, A, B));
        Assert.Equal("Hid under the bed", raid.GetDecisionText(A, 1));
        Assert.Equal(new[] { -100, -100 }, Winnings(raid, B, B));
        Assert.Equal("Hid behind the curtain and was found.", raid.GetDecisionText(B, 1));
        MuseumScenario museum = new MuseumScenario();
        Assert.Equal(4, museum.GetNumberOfChoices(1));
        // The museum still offers four pieces with two players; two thieves of the same piece are
        // both caught.
        Assert.Equal(new[] { -100, -100 }, Winnings(museum, A, A));

        KeepPlayers(3);
        Assert.Equal(new[] { -100, -100, 0 }, Winnings(raid, A, A, B));
        // The two urn thieves are caught; the lone cup thief keeps 100.
        Assert.Equal(new[] { -100, -100, 100 }, Winnings(museum, B, B, C));
        Assert.Equal("Stole the ancient urn, but was caught.", museum.GetDecisionText(B, 1));
        Assert.Equal("Stole the silver cup", museum.GetDecisionText(C, 3));
    }

    [Fact]
    public void TableTurnWithTwoOrThreePlayers()
    {
        KeepPlayers(2);
        TableTurnScenario scenario = new TableTurnScenario();
        Assert.Equal(2, scenario.GetNumberOfChoices(1));
        Assert.Equal("Turn the table one seat", scenario.GetChoiceText(B, 1));
        // With two players there are only two turns, so asking for C logs an error and gives null.
        Assert.Null(scenario.GetChoiceText(C, 1));
        Assert.Contains("Error: DECISION_C does not exist for TableTurnScenario", console.ToString());
        // B and A turn 1 + 0 = 1 seat on from Alex, so Robin takes the prize.
        Assert.Equal(new[] { 0, 300 }, Winnings(scenario, B, A));
        Assert.Equal("Turned the table one seat.", scenario.GetDecisionText(B, 1));

        KeepPlayers(3);
        // B, C and C turn 1 + 2 + 2 = 5 seats; 5 mod 3 = 2 seats on from Alex is seat 3.
        Assert.Equal(new[] { 0, 0, 300 }, Winnings(scenario, B, C, C));
        Assert.Equal("Turned the table by two seats.", scenario.GetDecisionText(C, 2));
    }

    [Fact]
    public void BullyFailsAgainstABodyguardAndMayLeaveEveryoneAlone()
    {
        BullyScenario scenario = new BullyScenario();
        int bully = ChosenId(scenario.GetInitialMessage());
        int victim = bully == 1 ? 2 : 1;
        // The bully robs while everyone else hires a bodyguard (A): the bully loses 300, and each
        // guard costs its hirer 50.
        int[] winnings = Winnings(scenario, Decisions(A, bully, B));
        Assert.Equal(-300, winnings[bully - 1]);
        Assert.Equal(new[] { -50, -50, -50 }, winnings.Where((w, i) => i != bully - 1));
        Assert.Equal("Went after " + Name(victim) + ", but ran into a bodyguard.", scenario.GetDecisionText(B, bully));
        Assert.Equal("Hired a bodyguard.", scenario.GetDecisionText(A, victim));

        KeepPlayers(2);
        scenario = new BullyScenario();
        bully = ChosenId(scenario.GetInitialMessage());
        // In a two-player game the bully has only two choices, and A leaves the other player
        // alone.
        Assert.Equal(2, scenario.GetNumberOfChoices(bully));
        Assert.Equal(new[] { 0, 0 }, Winnings(scenario, Decisions(B, bully, A)));
        Assert.Equal("Left everyone alone.", scenario.GetDecisionText(A, bully));
        Assert.Equal("Took their chances", scenario.GetDecisionText(B, bully % 2 + 1));

        KeepPlayers(3);
        scenario = new BullyScenario();
        bully = ChosenId(scenario.GetInitialMessage());
        // Choice C targets id 3 unless the bully is player 3, in which case it targets id 2.
        victim = bully == 3 ? 2 : 3;
        Assert.Equal("Rob " + Name(victim), scenario.GetChoiceText(C, bully));
        winnings = Winnings(scenario, Decisions(B, bully, C));
        Assert.Equal(300, winnings[bully - 1]);
        Assert.Equal(-300, winnings[victim - 1]);
    }

    [Fact]
    public void GuideLeadingAstrayCostsTheFollowersAndSparesTheOthers()
    {
        PlansScenario scenario = new PlansScenario();
        int guide = ChosenId(scenario.GetInitialMessage());
        // The guide leads everyone astray, and the three others, going their own way, get 100
        // each.
        Assert.Equal(new[] { 100, 100, 100 }, Winnings(scenario, B, B, B, B).Where((w, i) => i != guide - 1));

        KeepPlayers(3);
        // The same instance is reused, and GetInitialMessage is called again to pick a guide among
        // the three seated players.
        guide = ChosenId(scenario.GetInitialMessage());
        int follower = guide % 3 + 1;
        // follower and loner are the next two ids after the guide, wrapping at three: guide 3
        // gives follower 1 and loner 2.
        int loner = follower % 3 + 1;
        Decision[] decisions = Decisions(B, follower, A);
        int[] winnings = Winnings(scenario, decisions);
        Assert.Equal(0, winnings[guide - 1]);
        Assert.Equal(-200, winnings[follower - 1]);
        Assert.Equal(0, winnings[loner - 1]);
        Assert.Equal("Led everyone astray.", scenario.GetDecisionText(B, guide));
        Assert.Equal("Followed the guide and came back empty-handed.", scenario.GetDecisionText(A, follower));
        Assert.Equal("Went their own way and dodged the trap.", scenario.GetDecisionText(B, loner));
    }

    [Fact]
    public void PrisonBreakWithoutADealRewardsTheRescuers()
    {
        KeepPlayers(2);
        PrisonBreakScenario scenario = new PrisonBreakScenario();
        PlayerNamed("Robin").currentCash = 100;
        // The message is built only so the scenario picks its prisoner. Robin, with the most cash,
        // is the prisoner and takes decision index 2 below.
        scenario.GetInitialMessage();
        Assert.Equal(new[] { 100, 0 }, Winnings(scenario, A, A));
        Assert.Equal("Waited for a rescue and was broken out.", scenario.GetDecisionText(A, 2));
        Assert.Equal("Tried to break the prisoner out and got away.", scenario.GetDecisionText(A, 1));
        // When Alex deals instead of rescuing, Robin, who was waiting, loses 400.
        Assert.Equal(new[] { 0, -400 }, Winnings(scenario, B, A));
        Assert.Equal("Waited for a rescue but nobody came.", scenario.GetDecisionText(A, 2));

        KeepPlayers(3);
        // The prisoner is picked again for three players. The expected texts make player 1 the
        // prisoner, whose deal finds nobody to betray.
        scenario.GetInitialMessage();
        Assert.Equal(new[] { -600, 0, 0 }, Winnings(scenario, B, B, B));
        Assert.Equal("Made a deal with the police but there was nobody to betray.", scenario.GetDecisionText(B, 1));
    }

    [Fact]
    public void BigScoopSharingHolderFinesThievesAndPaysTheOthers()
    {
        KeepPlayers(3);
        BigScoopScenario scenario = new BigScoopScenario();
        int holder = ChosenId(scenario.GetInitialMessage());
        int thief = holder % 3 + 1;
        int waiter = thief % 3 + 1;
        // Decisions fills B and gives the thief A; the holder is then set to A too, so the holder
        // shares, the thief steals and the waiter waits.
        Decision[] decisions = Decisions(B, thief, A);
        decisions[holder - 1] = A;
        int[] winnings = Winnings(scenario, decisions);
        Assert.Equal(500, winnings[holder - 1]);
        Assert.Equal(-100, winnings[thief - 1]);
        Assert.Equal(100, winnings[waiter - 1]);
        Assert.Equal("Shared the loot.", scenario.GetDecisionText(A, holder));
        Assert.Equal("Tried to steal from a sharing friend and was fined.", scenario.GetDecisionText(A, thief));
        Assert.Equal("Waited and got a share.", scenario.GetDecisionText(B, waiter));

        KeepPlayers(2);
        // The holder is picked again for two players.
        holder = ChosenId(scenario.GetInitialMessage());
        winnings = Winnings(scenario, B, B);
        Assert.Equal(600, winnings[holder - 1]);
        // holder % 2 is the other player's zero-based index: holder 1 gives 1, which is player 2,
        // and holder 2 gives 0, which is player 1.
        Assert.Equal(0, winnings[holder % 2]);
        Assert.Equal("Kept it all ", scenario.GetDecisionText(B, holder));
        Assert.Equal("Waited for a share that never came.", scenario.GetDecisionText(B, holder % 2 + 1));
    }

    [Fact]
    public void TextManagerGivesAKnownTextAndLogsAMissingKey()
    {
        Assert.Equal("Pass the phone to", TextManager.instance.GetTextInCurrentLanguage("text_pass_the_phone"));
        // A missing key gives null, and LogError writes an "Error:" line that the next assertion
        // finds in the console text.
        Assert.Null(TextManager.instance.GetTextInCurrentLanguage("no_such_key"));
        Assert.Contains("Error: No text for no_such_key in language en", console.ToString());
    }
}
