/*
 * Plays whole games through ConsoleHost: each test builds a host, whose constructor wires
 * GameMaster and its screens, then runs the first frame with an empty reader and feeds lines to
 * Step. Assertions then read GameMaster's texts, colours and active screens, plus the console
 * text. PlayUntil is the shared driver: it presses a on choice screens and next everywhere else,
 * one Step per frame, so a game moves on without a scripted input list. The tests change the round
 * count or the player list before RunFirstFrame, which is the first frame to run Start on the
 * behaviours.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game as a player plays it, through the console host's own scene setup and button presses.
/// </summary>
public class GameFlowTests : SceneTest
{
    /// <summary>
    /// The host owns the scene objects; gm is the host's GameMaster, kept so the tests can read its
    /// screens and texts directly.
    /// </summary>
    private readonly ConsoleHost host;
    private readonly GameMaster gm;

    /// <summary>
    /// Each test gets a fresh host, so the whole scene setup in the ConsoleHost constructor runs
    /// once per test.
    /// </summary>
    public GameFlowTests()
    {
        host = new ConsoleHost();
        gm = host.gameMaster;
    }

    public override void Dispose()
    {
        // MonoBehaviour.running is static. Destroying the GameMaster object takes its behaviours
        // out of the frame list, so a later test's frames never call Update on this test's
        // GameMaster.
        UnityEngine.Object.DestroyImmediate(gm.gameObject);
        base.Dispose();
    }

    private void RunFirstFrame()
    {
        // TextReader.Null returns null on the first ReadLine, so Play runs only the first frame,
        // prints the first screen and returns without pressing anything.
        host.Play(System.IO.TextReader.Null);
    }

    private bool OnChoiceScreen()
    {
        // PlayUntil uses this to choose between a and next. The wrong word only prints the
        // no-button message, so the game would never advance.
        return gm.twoChoiceScreen.activeSelf || gm.threeChoiceScreen.activeSelf || gm.fourChoiceScreen.activeSelf;
    }

    /// <summary>
    /// Presses a on every choice screen and next on every other screen until the condition holds.
    /// </summary>
    private void PlayUntil(Func<bool> reached)
    {
        // The condition is checked before each step, so nothing is pressed if it already holds.
        for (int frames = 0; !reached(); frames++)
        {
            // A game that never reaches the condition fails here after 1000 steps instead of
            // looping forever.
            Assert.True(frames < 1000, "The game got stuck.");
            host.Step(OnChoiceScreen() ? "a" : "next");
        }
    }

    private string[] RankedNames()
    {
        // These are the four final-results rows in display order. A row with no player keeps its
        // empty text, which the two-player test expects.
        return new[] { gm.finalResultsFirstPlayerNameText, gm.finalResultsSecondPlayerNameText, gm.finalResultsThirdPlayerNameText, gm.finalResultsFourthPlayerNameText }
            .Select(text => text.text).ToArray();
    }

    [Fact]
    public void AWholeGameEndsInTheRankingAndFinishLoadsTheTitle()
    {
        RunFirstFrame();
        PlayUntil(() => gm.finalResultsScreen.activeSelf);

        // RunFrame prints a screen only when its rendering changes, so this counts printed changes
        // to the initial screen, not frames.
        Assert.Equal(5, Regex.Matches(console.ToString(), "== Initial Screen ==").Count);
        Assert.DoesNotContain("Error:", console.ToString());
        Assert.Equal(GameInfoContainer.instance.GetSortedPlayers().Select(player => player.name), RankedNames());
        Assert.Equal("Finish", gm.finalResultsButtonText.text);
        // On the final screen, with its button reading Finish, next asks for TitleScene. RunFrame
        // then prints the Scene loaded line, and Play would stop its loop.
        host.Step("next");
        Assert.Equal("TitleScene", SceneManager.loadedScene);
        Assert.Contains("Scene loaded: TitleScene", console.ToString());
    }

    [Fact]
    public void ThePressedLabelIsTheDecisionRecordedAndScored()
    {
        // The museum scenario has to come up within the rounds set here; otherwise PlayUntil fails
        // after 1000 steps.
        GameInfoContainer.instance.SetNumberOfRounds(16);
        RunFirstFrame();
        string museum = TextManager.instance.GetTextInCurrentLanguage("scene010_init");
        // museum holds the scene010_init text, which the test treats as the museum scenario's
        // initial message.
        PlayUntil(() => gm.initialScreen.activeSelf && gm.initialText.text == museum);
        string[] pieces = { "golden chalice", "ancient urn", "silver cup", "old spear" };
        // This leaves the initial screen. Each turn then reads the name on the pass-the-phone
        // screen, and its next press opens the choice screen.
        host.Step("next");
        for (int turn = 0; turn < 4; turn++)
        {
            int id = PlayerNamed(gm.playerNameText.text).id;
            host.Step("next");
            Text[] labels = { gm.fourChoiceTextA, gm.fourChoiceTextB, gm.fourChoiceTextC, gm.fourChoiceTextD };
            // Sorting both sides lets the labels come in any order; only the set of four pieces is
            // fixed.
            Assert.Equal(pieces.Select(piece => "Steal the " + piece).Order(), labels.Select(label => label.text).Order());
            // The letter is found by label, so player id 1 steals the golden chalice, 2 the urn, 3
            // the cup and 4 the spear: a different piece for each player.
            host.Step("abcd"[Array.FindIndex(labels, label => label.text == "Steal the " + pieces[id - 1])].ToString());
        }

        // Dropping carriage returns lets the check pass whatever line ending WriteLine uses. It
        // shows that the message text is printed directly above choice a.
        Assert.Contains("What do you do?\n  a) Steal the", console.ToString().Replace("\r", ""));
        Assert.Equal("Stole the golden chalice", gm.inbewteenResultsPlayerActionOneText.text);
        Assert.Equal("Stole the old spear", gm.inbewteenResultsPlayerActionFourText.text);
        // Result rows follow player id, as the round-results test checks, so with distinct pieces
        // chalice pays 400, urn 250, cup 100 and spear 50.
        Assert.Equal(new[] { "+400$", "+250$", "+100$", "+50$" }, new[] { gm.inbewteenResultsPlayerScoreOneText, gm.inbewteenResultsPlayerScoreTwoText, gm.inbewteenResultsPlayerScoreThreeText, gm.inbewteenResultsPlayerScoreFourText }.Select(text => text.text));
    }

    [Theory]
    [InlineData("scene009_init", "[roulette box]")]
    [InlineData("scene008_init", "[table-turn box]")]
    public void AChoiceScreenShowsTheScenariosQuestionBox(string initialTextKey, string box)
    {
        GameInfoContainer.instance.SetNumberOfRounds(16);
        RunFirstFrame();
        string initialText = TextManager.instance.GetTextInCurrentLanguage(initialTextKey);
        // StartsWith, not equality, because the shown initial text may hold more than the
        // texts-file entry.
        PlayUntil(() => gm.initialScreen.activeSelf && gm.initialText.text.StartsWith(initialText));
        // Two presses go from the initial screen to the pass-the-phone screen and on to the choice
        // screen.
        host.Step("next");
        host.Step("next");

        // Only the last printed screen is checked: the text from its final heading on.
        string shown = console.ToString().Substring(console.ToString().LastIndexOf("== "));
        Assert.Contains(box, shown);
        Assert.DoesNotContain("What do you do?", shown);
        // For these box types the message box stays hidden, so Render prints the bracketed box
        // name in place of a message.
        Assert.False(gm.questionScreen.messageBox.activeSelf);
    }

    [Fact]
    public void RoundResultsAddTheWinningsAndStandingsShowAfterEveryRoundButTheLast()
    {
        RunFirstFrame();
        for (int round = 1; round <= 5; round++)
        {
            // Cash is read before the round so that each shown score can be checked as the change
            // in cash.
            int[] cashBefore = Enumerable.Range(1, 4).Select(id => GameInfoContainer.instance.GetPlayerWithId(id).currentCash).ToArray();
            PlayUntil(() => gm.inbewteenResultsScreen.activeSelf);
            Text[] names = { gm.inbewteenResultsPlayerNameOneText, gm.inbewteenResultsPlayerNameTwoText, gm.inbewteenResultsPlayerNameThreeText, gm.inbewteenResultsPlayerNameFourText };
            Text[] scores = { gm.inbewteenResultsPlayerScoreOneText, gm.inbewteenResultsPlayerScoreTwoText, gm.inbewteenResultsPlayerScoreThreeText, gm.inbewteenResultsPlayerScoreFourText };
            for (int i = 0; i < 4; i++)
            {
                Player player = PlayerNamed(names[i].text);
                Assert.Equal(i + 1, player.id);
                // Score texts read like +400$ or -100$. Trimming the dollar sign leaves a signed
                // number that int.Parse accepts.
                int winnings = int.Parse(scores[i].text.TrimEnd('$'));
                Assert.Equal(cashBefore[i] + winnings, player.currentCash);
                // A gain of zero is expected in green; only a negative score is red.
                Assert.Equal(winnings < 0 ? Color.red : Color.green, scores[i].color);
            }

            host.Step("next");
            // The standings screen is expected after rounds one to four but not after the fifth,
            // which the test treats as the last.
            Assert.Equal(round < 5, gm.currentResultsScreen.activeSelf);
            if (round < 5)
            {
                Player first = GameInfoContainer.instance.GetPlayerWithId(1);
                Assert.Equal(first.currentCash + "$", gm.currentResultsPlayerScoreOneText.text);
                // Standings scores are red when negative and otherwise keep the default text
                // colour, not green as in round results.
                Assert.Equal(first.currentCash < 0 ? Color.red : TextManager.defaultTextColor, gm.currentResultsPlayerScoreOneText.color);
                host.Step("next");
            }
        }
        Assert.True(gm.finalResultsScreen.activeSelf);
    }

    [Fact]
    public void EqualTopScoresShareAPlaceAndTheTitleReadsAsATie()
    {
        GameInfoContainer.instance.SetNumberOfRounds(1);
        RunFirstFrame();
        // With one round, the first results screen comes just before the final ranking, so cash
        // set here decides that ranking.
        PlayUntil(() => gm.inbewteenResultsScreen.activeSelf);
        PlayerNamed("Alex").currentCash = 500;
        PlayerNamed("Robin").currentCash = 500;
        PlayerNamed("Sam").currentCash = 100;
        PlayerNamed("Kim").currentCash = -50;
        host.Step("next");

        Assert.Equal("It's a tie!", gm.finalResultsTitleText.text);
        Assert.Equal(new[] { "Alex", "Robin", "Sam", "Kim" }, RankedNames());
        // Alex and Robin tie at 500 and share 1.; Sam then gets 2., not 3., so a tie does not skip
        // a place.
        Assert.Equal(new[] { "1.", "1.", "2.", "3." }, new[] { gm.finalResultsFirstPlayerNumberText, gm.finalResultsSecondPlayerNumberText, gm.finalResultsThirdPlayerNumberText, gm.finalResultsFourthPlayerNumberText }.Select(text => text.text));
        Assert.Equal(Color.red, gm.finalResultsFourthPlayerScoreText.color);
    }

    [Theory]
    [InlineData(nameof(GameMaster.initialScreen))]
    [InlineData(nameof(GameMaster.passThePhoneScreen))]
    [InlineData(nameof(GameMaster.fourChoiceScreen))]
    [InlineData(nameof(GameMaster.inbewteenResultsScreen))]
    [InlineData(nameof(GameMaster.currentResultsScreen))]
    [InlineData(nameof(GameMaster.finalResultsScreen))]
    public void EscapeFromAnyScreenLoadsTheTitle(string screenField)
    {
        GameInfoContainer.instance.SetNumberOfRounds(16);
        // Reflection fetches the screen by field name, so one theory covers six screens. The field
        // holds the object the host's constructor created.
        GameObject screen = (GameObject)typeof(GameMaster).GetField(screenField).GetValue(gm);
        RunFirstFrame();
        PlayUntil(() => screen.activeSelf);

        // Escape is held for this one frame only, because Step releases it after running the
        // frame.
        host.Step("esc");
        Assert.Equal("TitleScene", SceneManager.loadedScene);
    }

    [Fact]
    public void ThePassThePhoneScreenShowsThePortraitAndAPressPlaysTheSound()
    {
        RunFirstFrame();
        // One next from the first screen reaches the pass-the-phone screen, with one button sound.
        host.Step("next");

        Assert.True(gm.passThePhoneScreen.activeSelf);
        Assert.Equal(gm.playerNameText.text, gm.portraitManager.portraitImage.sprite.name);
        Assert.Contains("[portrait: " + gm.playerNameText.text + "]", console.ToString());
        Assert.Contains("Sound: button_positive", console.ToString());
        // a is no button on this screen, so Press prints the message and returns before playing a
        // sound. The single Sound line left is from the first next.
        host.Step("a");
        Assert.Contains("There is no button \"a\" here.", console.ToString());
        Assert.Single(Regex.Matches(console.ToString(), "Sound: "));
    }

    [Fact]
    public void ATwoPlayerGameIsScoredWithTheTwoPlayerRulesAndRanksTwoPlayers()
    {
        // The players are replaced after the host is built but before the first frame runs.
        GameInfoContainer.instance.ClearPlayers();
        GameInfoContainer.instance.AddPlayer(new Player(1, "Alex"));
        GameInfoContainer.instance.AddPlayer(new Player(2, "Robin"));
        RunFirstFrame();
        PlayUntil(() => gm.finalResultsScreen.activeSelf);

        Assert.DoesNotContain("Sam", console.ToString());
        Assert.Equal(GameInfoContainer.instance.GetSortedPlayers().Select(player => player.name).Concat(new[] { "", "" }), RankedNames());
    }

    [Fact]
    public void ADoubleTapOnAChoiceRecordsOneChoice()
    {
        RunFirstFrame();
        host.Step("next");
        string firstPlayer = gm.playerNameText.text;
        host.Step("next");
        // Both presses of a fall in one frame. The first records the choice and moves GameMaster
        // to pass the phone. The second arrives in that state and is logged as an error instead of
        // recording a second choice.
        host.Step("a a");

        Assert.Contains("Error: Cannot make choice from State PASS_THE_PHONE", console.ToString());
        Assert.True(gm.passThePhoneScreen.activeSelf);
        Assert.NotEqual(firstPlayer, gm.playerNameText.text);
        PlayUntil(() => gm.inbewteenResultsScreen.activeSelf);
        // Four pass-the-phone screens in a round show that the double press skipped no player.
        Assert.Equal(4, Regex.Matches(console.ToString(), "== Pass The Phone Screen ==").Count);
    }
}
