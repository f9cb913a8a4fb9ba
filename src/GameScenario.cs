/*
 * Sets the contract each round scenario follows. GameMaster asks it for the intro text, the choice
 * count per player, the question header, button and result texts, and the cash each decision
 * earns. The defaults return a stored intro and choice count and no question type.
 */
using System;

public abstract class GameScenario
{
    //********************************************************
    //action info
    //********************************************************

    public readonly Guid guid = Guid.NewGuid();
    /// <summary>
    /// Protected, so subclasses can set it; the default GetInitialMessage returns it unchanged.
    /// </summary>
    protected string initialMessage;
    protected int numberOfChoices;

    //********************************************************
    //requests choices
    //********************************************************

    public virtual string GetInitialMessage()
    {
        return initialMessage;
    }

    /// <summary>
    /// Taking the player id lets a subclass give players different counts; GameMaster has screens
    /// only for 2, 3 and 4.
    /// </summary>
    public virtual int GetNumberOfChoices(int currentPlayerID) {
        return numberOfChoices;
    }

    /// <summary>
    /// NONE makes GameMaster show its generic prompt instead of a typed header.
    /// </summary>
    public virtual QuestionBoxType getQuestionType()
    {
        return QuestionBoxType.NONE;
    }

    //********************************************************
    //Take player choice, clac winnings, return choices, etc
    //********************************************************

    public abstract string GetChoiceText(Decision decision, int currentPlayerID);

    public abstract string GetDecisionText(Decision decision, int currentPlayerID);

    /// <summary>
    /// One overload per player count; GameMaster calls the one matching the number of players and
    /// adds each out value to that player's cash.
    /// </summary>
    public abstract void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo,
            out int winningsPlayerOne, out int winningsPlayerTwo);

    public abstract void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree,
            out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree);

    public abstract void CalculateWinnings(Decision decisionPlayerOne, Decision decisionPlayerTwo, Decision decisionPlayerThree, Decision decisionPlayerFour,
            out int winningsPlayerOne, out int winningsPlayerTwo, out int winningsPlayerThree, out int winningsPlayerFour);
}
