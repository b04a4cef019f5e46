/*
 * Puts the card's talent text into talentLabel; the window argument is unused.
 */
using UnityEngine;

public class CardTalentContent : MonoBehaviour
{
    public UILabel talentLabel;

    public void Initialize(WindowBase window, Card card)
    {
        talentLabel.text = card.talent;
    }
}
