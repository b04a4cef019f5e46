/*
 * Fills in the card's name, its level as current over maximum (for example Lv.5/40), its total hp,
 * attack and defence including worn equipment, and its quality texture. The window argument is
 * unused.
 */
using UnityEngine;

public class InlayCardAttrContent : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel hpLabel;
    public UILabel attackLabel;
    public UILabel defenceLabel;
    public UITexture qualityTexture;

    public void Initialize(WindowBase window, Card card)
    {
        nameLabel.text = card.name;
        levelLabel.text = "Lv." + card.getLevel() + "/" + card.getMyMaxLevel();
        hpLabel.text = card.getAttr(1).ToString();
        attackLabel.text = card.getAttr(2).ToString();
        defenceLabel.text = card.getAttr(3).ToString();
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/quality/quality_" + card.getQualityId(), qualityTexture);
    }
}
