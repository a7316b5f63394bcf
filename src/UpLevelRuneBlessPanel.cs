/*
 * Drives a popup that shows one rune group or one blessing with its level, effect text and coin
 * cost, and lets the player buy the next level. Awake caches the child widgets by hierarchy path,
 * registers the click handlers and hides the panel. OpenUpLevelRuneBlessPanel stores the mode and
 * type in fields and fills the view through the rune or bless handler, which also stores the cost.
 * An upgrade spends that cost, raises the level, plays an animation and reopens the panel 1.25
 * seconds later so the new level shows. Closing hides the panel, clears the stored values and
 * refreshes the rune panel's coin and star display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameDef;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Single-instance MonoBehaviour reached through the static Instance that Awake assigns, so Awake
/// must have run before OpenUpLevelRuneBlessPanel is called.
/// </summary>
public class UpLevelRuneBlessPanel : MonoBehaviour
{
    private Animator RootAnimator_;

    private Transform Mask_;

    private Text CurrentCoin_;

    private Button CoinBtn_;

    private Transform RuneGroupInfo_;

    private Transform RuneIcon_;

    private Text RuneName_;

    private Text RuneLevel_;

    private Image PlayerImage_;

    private Image PlayerImageLight_;

    private GameObject SpecialMermaid_;

    private GameObject SpecialPhoenix_;

    private Image SpecialMermaidLight_;

    private Image SpecialPhoenixLight_;

    private Transform BlessInfo_;

    private Text BlessName_;

    private Text BlessLevel_;

    private Image BlessSkillIcon_;

    private Transform LevelInfo_;

    private Text EffInfo;

    private Text NeedCoinText_;

    private Text StaticText_;

    private Text LevelUpText_;

    /// <summary>
    /// Level at which upgrading stops: both handlers hide the cost row and the button when the
    /// current level equals this value.
    /// </summary>
    private const int MaxLevel = 3;

    /// <summary>
    /// Assigned in Awake; if a second panel wakes, it replaces the earlier one.
    /// </summary>
    public static UpLevelRuneBlessPanel Instance;

    /// <summary>
    /// Mode chosen at open time, true for a rune group and false for a blessing; UpLevelHandle and
    /// UpdataView read it to pick the upgrade path and to reopen the same view.
    /// </summary>
    private bool IsRune;

    /// <summary>
    /// Coin cost filled by RuneGroupUpLevelHandle or BlessUpLevelHandle and spent by UpLevelHandle;
    /// ResetPanel sets it back to zero.
    /// </summary>
    private int NeedCoin;

    /// <summary>
    /// Star cost from the same config row, charged only on the star path of UpLevelHandle.
    /// </summary>
    private int NeedStar;

    /// <summary>
    /// Holds a rune combine type or a BlessType value as an int, depending on IsRune.
    /// </summary>
    private int Type;

    /// <summary>
    /// Every lookup uses a fixed path under the child named Root, so moving or renaming a widget
    /// makes Find return null and the following GetComponent throws. The panel deactivates itself
    /// at the end, so it stays hidden until opened.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        Transform root = base.transform.Find("Root");
        RootAnimator_ = root.GetComponent<Animator>();
        Mask_ = root.Find("Mask");
        CurrentCoin_ = root.Find("CoinAmount/CoinText").GetComponent<Text>();
        CoinBtn_ = root.Find("Btn/CoinUpBtn").GetComponent<Button>();
        RuneGroupInfo_ = root.Find("Description/RuneGroupInfo");
        RuneIcon_ = RuneGroupInfo_.Find("RuneIcon");
        RuneName_ = RuneGroupInfo_.Find("RuneInfo/Name").GetComponent<Text>();
        RuneLevel_ = RuneGroupInfo_.Find("RuneInfo/Level").GetComponent<Text>();
        PlayerImage_ = RuneGroupInfo_.Find("Player/Player").GetComponent<Image>();
        PlayerImageLight_ = RuneGroupInfo_.Find("Player/PlayerLight").GetComponent<Image>();
        SpecialMermaid_ = RuneGroupInfo_.Find("Player/Mermaid").gameObject;
        SpecialPhoenix_ = RuneGroupInfo_.Find("Player/Phoenix").gameObject;
        SpecialMermaidLight_ = RuneGroupInfo_.Find("Player/SpecialPlayer_Mermaid_Light").GetComponent<Image>();
        SpecialPhoenixLight_ = RuneGroupInfo_.Find("Player/SpecialPlayer_Phoenix_Light").GetComponent<Image>();
        BlessInfo_ = root.Find("Description/BlessInfo");
        BlessName_ = BlessInfo_.Find("Info/Name").GetComponent<Text>();
        BlessLevel_ = BlessInfo_.Find("Info/Level").GetComponent<Text>();
        BlessSkillIcon_ = BlessInfo_.Find("SkillIcon/SkillIcon1").GetComponent<Image>();
        LevelInfo_ = root.Find("Description/LevelInfo");
        EffInfo = root.Find("Description/EffInfo").GetComponent<Text>();
        NeedCoinText_ = root.Find("Description/LevelInfo/NeedCoinText").GetComponent<Text>();
        StaticText_ = root.Find("Description/LevelInfo/StaticText").GetComponent<Text>();
        // Label inside the coin button, relabelled for rune or bless mode on each open.
        LevelUpText_ = CoinBtn_.transform.Find("Text").GetComponent<Text>();
        AddListeners();
        base.transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the cost row and the button again before the handlers run, because an earlier open at
    /// max level or with too few coins may have hidden them; the handlers hide them again where
    /// needed.
    /// </summary>
    public void OpenUpLevelRuneBlessPanel(bool isRune, int type)
    {
        IsRune = isRune;
        Type = type;
        LevelInfo_.gameObject.SetActive(true);
        CoinBtn_.gameObject.SetActive(true);
        // The localized string ids differ per mode; the same call runs again after an upgrade,
        // which refreshes these texts.
        if (isRune)
        {
            StaticText_.text = LocalizationManager.Instance.GetCurLocal(440);
            LevelUpText_.text = LocalizationManager.Instance.GetCurLocal(439);
        }
        else
        {
            StaticText_.text = LocalizationManager.Instance.GetCurLocal(438);
            LevelUpText_.text = LocalizationManager.Instance.GetCurLocal(437);
        }
        // Coin total is read at open time; after an upgrade UpdataView reopens the panel, so the
        // total is read again.
        CurrentCoin_.text = PlayerSys.GetCoin().ToString();
        if (IsRune)
        {
            RuneGroupUpLevelHandle(type);
        }
        else
        {
            BlessUpLevelHandle(type);
        }
        // Only the description block that matches the mode stays visible.
        RuneGroupInfo_.gameObject.SetActive(isRune);
        BlessInfo_.gameObject.SetActive(!isRune);
        base.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Called once from Awake; calling it again would add duplicate handlers, so each click would
    /// run twice.
    /// </summary>
    private void AddListeners()
    {
        Mask_.GetComponent<Button>().onClick.AddListener(OnClosePanel);
        CoinBtn_.GetComponent<Button>().onClick.AddListener(OnCoinBtn);
    }

    /// <summary>
    /// Restores the visibility that OpenUpLevelRuneBlessPanel also sets and clears the stored costs
    /// and type; IsRune keeps its value.
    /// </summary>
    private void ResetPanel()
    {
        LevelInfo_.gameObject.SetActive(true);
        CoinBtn_.gameObject.SetActive(true);
        NeedCoin = 0;
        NeedStar = 0;
        Type = 0;
    }

    /// <summary>
    /// Looks up the player's current level for this combine type in the saved archive, then the
    /// config row with the same combine type and level. If no row matches, nothing is updated, so
    /// the widgets keep their earlier contents and NeedCoin keeps whatever value it held.
    /// </summary>
    private void RuneGroupUpLevelHandle(int type)
    {
        List<ArchiveDef.RuneEffectLevel> runeEffectLevelInfoList = ArchiveManager.Instance.GetArchiveData().RuneEffectLevelInfoList;
        List<GameDef.RuneGroupDefine> runeGroupDefines = GlobalConfig.GetRuneGroupDefine();
        // Level used when the archive has no entry for this type.
        int num = 1;
        // The first matching entry wins; later entries for the same type are ignored.
        for (int i = 0; i < runeEffectLevelInfoList.Count; i++)
        {
            if (runeEffectLevelInfoList[i].RuneEffectType == type)
            {
                num = runeEffectLevelInfoList[i].Level;
                break;
            }
        }
        GameDef.RuneGroupDefine runeGroupDefine = null;
        for (int j = 0; j < runeGroupDefines.Count; j++)
        {
            // The row for the current level supplies both the shown data and the cost charged by
            // the next upgrade.
            if ((int)runeGroupDefines[j].RuneCombineType == type && runeGroupDefines[j].Level == num)
            {
                runeGroupDefine = runeGroupDefines[j];
                break;
            }
        }
        if (runeGroupDefine != null)
        {
            NeedCoin = runeGroupDefine.CoinReq;
            NeedStar = runeGroupDefine.StoneReq;
            RuneLevel_.text = "Lv." + num;
            RuneName_.text = LocalizationManager.Instance.GetCurLocal(runeGroupDefine.Name);
            // Each of the three rune slots gets the same icon on the slot image and on its inner
            // child image.
            RuneIcon_.Find("Icon_1").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune1));
            RuneIcon_.Find("Icon_2").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune2));
            RuneIcon_.Find("Icon_3").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune3));
            RuneIcon_.Find("Icon_1/Icon").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune1));
            RuneIcon_.Find("Icon_2/Icon2").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune2));
            RuneIcon_.Find("Icon_3/Icon3").GetComponent<Image>().sprite = SpriteManager.Instance.GetSprite(GlobalConfig.GetRuneDefineIcon(runeGroupDefine.Rune3));
            // All hero images are hidden first, so only the one chosen from Skin shows afterwards.
            PlayerImage_.gameObject.SetActive(false);
            PlayerImageLight_.gameObject.SetActive(false);
            SpecialPhoenix_.SetActive(false);
            SpecialMermaid_.SetActive(false);
            // Stays true unless the skin is one of the two special ones, which have their own
            // objects; when true, the regular hero image and its light are shown. A null or
            // unknown skin keeps it true and shows the regular image with whatever sprite it held
            // before.
            bool flag = true;
            string skin = runeGroupDefine.Skin;
            if (skin != null )
            {
                // Maps skin names to case numbers for the switch: for example Default3 gives 3 and
                // loads hero4, while Mermaid gives 6 and shows the mermaid object instead.
                Dictionary<string, int> dictionary = new Dictionary<string, int>((6)) 
                {
					{ "Default" , 0 } ,
					{ "Default1", 1},
					{ "Default2", 2},
					{ "Default3", 3},
					{ "Default4", 4},
					{ "Default5", 5},
					{ "Mermaid", 6},
					{ "Phoenix", 7}
				};
                int value;

                if (dictionary.TryGetValue(skin, out value))
                {
                    switch (value)
                    {
                        case 0:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero1");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero1");
                            break;
                        case 1:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero2");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero2");
                            break;
                        case 2:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero3");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero3");
                            break;
                        case 3:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero4");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero4");
                            break;
                        case 4:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero5");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero5");
                            break;
                        case 5:
                            PlayerImage_.sprite = SpriteManager.Instance.GetSprite("hero6");
                            PlayerImageLight_.sprite = SpriteManager.Instance.GetSprite("hero6");
                            break;
                        case 6:
                            SpecialMermaid_.SetActive(true);
                            flag = false;
                            break;
                        case 7:
                            SpecialPhoenix_.SetActive(true);
                            flag = false;
                            break;
                    }
                }
            }
            if (flag)
            {
                PlayerImage_.gameObject.SetActive(true);
                PlayerImageLight_.gameObject.SetActive(true);
            }
            EffInfo.text = LocalizationManager.Instance.GetCurLocal(runeGroupDefine.Descript);
            // At MaxLevel the cost row and the upgrade button are hidden.
            if (num == MaxLevel)
            {
                LevelInfo_.gameObject.SetActive(false);
                CoinBtn_.gameObject.SetActive(false);
            }
            else
            {
                NeedCoinText_.text = NeedCoin.ToString();
                // The button hides when the player cannot afford the upgrade: a cost of 500 with
                // 300 coins hides it, while exactly 500 coins keeps it shown.
                if (NeedCoin > PlayerSys.GetCoin())
                {
                    CoinBtn_.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Reads the current level from the bless system, then the define for that type and level.
    /// Unlike the rune path, a missing define hides the cost row and the button, so no upgrade can
    /// start.
    /// </summary>
    private void BlessUpLevelHandle(int type)
    {
        int typeLevel = StartBlessSys.Instance.GetTypeLevel((GameDef.BlessType)type);
        GameDef.StartBlessDefine startBlessDefine = StartBlessSys.Instance.GetBlessDefine((GameDef.BlessType)type, typeLevel);
        if (startBlessDefine != null)
        {
            NeedCoin = startBlessDefine.NeedCoin;
            NeedStar = startBlessDefine.NeedStar;
            BlessLevel_.text = "Lv." + typeLevel;
            BlessName_.text = LocalizationManager.Instance.GetCurLocal(startBlessDefine.Name);
            EffInfo.text = LocalizationManager.Instance.GetCurLocal(startBlessDefine.Description);
            // Icon depends on the blessing type held in the Type field: speed uses icon_bigball_2,
            // coin absorbing icon_bigball_1, shield icon_bigball_3. Any other value leaves the name
            // empty.
            string iconName = string.Empty;
            if (Type == (int)GameDef.BlessType.SB_AbsorbCoin)
            {
                iconName = "icon_bigball_1";
            }
            if (Type == (int)GameDef.BlessType.SB_Shield)
            {
                iconName = "icon_bigball_3";
            }
            if (Type == (int)GameDef.BlessType.SB_Speed)
            {
                iconName = "icon_bigball_2";
            }
            BlessSkillIcon_.sprite = SpriteManager.Instance.GetSprite(iconName);
            // Same max-level and affordability rules as the rune path.
            if (typeLevel == MaxLevel)
            {
                LevelInfo_.gameObject.SetActive(false);
                CoinBtn_.gameObject.SetActive(false);
            }
            else
            {
                NeedCoinText_.text = NeedCoin.ToString();
                if (NeedCoin > PlayerSys.GetCoin())
                {
                    CoinBtn_.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            LevelInfo_.gameObject.SetActive(false);
            CoinBtn_.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Click handler for the coin button; plays the upgrade sound before the upgrade runs.
    /// </summary>
    private void OnCoinBtn()
    {
        AudioManager.Instance.PlayRuneUpgrade();
        UpLevelHandle();
    }

    /// <summary>
    /// Star-paid variant that goes through the same flow but charges NeedStar instead of coins.
    /// </summary>
    private void OnStarBtn()
    {
        AudioManager.Instance.PlayRuneUpgrade();
        UpLevelHandle(false);
    }

    /// <summary>
    /// Disables the mask button and hides the upgrade button first, so the panel cannot be closed
    /// or upgraded again while the animation runs; UpdataView enables the mask again. The charge
    /// uses the cost stored by the last open, so the panel must have been opened for the current
    /// level.
    /// </summary>
    private void UpLevelHandle(bool isCoin = true)
    {
        Mask_.GetComponent<Button>().enabled = false;
        CoinBtn_.gameObject.SetActive(false);
        if (isCoin)
        {
            PlayerSys.SpendCoin(NeedCoin);
        }
        else
        {
            PlayerSys.RecordUseStar(NeedStar);
        }
        // The rune path raises the group level and refreshes the rune panel from the updated
        // archive list. If a special hero is showing, it copies that hero's sprite into the
        // matching light image for the animation.
        if (IsRune)
        {
            RunePanelCtrl.Instance.RuneGroupLevelUp(Type);
            RunePanel.Instance.Updata(ArchiveManager.Instance.GetArchiveData().RuneEffectLevelInfoList);
            if (SpecialPhoenix_.activeSelf)
            {
                SpecialPhoenixLight_.sprite = SpecialPhoenix_.transform.Find("SpecialPlayer_Phoenix").GetComponent<Image>().sprite;
                SpecialPhoenixLight_.gameObject.SetActive(true);
            }
            if (SpecialMermaid_.activeSelf)
            {
                SpecialMermaidLight_.sprite = SpecialMermaid_.transform.Find("SpecialPlayer_Mermaid").GetComponent<Image>().sprite;
                SpecialMermaidLight_.gameObject.SetActive(true);
            }
            RootAnimator_.Play("PlayerLev_ani");
        }
        else
        {
            StartBlessSys.Instance.BlessLevelUp((GameDef.BlessType)Type);
            RunePanel.Instance.UpdataBless((GameDef.BlessType)Type);
            RootAnimator_.Play("RuneLev_ani");
        }
        // Raises the upgrade event for listeners before the delayed refresh starts.
        EventDispatcher.TriggerEvent(GameEvent.ViewEvent.OnPlayUpGrade);
        StartCoroutine(UpdataView());
    }

    /// <summary>
    /// Waits 1.25 seconds for the level-up animation, then reopens with the stored mode and type so
    /// the new level, cost and coin total are read afresh. It also hides the special light images
    /// and enables the mask button that UpLevelHandle disabled.
    /// </summary>
    private IEnumerator UpdataView()
    {
        yield return new WaitForSeconds(1.25f);
        OpenUpLevelRuneBlessPanel(IsRune, Type);
        if (SpecialMermaidLight_.gameObject.activeSelf)
        {
            SpecialMermaidLight_.gameObject.SetActive(false);
        }
        if (SpecialPhoenixLight_.gameObject.activeSelf)
        {
            SpecialPhoenixLight_.gameObject.SetActive(false);
        }
        Mask_.GetComponent<Button>().enabled = true;
        yield return 0;
    }

    /// <summary>
    /// Hides the panel and clears the stored costs and type, then has the rune panel refresh its
    /// coin and star counts, which an upgrade here may have changed.
    /// </summary>
    private void OnClosePanel()
    {
        base.transform.gameObject.SetActive(false);
        ResetPanel();
        RunePanel.Instance.UpdataCoinAndStar();
    }
}
