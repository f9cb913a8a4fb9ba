/// <summary>
/// A player's pick for one round. GameMaster keys its button mixer with (Decision)0 to 3, so
/// DECISION_A to DECISION_D must stay 0 to 3 in that order. NULL stands for no decision.
/// </summary>
public enum Decision
{
    DECISION_A,
    DECISION_B,
    DECISION_C,
    DECISION_D,
    NULL
}
