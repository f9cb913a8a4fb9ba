/// <summary>
/// The box shown above the choice buttons. NONE shows the generic message box.
/// </summary>
public enum QuestionBoxType
{
    NONE,
    ROULETTE,
    TABLE_TURN
}
