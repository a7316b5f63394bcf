/*
 * Runs the pre-run blessing shop with three boosts: shield, coin absorb and speed. Awake caches
 * each boost's title, price, level label and button under Root, binds each button to OnClick with
 * its BlessType, and hides the panel. Show hides the main UI, reads each boost's definition from
 * StartBlessSys, and fills in the localized titles, levels, prices and the player's coin count. A
 * click hides the panel, which runs OnDisable and brings the main UI back in Infinite mode, and
 * then asks StartBlessSys to apply the chosen boost.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class StartBlessPanel : MonoBehaviour
{
    public static StartBlessPanel Instance;

    private Text ShieldTitle_;
    private Text AbsorbTitle_;
    private Text SpeedTitle_;
    private Text ShieldNeedCoin_;
    private Text AbsorbNeedCoin_;
    private Text SpeedNeedCoin_;
    private Text ShieldLevel_;
    private Text AbsorbLevel_;
    private Text SpeedLevel_;
    private Text HasCoin_;
    private Button ShieldBtn_;
    private Button AbsorbBtn_;
    private Button SpeedBtn_;

    private void Awake()
    {
        Instance = this;
        ShieldTitle_ = transform.Find("Root/Shield/Title").GetComponent<Text>();
        ShieldNeedCoin_ = transform.Find("Root/Shield/NeedCoin").GetComponent<Text>();
        ShieldLevel_ = transform.Find("Root/Shield/Level").GetComponent<Text>();
        ShieldBtn_ = transform.Find("Root/Shield/Click").GetComponent<Button>();

        AbsorbTitle_ = transform.Find("Root/AbsorbCoin/Title").GetComponent<Text>();
        AbsorbNeedCoin_ = transform.Find("Root/AbsorbCoin/NeedCoin").GetComponent<Text>();
        AbsorbLevel_ = transform.Find("Root/AbsorbCoin/Level").GetComponent<Text>();
        AbsorbBtn_ = transform.Find("Root/AbsorbCoin/Click").GetComponent<Button>();

        SpeedTitle_ = transform.Find("Root/Speed/Title").GetComponent<Text>();
        SpeedNeedCoin_ = transform.Find("Root/Speed/NeedCoin").GetComponent<Text>();
        SpeedLevel_ = transform.Find("Root/Speed/Level").GetComponent<Text>();
        SpeedBtn_ = transform.Find("Root/Speed/Click").GetComponent<Button>();

        HasCoin_ = transform.Find("Root/HaveCoin/NeedCoin").GetComponent<Text>();

        // Each delegate captures a constant enum value, so every button reports its own boost type
        // to OnClick.
        ShieldBtn_.onClick.AddListener(delegate { OnClick(GameDef.BlessType.SB_Shield); });
        AbsorbBtn_.onClick.AddListener(delegate { OnClick(GameDef.BlessType.SB_AbsorbCoin); });
        SpeedBtn_.onClick.AddListener(delegate { OnClick(GameDef.BlessType.SB_Speed); });

        //关掉
        transform.gameObject.SetActive(false);
    }

    public void Show()
    {
        //关掉主按钮
        MainUIPanel.Instance.gameObject.SetActive(false);
        // The main UI panel is hidden first so the two panels never show together.
        transform.gameObject.SetActive(true);

        //磁铁
        GameDef.StartBlessDefine absorbBless = StartBlessSys.Instance.GetTypeInfo(GameDef.BlessType.SB_AbsorbCoin);
        // The template text comes from the localization ID on the label's UILocalizer component,
        // so that component must exist. Every "@" is replaced with the duration in yellow rich
        // text; a duration of 10 becomes <color="yellow">10</color>.
        AbsorbTitle_.text = LocalizationManager.Instance.GetCurLocal(AbsorbTitle_.GetComponent<UILocalizer>().LocalizerID).Replace("@", "<color=\"yellow\">" + absorbBless.duration.ToString() + "</color>");
        AbsorbLevel_.text = "Lv." + absorbBless.Level;
        // The displayed price is always StartBlessCoin, whatever the bless level.
        AbsorbNeedCoin_.text = StartBlessSys.StartBlessCoin.ToString();

        //加速
        GameDef.StartBlessDefine speedBless = StartBlessSys.Instance.GetTypeInfo(GameDef.BlessType.SB_Speed);
        SpeedTitle_.text = LocalizationManager.Instance.GetCurLocal(SpeedTitle_.GetComponent<UILocalizer>().LocalizerID).Replace("@", "<color=\"yellow\">" + speedBless.duration.ToString() + "</color>");
        SpeedLevel_.text = "Lv." + speedBless.Level;
        SpeedNeedCoin_.text = StartBlessSys.StartBlessCoin.ToString();

        //盾牌
        GameDef.StartBlessDefine shieldBless = StartBlessSys.Instance.GetTypeInfo(GameDef.BlessType.SB_Shield);
        // The shield title uses ShieldCount rather than a duration, but the same "@" replacement
        // applies.
        ShieldTitle_.text = LocalizationManager.Instance.GetCurLocal(ShieldTitle_.GetComponent<UILocalizer>().LocalizerID).Replace("@", "<color=\"yellow\">" + shieldBless.ShieldCount.ToString() + "</color>");
        ShieldLevel_.text = "Lv." + shieldBless.Level;
        ShieldNeedCoin_.text = StartBlessSys.StartBlessCoin.ToString();

        // The coin balance is read once per Show and is not updated while the panel stays open.
        HasCoin_.text = PlayerSys.GetCoin().ToString();
    }

    //关闭时显示主UI按钮
    private void OnDisable()
    {
        // OnDisable also runs when Awake hides the panel and when the object is destroyed. The
        // null checks keep those early calls from throwing. The main UI comes back only in
        // Infinite mode.
        if (MainUIPanel.Instance != null && GameModeManager.CurrMode != null && GameModeManager.CurrMode.GameModeType == GameDef.EGameModeType.Infinite)
        {
            MainUIPanel.Instance.gameObject.SetActive(true);
            MainUIPanel.Instance.ShowMission();
        }
    }

    private void OnClick(GameDef.BlessType type)
    {
        // Hiding the panel first runs OnDisable, so the main UI is restored before the boost is
        // applied.
        transform.gameObject.SetActive(false);
        StartBlessSys.Instance.UseStartBless(type);
    }
}
