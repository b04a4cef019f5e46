/*
 * Lists a card's inlay slots as bracketed card names, for example [-][name] for an empty slot
 * followed by a filled one. updateAttribute adds up hp, attack and defence over the filled slots
 * using each inlaid card's getAttr, which includes its equipment. It needs updateContent to have
 * stored the card first, and every filled uid must exist in storage.
 */
using UnityEngine;

// The cards in a card's inlay slots ("-" for an empty one) and the attributes they add.
public class InlayContent : MonoBehaviour
{
    public UILabel inlayLabel;
    public UILabel attrLabel;
    Card card;

    public void updateContent(Card card)
    {
        this.card = card;
        inlayLabel.text = "";
        foreach (string uid in card.inlayUids)
        {
            inlayLabel.text += uid == "0" ? "[-]" : "[" + StorageManagerment.Instance.getRole(uid).name + "]";
        }
        updateAttribute();
    }

    public void updateAttribute()
    {
        int[] attrs = new int[4];
        foreach (string uid in card.inlayUids)
        {
            if (uid == "0")
            {
                continue;
            }
            Card inlaid = StorageManagerment.Instance.getRole(uid);
            for (int type = 1; type <= 3; type++)
            {
                attrs[type] += inlaid.getAttr(type);
            }
        }
        attrLabel.text = "+" + attrs[1] + " +" + attrs[2] + " +" + attrs[3];
    }
}
