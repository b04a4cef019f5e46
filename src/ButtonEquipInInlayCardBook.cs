/*
 * Shows one Equip in a slot. updateEquip stores the equipment, destroys any suit effect that
 * createEffect made, and redraws the name, the quality background and the icon, all of which
 * become null when the slot is empty. initInto only stores source.
 */
using UnityEngine;

// One equipment slot; textLabel shows the equipment's name.
public class ButtonEquipInInlayCardBook : ButtonBase
{
    public Equip equip;
    public int source;
    public UITexture icon;
    public UISprite qualityBg;
    GameObject effect;

    public void initInto(int source)
    {
        this.source = source;
    }

    public void updateEquip(Equip equip)
    {
        this.equip = equip;
        if (effect != null)
        {
            Destroy(effect);
        }
        updateStatus();
    }

    public void updateStatus()
    {
        textLabel.text = equip == null ? null : equip.name;
        qualityBg.spriteName = equip == null ? null : "qualityIconBg_" + equip.getQualityId();
        icon.mainTexture = equip == null ? null : Resources.Load<Texture>("texture/icon/icon_" + equip.getIconId());
    }

    public void createEffect(int type)
    {
        effect = EffectManager.Instance.CreateEffectCtrlByCache(transform, "Effect/UiEffect/suit_" + type);
    }
}
