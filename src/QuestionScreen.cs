using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The box above the choice buttons: a plain message, or the roulette or table-turn box.
/// </summary>
public class QuestionScreen : MonoBehaviour
{
    public GameObject messageBox;
    public Text messageText;
    public GameObject rouletteBox;
    public GameObject tableTurnBox;

    public void DisableAll()
    {
        messageBox.SetActive(false);
        rouletteBox.SetActive(false);
        tableTurnBox.SetActive(false);
    }

    public void SetMessage(string text)
    {
        messageText.text = text;
        messageBox.SetActive(true);
    }

    public void SetType(QuestionBoxType type)
    {
        rouletteBox.SetActive(type == QuestionBoxType.ROULETTE);
        tableTurnBox.SetActive(type == QuestionBoxType.TABLE_TURN);
    }
}
