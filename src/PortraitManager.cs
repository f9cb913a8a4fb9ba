using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the portrait of the player who gets the phone. Each portrait is named after its player.
/// </summary>
public class PortraitManager : MonoBehaviour
{
    public Image portraitImage;
    public List<Sprite> portraits = new List<Sprite>();

    public void SetSprite(string playerName)
    {
        portraitImage.sprite = portraits.Find(portrait => portrait.name == playerName);
    }
}
