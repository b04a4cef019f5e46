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
            for (int type = 1; type <= 3 && uid != "0"; type++)
            {
                attrs[type] += StorageManagerment.Instance.getRole(uid).getAttr(type);
            }
        }
        attrLabel.text = "+" + attrs[1] + " +" + attrs[2] + " +" + attrs[3];
    }
}
