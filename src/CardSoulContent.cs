/*
 * Shows a card's soul text. doClieckEvent toggles the soul label and unlocks the UI that the
 * button click locked.
 */
using UnityEngine;

public class CardSoulContent : MonoBehaviour
{
    public UILabel soulLabel;

    public void Initialize(WindowBase window, Card card)
    {
        soulLabel.text = card.soul;
    }

    // Shows or hides the soul text.
    public void doClieckEvent()
    {
        soulLabel.gameObject.SetActive(!soulLabel.gameObject.activeSelf);
        MaskWindow.UnlockUI();
    }
}
