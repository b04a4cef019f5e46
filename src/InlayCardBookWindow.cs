/*
 * Drives a card detail window that shows a card's attributes, talent, soul and inlay page, five
 * equipment slots, and a panel for feeding it experience pills. init stores the card, display type
 * and optional chat equipment and sets inlayUid, then runs updateAll to refresh every sub-panel;
 * DoEnable runs updateAll again whenever the window returns with a card set. buttonEventBase
 * dispatches clicks by object name to inlay and one-key-equip server ports or to other windows.
 * The pill methods share cached experience, level and count fields that updateExpItemNeedData and
 * UpdateExpData fill, so init must run before any pill is used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class InlayCardBookWindow : WindowBase
{
    /// <summary>
    /// Prop sids of the three experience pill kinds; storage counts, prop samples and useProp calls
    /// are all keyed by these values.
    /// </summary>
    private const int GREEN_PILL_SID = 71306;
    private const int BLUE_PILL_SID = 71307;
    private const int PURPLE_PILL_SID = 71308;

    public InlayCardAttrContent inlayAttrContent;
    public CardTalentContent cardTalentContent;
    public CardSoulContent cardSoulContent;
    public XiangQianItem xiangQianItems;
    public InlayContent inlayPage;
    /// <summary>
    /// Card being shown; updateEquip may replace it with the instance held in storage, so later
    /// reads use that stored copy.
    /// </summary>
    private Card showCard;
    public ButtonBase buttonInherit;
    public ButtonBase buttonOther;
    public ButtonBase buttonPowerUp;
    public ButtonBase buttonOneKeyEquips;
    public UIGrid buttonGrid;
    public UITexture bgTopBg;
    public UITexture centerBg;

    public GameObject equipPage;
    public GameObject ExpPorpPage;

    public ButtonEquipInInlayCardBook[] equipItem;
    public Transform msgPoint;
    public GameObject skillUpEffect2;
    public UILabel tipsLabel;
    private List<Equip> showChatEquips;
    /// <summary>
    /// Display mode passed to init; values 5, 11 and 12 change how equipment slots are initialised,
    /// and 5 also skips loading equipment from storage.
    /// </summary>
    private int showType;

    /// <summary>
    /// Queue of attribute-change texts that readList shows one at a time.
    /// </summary>
    private List<string> msglist = new List<string>();
    /// <summary>
    /// Static, so it is shared by every window instance; when true, UpdateExpData reads the level
    /// from evoNewCard instead of the shown card.
    /// </summary>
    public static bool isEvolution = false;

    public InlayCardBookWindow() { }

    protected override void DoEnable()
    {
        // Loads both background textures and switches the shared backdrop on every enable, before
        // any card data is refreshed.
        base.DoEnable();
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/cardBookWin_bg", bgTopBg);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/cardBookWin_bg2", centerBg);
        if (UiManager.Instance.backGroundWindow != null)
        {
            UiManager.Instance.backGroundWindow.switchBackGround("ChouJiang_BeiJing");
        }
        // showCard is null until init runs, so the first enable skips updateAll and init does the
        // refresh itself.
        if (showCard != null)
        {
            updateAll();
        }
    }

    protected override void begin()
    {
        MaskWindow.UnlockUI();
    }

    /// <summary>
    /// Entry point after the window opens. The card's uid becomes inlayUid, the target of every
    /// pill use, and updateAll runs before initButton and initPillsData.
    /// </summary>
    public void init(Card showCard, int showType = 0, List<Equip> showChatEquips = null)
    {
        MaskWindow.UnlockUI();
        this.showCard = showCard;
        this.showType = showType;
        this.showChatEquips = showChatEquips;
        inlayUid = showCard.uid;
        updateAll();
        initButton();
        initPillsData();
    }

    /// <summary>
    /// Refreshes every panel from showCard. updateEquip may swap showCard for the stored copy, so
    /// the steps after it read that copy.
    /// </summary>
    public void updateAll()
    {
        updateAttributes();
        UpdateTalent();
        updateInlayPage();
        updateEquip();
        updateExpItemNeedData();
        UpdatePillsData();
    }

    private void updateAttributes()
    {
        inlayAttrContent.Initialize(this, showCard);
        cardSoulContent.Initialize(this, showCard);
    }

    void updateExpItemNeedData()
    {
        // Both values come from the card's experience sid and total experience, so the label shows
        // progress within the current level rather than total experience.
        long nowExp = EXPSampleManager.Instance.getNowEXPShow(showCard.getEXPSid(), showCard.getEXP());
        long maxExp = EXPSampleManager.Instance.getMaxEXPShow(showCard.getEXPSid(), showCard.getEXP());

        expLabel.text = nowExp + "/" + maxExp;

        // These cached values are the baseline for the pill checks and for the per-pill math in
        // LongUseOnePill, JudgeUpOneLevel and UpdateExpData.
        oldInlayExp = nowExp;
        oldMaxInlayExp = maxExp;
        maxInlayLvl = showCard.getMyMaxLevel();
        oldInlayLvl = showCard.getLevel();



    }

    void UpdateTalent()
    {
        cardTalentContent.Initialize(this, showCard);
    }


    public void updateInlayPage()
    {
        inlayPage.updateContent(showCard);

    }

    void initButton()
    {
        // Fixed cell spacing for the button grid.
        buttonGrid.cellWidth = 210;
        buttonInherit.textLabel.text = LanguageConfigManager.Instance.getLanguage("s0581");
        buttonOther.textLabel.text = LanguageConfigManager.Instance.getLanguage("s0036");
        buttonPowerUp.textLabel.text = Language("s00012");

        // The inherit and other buttons act on InlayCardManagerment's main card, so they are shown
        // only when one exists; the power-up button is always shown.
        if (InlayCardManagerment.Instance.getMainCard() != null)
        {
            buttonOther.gameObject.SetActive(true);
            buttonInherit.gameObject.SetActive(true);
        }
        else
        {
            buttonOther.gameObject.SetActive(false);
            buttonInherit.gameObject.SetActive(false);
        }

        buttonPowerUp.gameObject.SetActive(true);

    }


    void updateEquip()
    {
        // Reloads the card from storage only for the player's own cards with a real uid and
        // outside type 5, so the equipment read below is current.
        if (CardManagerment.Instance.isMyCard(showCard) && showCard.uid != "-1" && showType != 5)
        {
            showCard = StorageManagerment.Instance.getRole(showCard.uid);
        }

        //清除上一次放在卡牌中的装备
        for (int i = 0; i < equipItem.Length; i++)
        {
            // Every slot is cleared first, so a slot with no matching item stays empty after the
            // loops below.
            if (showType == 11 || showType == 12 || showType == 5)
            {
                equipItem[i].initInto(100);
            }
            else
            {
                equipItem[i].initInto(2);//第2个参数代表当前详情框中装备的来源，(用于装备是否置灰，详情的类型)
            }
            equipItem[i].updateEquip(null);
        }

        // Part ids 1 to 5 map to equipItem[0] to equipItem[4]; an item with any other part id is
        // ignored. When several items share a part, the last one in the array wins.
        string[] equipsString = showCard.getEquips();
        if (equipsString != null && showType != 5)
        {
            Equip equip = null;
            for (int j = 0; j < equipsString.Length; j++)
            {
                equip = StorageManagerment.Instance.getEquip(equipsString[j]);
                if (equip != null && equip.getPartId() == 1)
                {
                    equipItem[0].updateEquip(equip);
                }
                if (equip != null && equip.getPartId() == 2)
                {
                    equipItem[1].updateEquip(equip);
                }
                if (equip != null && equip.getPartId() == 3)
                {
                    equipItem[2].updateEquip(equip);
                }
                if (equip != null && equip.getPartId() == 4)
                {
                    equipItem[3].updateEquip(equip);
                }
                if (equip != null && equip.getPartId() == 5)
                {
                    equipItem[4].updateEquip(equip);
                }
            }
        }
        else if (showChatEquips != null)
        {
            for (int i = 0; i < showChatEquips.Count; i++)
            {
                if (showChatEquips[i].getPartId() == 1)
                {
                    equipItem[0].updateEquip(showChatEquips[i]);
                    viewShowChatEquipEffect(showChatEquips[i], equipItem[0]);
                }
                if (showChatEquips[i].getPartId() == 2)
                {
                    equipItem[1].updateEquip(showChatEquips[i]);
                    viewShowChatEquipEffect(showChatEquips[i], equipItem[1]);
                }
                if (showChatEquips[i].getPartId() == 3)
                {
                    equipItem[2].updateEquip(showChatEquips[i]);
                    viewShowChatEquipEffect(showChatEquips[i], equipItem[2]);
                }
                if (showChatEquips[i].getPartId() == 4)
                {
                    equipItem[3].updateEquip(showChatEquips[i]);
                    viewShowChatEquipEffect(showChatEquips[i], equipItem[3]);
                }
                if (showChatEquips[i].getPartId() == 5)
                {
                    equipItem[4].updateEquip(showChatEquips[i]);
                    viewShowChatEquipEffect(showChatEquips[i], equipItem[4]);
                }
            }
        }
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        // Close goes back to the card book window if it is open, otherwise to the card store
        // window, and only when neither is open does it just finish this window.
        if (gameObj.name == "close")
        {
            if (UiManager.Instance.getWindow<CardBookWindow>() != null)
            {
                UiManager.Instance.BackToWindow<CardBookWindow>();
            }
            else if (UiManager.Instance.getWindow<CardStoreWindow>() != null)
            {
                UiManager.Instance.BackToWindow<CardStoreWindow>();
            }
            else
            {
                finishWindow();
            }
        }
        else if (gameObj.name == "linghai")
        {
            UiManager.Instance.openWindow<LingHaiWindow>((win) =>
            {
                win.init(0);
            });
        }
        else if (gameObj.name == "buttonInherit")
        {

            InlayFport fport = FPortManager.Instance.getFPort<InlayFport>();
            // Sends "0" for the slot at IntensifyCardManager's inlayIndex on the main card. On
            // success the card that was in that slot loses state 4 and the slot is set to "0". The
            // window finishes whether or not the call succeeded.
            fport.access(InlayCardManagerment.Instance.getMainCard().uid, "0", IntensifyCardManager.Instance.inlayIndex, (flag) =>
            {
                if (flag)
                {
                    string delInlayCardUid = InlayCardManagerment.Instance.getMainCard().getInlayCardUid(IntensifyCardManager.Instance.inlayIndex);
                    Card delInlayCard = StorageManagerment.Instance.getRole(delInlayCardUid);
                    if (delInlayCard != null)
                    {
                        delInlayCard.delState(4);
                    }
                    InlayCardManagerment.Instance.getMainCard().setInlayCardUid("0", IntensifyCardManager.Instance.inlayIndex);
                }
                finishWindow();
            });

        }
        else if (gameObj.name == "buttonPowerUp")
        {
            gotoIntensify();
        }

        else if (gameObj.name == "buttonSoul")
        {
            cardSoulContent.doClieckEvent();
        }
        else if (gameObj.name == "buttonOther")
        {
            // If showCard does not carry state 4, the selected inlay card is sent into the slot.
            // Otherwise the window closes and a choose window opens after the food cards are
            // cleared.
            if (!showCard.checkState(4))
            {
                InlayFport fport = FPortManager.Instance.getFPort<InlayFport>();
                // On success the previous occupant, if the slot was not "0", loses state 4, the
                // slot records the new uid and the new card gains state 4. The selection is always
                // cleared and the window finishes.
                fport.access(InlayCardManagerment.Instance.getMainCard().uid, IntensifyCardManager.Instance.inlayCard.uid, IntensifyCardManager.Instance.inlayIndex, (flag) =>
                {
                    if (flag)
                    {
                        string delInlayCardUid = InlayCardManagerment.Instance.getMainCard().getInlayCardUid(IntensifyCardManager.Instance.inlayIndex);
                        if (delInlayCardUid != "0")
                        {
                            Card delInlayCard = StorageManagerment.Instance.getRole(delInlayCardUid);
                            delInlayCard.delState(4);
                        }
                        InlayCardManagerment.Instance.getMainCard().setInlayCardUid(IntensifyCardManager.Instance.inlayCard.uid, IntensifyCardManager.Instance.inlayIndex);

                        IntensifyCardManager.Instance.inlayCard.addState(4);
                    }
                    IntensifyCardManager.Instance.inlayCard = null;
                    finishWindow();
                });
            }
            else
            {
                finishWindow();
                UiManager.Instance.openDialogWindow<IntensifyCardChooseWindow>((chooseWindow) =>
                {
                    IntensifyCardManager.Instance.clearFoodCard();
                    chooseWindow.initWindow(6, 2);
                });

            }
        }
        else if (gameObj.name == "buttonTalentView")
        {
            UiManager.Instance.openDialogWindow<TalentSkillViewWindow>((win) =>
            {
                win.init(showCard);
            });
        }
        else if (gameObj.name == "upOneLevel")
        {
            // The UI is unlocked right away because UpOneLevel returns before its server replies
            // arrive.
            UpOneLevel();
            MaskWindow.UnlockUI();
        }
        else if (gameObj.name == "buttonOneKeyEquips")
        {
            // The one-key equip request is only sent when some free item would improve a slot.
            // Otherwise the code advances a guide step, shows a short message while one of the
            // listed battle-prep windows is open, or opens a confirm dialog.
            if (checkEquipPowerValue())
            {
                EquipOneKeyFPort fport = FPortManager.Instance.getFPort<EquipOneKeyFPort>();
                fport.access(showCard.uid, new CallAttr(equipNewItem));
            }
            else
            {
                if (GuideManager.Instance.isEqualStep(123004000))
                {
                    GuideManager.Instance.setStep(123004001);
                    GuideManager.Instance.guideEvent();
                    MaskWindow.UnlockUI();
                }
                else if (GuideManager.Instance.isEqualStep(123004002))
                {
                    GuideManager.Instance.setStep(123005000);
                    GuideManager.Instance.guideEvent();
                    MaskWindow.UnlockUI();
                }
                else if (UiManager.Instance.getWindow<MissionMainWindow>() != null || UiManager.Instance.getWindow<ActivityChapterWindow>() != null || UiManager.Instance.getWindow<HeroRoadWindow>() != null
                    || UiManager.Instance.getWindow<TeamPrepareWindow>() != null || UiManager.Instance.getWindow<WarChooseWindow>() != null || UiManager.Instance.getWindow<ChapterSelectWindow>() != null)
                {
                    UiManager.Instance.createMessageLintWindow(Language("sequip5"));
                }
                else
                {
                    UiManager.Instance.openDialogWindow<MessageWindow>((win) =>
                    {
                        // Closing the dialog does not unlock the UI, so tiaozhan has to unlock it
                        // on every path except button 1.
                        win.dialogCloseUnlockUI = false;
                        win.initWindow(2, Language("m0010"), Language("m0010"), Language("sequip5"), tiaozhan);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Dialog callback: button 1 jumps the main menu to its FUBEN state; any other button just
    /// unlocks the UI.
    /// </summary>
    void tiaozhan(MessageHandle msg)
    {
        if (msg.buttonID == 1)
        {
            MainMenuWindow.initTopFuben(MainMenuWindow.State.FUBEN);
        }
        else
        {
            MaskWindow.UnlockUI();
        }
    }

    /// <summary>
    /// Registers showCard with the intensify manager, then enters intensify mode 7 for the main
    /// card and mode 3 for any other card.
    /// </summary>
    void gotoIntensify()
    {
        IntensifyCardManager.Instance.setMainCard(showCard);
        if (showCard.isMainCard())
        {
            IntensifyCardManager.Instance.intoIntensify(7);
        }
        else
        {
            IntensifyCardManager.Instance.intoIntensify(3);
        }
    }

    public Card getShowCard()
    {
        return showCard;
    }

    /// <summary>
    /// Adds a suit effect to a slot only for items of quality 3 or higher. The effect appears when
    /// another chat item with a different sid shares this item's suit sid, and at most one effect
    /// is created per call.
    /// </summary>
    void viewShowChatEquipEffect(Equip equip, ButtonEquipInInlayCardBook be)
    {
        if (showChatEquips != null)
        {
            if (equip.getQualityId() < 3)
            {
                return;
            }
            for (int i = 0; i < showChatEquips.Count; i++)
            {
                if (equip.sid != showChatEquips[i].sid && equip.getSuitSid() == showChatEquips[i].getSuitSid())
                {
                    be.createEffect(SuitSampleManager.Instance.getSuitSampleBySid(equip.getSuitSid()).type);
                    break;
                }
            }
        }
    }

    public int getShowType()
    {
        return showType;
    }

    /// <summary>
    /// Server callback for one-key equip. The effect on skillUpEffect2 stays visible only while
    /// checkEquipPowerValue still finds a better free item after the new gear is in place.
    /// </summary>
    public void equipNewItem(List<AttrChange> atts, int type)
    {
        equipNewItem2(atts, type);
        IncreaseManagerment.Instance.getAllEquips();
        updateEquipStatus();

        if (skillUpEffect2 != null)
        {
            skillUpEffect2.SetActive(checkEquipPowerValue());
        }

    }

    /// <summary>
    /// Refreshes the equipment, attributes and inlay page, shows a result line picked by type 1, 2
    /// or 3, and queues one text for each attribute change.
    /// </summary>
    public void equipNewItem2(List<AttrChange> atts, int type)
    {
        if (GuideManager.Instance.isEqualStep(123004000) || GuideManager.Instance.isEqualStep(123004002))
        {
            GuideManager.Instance.nextGuide();
        }
        updateEquip();
        updateAttributes();
        inlayPage.updateContent(showCard);
        UiManager.Instance.openDialogWindow<MessageLineWindow>((win) =>
        {
            if (type == 1)
            {
                win.Initialize(Language("s0088"));
            }
            else if (type == 2)
            {
                win.Initialize(Language("s0087"));
            }
            else if (type == 3)
            {
                win.Initialize(Language("s0091"));
            }
        });
        // Positive and negative changes get different prefixes; changes of zero are skipped.
        for (int i = 0; i < atts.Count; i++)
        {
            if (atts[i].num > 0)
            {
                addList(Language("s0089") + atts[i].typeToString() + atts[i].num);
            }
            else if (atts[i].num < 0)
            {
                addList(Language("s0090") + atts[i].typeToString() + atts[i].num);
            }

        }
        // Starts draining the queue 0.5 s later; readList then shows one message every 0.5 s.
        StartCoroutine(readList(0.5f));

        IncreaseManagerment.Instance.getAllEquips();
        updateEquipStatus();
    }

    void addList(string msg)
    {
        msglist.Add(msg);
    }

    /// <summary>
    /// Each pass clones tipsLabel under msgPoint with the oldest text, removes that text and
    /// schedules itself again, so three queued texts appear at 0.5, 1.0 and 1.5 s. The loop stops
    /// when the queue is empty.
    /// </summary>
    IEnumerator readList(float time)
    {
        yield return new WaitForSeconds(time);
        if (msglist.Count > 0)
        {
            UILabel lb = Instantiate(tipsLabel) as UILabel;
            lb.transform.parent = msgPoint;
            lb.gameObject.SetActive(true);
            lb.transform.localScale = Vector3.one;
            lb.transform.position = tipsLabel.transform.position;
            lb.text = msglist[0];

            // A clone is destroyed when its TweenPosition finishes; a clone without one stays in
            // the scene.
            TweenPosition tp = lb.GetComponent<TweenPosition>();
            if (tp != null)
            {
                EventDelegate.Add(tp.onFinished, () =>
                {
                    Destroy(tp.gameObject);
                }
                );
            }
            msglist.RemoveAt(0);
            StartCoroutine(readList(0.5f));
        }
    }

    public void updateEquipStatus()
    {
        foreach (ButtonEquipInInlayCardBook be in equipItem)
        {
            be.updateStatus();
        }
    }

    /// <summary>
    /// True when some equipment not flagged by state bit 1 (not worn), and allowed for this card's
    /// sid, is better than the current gear: either it fills an empty slot for its part, or it has
    /// more power than the item in that part. equipNewItem shows the one-key equip button's effect
    /// by it.
    /// </summary>
    bool checkEquipPowerValue()
    {
        // With no equipment in storage at all there is nothing to compare.
        if (StorageManagerment.Instance.getAllEquip().Count < 1)
        {
            return false;
        }
        // Returns false early when every stored item has bit 1 set; the loop stops at the first
        // item without it.
        for (int i = 0; i < StorageManagerment.Instance.getAllEquip().Count; i++)
        {
            if (((StorageManagerment.Instance.getAllEquip()[i] as Equip).state & 1) != 1)
            {
                break;
            }
            if (i == StorageManagerment.Instance.getAllEquip().Count - 1)
            {
                return false;
            }
        }

        ArrayList equipsAll = StorageManagerment.Instance.getAllEquip();
        ArrayList tempEquips = new ArrayList();

        for (int i = 0; i < equipsAll.Count; i++)
        {
            if (((equipsAll[i] as Equip).state & 1) != 1)
            {
                if ((equipsAll[i] as Equip).isPutOn(showCard.sid))
                    tempEquips.Add(equipsAll[i]);
            }
        }
        // For each slot, an empty slot matches a free item whose part id equals the slot index
        // plus one (slot 0 takes part 1). A filled slot matches a free item of the same part with
        // higher power. The first match returns true.
        for (int i = 0; i < equipItem.Length; i++)
        {
            for (int j = 0; j < tempEquips.Count; j++)
            {
                if (equipItem[i].equip == null)
                {
                    if ((tempEquips[j] as Equip).getPartId() == i + 1)
                    {
                        return true;
                    }
                }
                else
                {
                    if (equipItem[i].equip.getPartId() == (tempEquips[j] as Equip).getPartId() && equipItem[i].equip.getPower() < (tempEquips[j] as Equip).getPower())
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }


    #region 经验相关
    /// <summary>
    /// Stock of each pill kind, read from storage by UpdatePillsData and used by CommonJudge and
    /// JudgeUpOneLevel.
    /// </summary>
    private int greenPillCount;
    private int bluePillCount;
    private int purplePillCount;

    public UILabel greenPillLabel;
    public UILabel bluePillLabel;
    public UILabel purplePillLabel;
    public Transform greenTrans;
    public Transform blueTrans;
    public Transform purpleTrans;
    //经验丹数据
    public UITexture pillsTexture1;
    public UITexture pillsTexture2;
    public UITexture pillsTexture3;
    public UISprite pillsQualityBg1;
    public UISprite pillsQualityBg2;
    public UISprite pillsQualityBg3;

    /// <summary>
    /// Cached progress within the current level and the current and capped levels, refreshed after
    /// each server reply in UpdateExpData.
    /// </summary>
    private long oldInlayExp;
    private long oldMaxInlayExp;
    private int oldInlayLvl;
    private int maxInlayLvl;
    /// <summary>
    /// Set once the card has reached the main card's level; after that every pill action shows the
    /// max message.
    /// </summary>
    private bool isMax;

    public UILabel expLabel;
    /// <summary>
    /// Static evolution cards shared across instances; only evoNewCard is read in this window.
    /// </summary>
    public static Card evoOldCard;
    public static Card evoNewCard;

    public UILabel cardLv;

    /// <summary>
    /// Pill sid and use count chosen by CommonJudge for UseExpPill and LongUsePills(int).
    /// </summary>
    private int sid;
    private int count;
    /// <summary>
    /// Pills built up during a long press by LongUseOnePill and not yet sent; longUseSid is the
    /// kind being pressed.
    /// </summary>
    private int longUseCount;
    private int longUseSid;

    /// <summary>
    /// Per-kind counts planned by JudgeUpOneLevel and sent by UpOneLevel.
    /// </summary>
    private int upLvlGreenCount;
    private int upLvlBlueCount;
    private int upLvlPurpleCount;

    /// <summary>
    /// Uses a single pill of kind i (1 green, 2 blue, 3 purple) after CommonJudge checks the level
    /// caps and stock and sets sid. The reply refreshes counts and experience.
    /// </summary>
    public void UseExpPill(int i)
    {
        if (!CommonJudge(i, false))
        {
            return;
        }
        Prop prop = StorageManagerment.Instance.getProp(sid);
        EffectManager.Instance.CreateEffectCtrlByCache(switchItemTransform(i), "Effect/UiEffect/jingyandan");
        PropManagerment.Instance.useProp(prop, 1, inlayUid, (num) =>
        {
            UpdatePillsData();
            UpdateExpData(sid, num);
        });
    }


    /// <summary>
    /// Called on each long-press tick for kind i. It builds up a count locally and updates the
    /// labels without contacting the server until the pending pills fill the current level or the
    /// shown stock runs out.
    /// </summary>
    public void LongUseOnePill(int i)
    {
        string key = string.Empty;
        UILabel pillLabel = null;
        if (i == 1)
        {
            longUseSid = GREEN_PILL_SID;
            key = "green_exp_pill_0";
            pillLabel = greenPillLabel;
        }
        else if (i == 2)
        {
            longUseSid = BLUE_PILL_SID;
            key = "blue_exp_pill_0";
            pillLabel = bluePillLabel;
        }
        else if (i == 3)
        {
            longUseSid = PURPLE_PILL_SID;
            key = "purple_exp_pill_0";
            pillLabel = purplePillLabel;
        }

        if (isMax)
        {

            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_max"));
            return;
        }
        if (oldInlayLvl == maxInlayLvl)
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_full"));
            return;
        }

        if (StorageManagerment.Instance.getPropNum(longUseSid) <= 0)
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage(key));
            return;
        }
        // Example: 30 exp per pill and a cached 80/200 give sumExp 120; ticks one to three only
        // update the label to 110, 140 and 170, and the fourth tick (30*4 = 120) sends 4 pills.
        int addExp = PropSampleManager.Instance.getPropSampleBySid(longUseSid).effectValue;
        int sumExp = (int)oldMaxInlayExp - (int)oldInlayExp;
        longUseCount++;
        if (addExp * longUseCount >= sumExp)
        {
            EffectManager.Instance.CreateEffectCtrlByCache(switchItemTransform(i), "Effect/UiEffect/jingyandan");
            Prop prop = StorageManagerment.Instance.getProp(longUseSid);
            PropManagerment.Instance.useProp(prop, longUseCount, inlayUid, (num) =>
            {
                UpdatePillsData();
                UpdateExpData(longUseSid, num);
            }
            );
            // Resets as the pills are sent, so a tick or a release before the server answers
            // cannot send the same count again.
            longUseCount = 0;
        }
        else
        {
            EffectManager.Instance.CreateEffectCtrlByCache(switchItemTransform(i), "Effect/UiEffect/jingyandan");
            int newExp = (int)oldInlayExp + addExp * longUseCount;
            expLabel.text = newExp + "/" + (int)oldMaxInlayExp;
            // The remaining count is parsed from the label rather than storage, so the label is
            // the running stock during a press; at 0 the pending pills are sent.
            int pillsLeft = StringKit.toInt(pillLabel.text);
            pillsLeft--;
            pillLabel.text = pillsLeft.ToString();
            if (pillsLeft <= 0)
            {
                Prop prop = StorageManagerment.Instance.getProp(longUseSid);
                PropManagerment.Instance.useProp(prop, longUseCount, inlayUid, (num) =>
                {
                    UpdatePillsData();
                    UpdateExpData(longUseSid, num);

                }
                );
                longUseCount = 0;
            }
        }
    }


    /// <summary>
    /// Flushes pills built up by LongUseOnePill that did not yet reach a send point; it does
    /// nothing when none are pending.
    /// </summary>
    public void LongUsePills()
    {
        if (longUseCount == 0)
        {
            return;
        }
        Prop prop = StorageManagerment.Instance.getProp(longUseSid);
        PropManagerment.Instance.useProp(prop, longUseCount, inlayUid, (num) =>
        {
            UpdatePillsData();
            UpdateExpData(longUseSid, num);
        }
        );
        longUseCount = 0;
    }


    /// <summary>
    /// Uses the whole stock of kind i in one request, since CommonJudge with isLong true sets count
    /// to that stock.
    /// </summary>
    public void LongUsePills(int i)
    {
        Debug.LogError("3");
        if (!CommonJudge(i, true))
        {
            return;
        }
        Prop prop = StorageManagerment.Instance.getProp(sid);
        PropManagerment.Instance.useProp(prop, count, inlayUid, (num) =>
        {
            UpdatePillsData();
            UpdateExpData(sid, num);
        }
        );
    }

    /// <summary>
    /// Sends up to three separate useProp requests, one per kind with a planned count. Each reply
    /// refreshes pills and experience on its own.
    /// </summary>
    private void UpOneLevel()
    {
        if (!JudgeUpOneLevel())
        {
            return;
        }
        Prop prop = null;
        if (upLvlGreenCount != 0)
        {
            prop = StorageManagerment.Instance.getProp(GREEN_PILL_SID);
            PropManagerment.Instance.useProp(prop, upLvlGreenCount, inlayUid, (num) =>
            {
                UpdatePillsData();
                UpdateExpData(GREEN_PILL_SID, num);
            }
            );
        }

        if (upLvlBlueCount != 0)
        {
            prop = StorageManagerment.Instance.getProp(BLUE_PILL_SID);
            PropManagerment.Instance.useProp(prop, upLvlBlueCount, inlayUid, (num) =>
            {
                UpdatePillsData();
                UpdateExpData(BLUE_PILL_SID, num);
            }
            );
        }

        if (upLvlPurpleCount != 0)
        {
            prop = StorageManagerment.Instance.getProp(PURPLE_PILL_SID);
            PropManagerment.Instance.useProp(prop, upLvlPurpleCount, inlayUid, (num) =>
            {
                UpdatePillsData();
                UpdateExpData(PURPLE_PILL_SID, num);
            }
            );
        }
    }


    /// <summary>
    /// Plans the fewest pills needed to finish the current level, using green first, then blue,
    /// then purple. Each kind's count is rounded up. Example: need 250, green 100 each, 2 green,
    /// blue 300: two green give 200, the remaining 50 needs 1 blue.
    /// </summary>
    private bool JudgeUpOneLevel()
    {
        upLvlGreenCount = 0;
        upLvlBlueCount = 0;
        upLvlPurpleCount = 0;
        long upExp = oldMaxInlayExp - oldInlayExp;
        long greenExp = PropSampleManager.Instance.getPropSampleBySid(GREEN_PILL_SID).effectValue;
        long blueExp = PropSampleManager.Instance.getPropSampleBySid(BLUE_PILL_SID).effectValue;
        long purpleExp = PropSampleManager.Instance.getPropSampleBySid(PURPLE_PILL_SID).effectValue;
        // Total experience of all pills in stock; if it cannot cover the gap, nothing is planned
        // and a message is shown.
        long sumExp = greenPillCount * greenExp + bluePillCount * blueExp + purplePillCount * purpleExp;


        if (isMax || showCard.getLevel() >= StorageManagerment.Instance.getRole(UserManager.Instance.self.mainCardUid).getLevel())
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_max"));
            return false;
        }
        if (oldInlayLvl == maxInlayLvl)
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_full"));
            return false;
        }

        if (sumExp < upExp)
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("no_up_one_lvl"));
            return false;
        }

        // With no green pills the plan starts at blue. If blue is also empty, blue gets 0 and
        // purple covers the whole gap.
        if (greenPillCount == 0)
        {
            if (bluePillCount * blueExp >= upExp)
            {
                // Rounds up: a gap of 250 with 100 per pill gives 250 % 100 = 50, so 250 / 100 + 1
                // = 3 pills; a gap smaller than one pill still needs 1.
                if (upExp < blueExp)
                {
                    upLvlBlueCount = 1;
                }
                else
                {
                    if (upExp % blueExp == 0)
                    {
                        upLvlBlueCount = (int)(upExp / blueExp);
                    }
                    else
                    {
                        upLvlBlueCount = (int)(upExp / blueExp + 1);
                    }
                }
            }
            else
            {
                // Blue alone is short, so all blue pills are used and purple covers the rest,
                // again rounded up.
                upLvlBlueCount = bluePillCount;
                long blueAndUpExp = upExp - blueExp * bluePillCount;

                if (purplePillCount * purpleExp >= blueAndUpExp)
                {
                    if (blueAndUpExp < purpleExp)
                    {
                        upLvlPurpleCount = 1;
                    }
                    else
                    {
                        if (blueAndUpExp % purpleExp == 0)
                        {
                            upLvlPurpleCount = (int)(blueAndUpExp / purpleExp);
                        }
                        else
                        {
                            upLvlPurpleCount = (int)(blueAndUpExp / purpleExp + 1);
                        }
                    }
                }
                else
                {
                    upLvlPurpleCount = purplePillCount;
                }
            }
        }
        else
        {
            if (greenPillCount * greenExp >= upExp)
            {
                if (upExp < greenExp)
                {
                    upLvlGreenCount = 1;
                }
                else
                {
                    if (upExp % greenExp == 0)
                    {
                        upLvlGreenCount = (int)(upExp / greenExp);
                    }
                    else
                    {
                        upLvlGreenCount = (int)(upExp / greenExp + 1);
                    }
                }
            }
            else
            {
                // Green alone is short, so all green pills are used and the remainder passes to
                // blue and then purple in the same way.
                upLvlGreenCount = greenPillCount;
                long greenAndUp = upExp - greenExp * greenPillCount;
                if (bluePillCount * blueExp >= greenAndUp)
                {
                    if (greenAndUp < blueExp)
                    {
                        upLvlBlueCount = 1;
                    }
                    else
                    {
                        if (greenAndUp % blueExp == 0)
                        {
                            upLvlBlueCount = (int)(greenAndUp / blueExp);
                        }
                        else
                        {
                            upLvlBlueCount = (int)(greenAndUp / blueExp + 1);
                        }
                    }
                }
                else
                {
                    upLvlBlueCount = bluePillCount;
                    long bluePurpleUp = greenAndUp - blueExp * bluePillCount;

                    if (purplePillCount * purpleExp >= bluePurpleUp)
                    {
                        if (bluePurpleUp < purpleExp)
                        {
                            upLvlPurpleCount = 1;
                        }
                        else
                        {
                            if (bluePurpleUp % purpleExp == 0)
                            {
                                upLvlPurpleCount = (int)(bluePurpleUp / purpleExp);
                            }
                            else
                            {
                                upLvlPurpleCount = (int)(bluePurpleUp / purpleExp + 1);
                            }
                        }
                    }
                    else
                    {
                        upLvlPurpleCount = purplePillCount;
                    }
                }
            }
        }
        return true;
    }




    /// <summary>
    /// Reloads the three stock counts from storage and writes them to their labels; the long-press
    /// label countdown restarts from here.
    /// </summary>
    void UpdatePillsData()
    {
        greenPillCount = StorageManagerment.Instance.getPropNum(GREEN_PILL_SID);
        bluePillCount = StorageManagerment.Instance.getPropNum(BLUE_PILL_SID);
        purplePillCount = StorageManagerment.Instance.getPropNum(PURPLE_PILL_SID);
        greenPillLabel.text = greenPillCount.ToString();
        bluePillLabel.text = bluePillCount.ToString();
        purplePillLabel.text = purplePillCount.ToString();
    }

    /// <summary>
    /// Builds a prop for each pill sid only to read its icon id and quality for the pill icons and
    /// their backgrounds.
    /// </summary>
    void initPillsData()
    {
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + PropManagerment.Instance.createProp(GREEN_PILL_SID).getIconId(), pillsTexture1);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + PropManagerment.Instance.createProp(BLUE_PILL_SID).getIconId(), pillsTexture2);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + PropManagerment.Instance.createProp(PURPLE_PILL_SID).getIconId(), pillsTexture3);
        pillsQualityBg1.spriteName = "qualityIconBg_" + PropManagerment.Instance.createProp(GREEN_PILL_SID).getQualityId();
        pillsQualityBg2.spriteName = "qualityIconBg_" + PropManagerment.Instance.createProp(BLUE_PILL_SID).getQualityId();
        pillsQualityBg3.spriteName = "qualityIconBg_" + PropManagerment.Instance.createProp(PURPLE_PILL_SID).getQualityId();
    }

    /// <summary>
    /// Updates the display after the server reports num pills used, starting from the cached
    /// experience and level. Example: cached 80/100 at level 5, 3 pills of 30: (80+90)/100 = 1
    /// level gained, so the level-up effect plays.
    /// </summary>
    void UpdateExpData(int id, int num)
    {
        int addExp = PropSampleManager.Instance.getPropSampleBySid(id).effectValue * num;
        // Integer division of the cached values, so any whole-level gain plays the level-up effect
        // once however many levels were gained.
        int addLevel = ((int)oldInlayExp + addExp) / (int)oldMaxInlayExp;
        if (addLevel >= 1)
        {
            EffectManager.Instance.CreateEffectCtrlByCache(inlayAttrContent.qualityTexture.transform, "Effect/UiEffect/levelupEffect");
        }
        showCard.updateExp(showCard.getEXP() + addExp);
        int maxlvl = showCard.getMyMaxLevel();
        int uplvl = StorageManagerment.Instance.getRole(UserManager.Instance.self.mainCardUid).getLevel();
        int nowlvl = 1;
        if (isEvolution)
        {
            nowlvl = evoNewCard.getLevel();
        }
        else
        {
            nowlvl = showCard.getLevel();
        }
        // A non-main card without IsShowInfo is clamped to the main card's level and shows MAX;
        // the cached experience is then left unchanged.
        if (nowlvl >= uplvl && !showCard.isMainCard() && !showCard.IsShowInfo)
        {
            expLabel.text = "MAX";
            nowlvl = uplvl;
            showCard.setLevel(nowlvl);
            isMax = true;
        }
        else
        {
            long nowExp = EXPSampleManager.Instance.getNowEXPShow(showCard.getEXPSid(), showCard.getEXP());
            long maxExp = EXPSampleManager.Instance.getMaxEXPShow(showCard.getEXPSid(), showCard.getEXP());
            expLabel.text = nowExp + "/" + maxExp;
            oldInlayExp = nowExp;
            oldMaxInlayExp = maxExp;
        }
        // The level and cap are always recached here, whichever branch ran, so later checks
        // compare against the new level.
        cardLv.text = "Lv." + nowlvl + "/" + maxlvl;
        oldInlayLvl = nowlvl;
        maxInlayLvl = maxlvl;
        UpdateOtherData();

    }

    /// <summary>
    /// Shared guard for single and whole-stock use. It refuses when the card is at max or has
    /// reached the main card's level, at its level cap, or out of the chosen kind. For an i outside
    /// 1 to 3 it returns true and leaves sid unchanged.
    /// </summary>
    bool CommonJudge(int i, bool isLong)
    {
        if (isMax || showCard.getLevel() >= StorageManagerment.Instance.getRole(UserManager.Instance.self.mainCardUid).getLevel())
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_max"));
            return false;
        }
        if (oldInlayLvl == maxInlayLvl)
        {
            UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("is_full"));
            return false;
        }

        if (i == 1)
        {
            if (greenPillCount <= 0)
            {
                UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("green_exp_pill_0"));
                return false;
            }
            else
            {
                sid = GREEN_PILL_SID;
                if (isLong)
                {
                    count = greenPillCount;
                }
            }

        }
        else if (i == 2)
        {
            if (bluePillCount <= 0)
            {
                UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("blue_exp_pill_0"));
                return false;
            }
            else
            {
                sid = BLUE_PILL_SID;
                if (isLong)
                {
                    count = bluePillCount;
                }
            }
        }
        else if (i == 3)
        {
            if (purplePillCount <= 0)
            {
                UiManager.Instance.createMessageLintWindow(LanguageConfigManager.Instance.getLanguage("purple_exp_pill_0"));
                return false;
            }
            else
            {
                sid = PURPLE_PILL_SID;
                if (isLong)
                {
                    count = purplePillCount;
                }
            }
        }

        return true;
    }

    //使用经验丹修改数据
    void UpdateOtherData()
    {
        inlayAttrContent.Initialize(this, showCard);
        inlayPage.updateAttribute();
    }

    /// <summary>
    /// Uid of the card that pills are used on; it is set from showCard in init.
    /// </summary>
    private string inlayUid;
    /// <summary>
    /// Maps pill kind 1 to 3 to its icon transform for the pill effect; any other value falls back
    /// to the window's own transform.
    /// </summary>
    Transform switchItemTransform(int i)
    {
        switch (i)
        {
            case 1:
                return greenTrans;
            case 2:
                return blueTrans;
            case 3:
                return purpleTrans;
            default:
                return transform;
        }
    }
    #endregion
}
