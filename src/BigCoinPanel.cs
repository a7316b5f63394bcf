/*
 * Shows the end-of-round reward for big gold pieces collected in the round. Show computes a bonus
 * from the piece count and the round's coin total, then starts a countdown that hides the panel
 * and calls MainController.Finish. The View button adds the bonus to the round and to the saved
 * coins, animates the coin counter, and restarts a shorter 3-second countdown. Task_ holds the
 * running countdown so that it can be stopped before a restart or an early close. BackBtnOnClick_
 * is shared by the countdown and the back handler, and closing from that handler works only while
 * it is true.
 */
using System.Collections;

using AudioClipDefine = GameDef.AudioClipDefine;

using UnityEngine;

using UnityEngine.UI;

public class BigCoinPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened panel.
    /// </summary>
    public static BigCoinPanel Instance;

    int AddGold_ = 0, AddCoinNumber = 0;

    float CurrTime_ = 0;

    Text CoinCount_, AwardCoins_, AddCoins_, BigCoinText_;

    Button MovieViewBtn_;

    Text TimerText_;

    Image TimerImage_;

    Button BackBtn_;

    Coroutine Task_ = null, AddCoinTask_ = null;

    /// <summary>
    /// OnBackBtnClick acts only while this is true; it is set once the back button is revealed, or
    /// directly when there is nothing to award.
    /// </summary>
    bool BackBtnOnClick_ = false;

    private void Awake()
    {
        Instance = this;
        CoinCount_ = transform.Find("CoinAmount/CoinText").GetComponent<Text>();
        AwardCoins_ = transform.Find("Root/BigCoinPanelImage/BigCoin/AwardCoins").GetComponent<Text>();
        AddCoins_ = transform.Find("Root/BigCoinPanelImage/BigCoin/CoinImage2/AwardCoins").GetComponent<Text>();
        BigCoinText_ = transform.Find("Root/BigCoinPanelImage/BigCoin/BigCoinText").GetComponent<Text>();
        MovieViewBtn_ = transform.Find("Root/BigCoinPanelImage/BigCoin/View").GetComponent<Button>();
        TimerText_ = transform.Find("Root/BigCoinPanelImage/Timer/Text").GetComponent<Text>();
        TimerImage_ = transform.Find("Root/BigCoinPanelImage/Timer/Line").GetComponent<Image>();
        BackBtn_ = transform.Find("BackBtn").GetComponent<Button>();
        BackBtn_.onClick.AddListener(OnBackBtnClick);
        MovieViewBtn_.onClick.AddListener(PlayAds);
        // The panel starts hidden, and Show activates it.
        transform.gameObject.SetActive(false);
    }

    public void Show()
    {
        BackBtn_.gameObject.SetActive(false);
        UIController.Instance.SetMaskScreenState(true);
        CoinCount_.text = PlayerSys.GetCoin().ToString();
        BackBtnOnClick_ = false;
        MovieViewBtn_.gameObject.SetActive(true);
        transform.gameObject.SetActive(true);

        int bigGold = MainController.Instance.MyPlayer.CurBigGold;//当轮游戏中吃到的金币块数量
        // With no pieces there is nothing to award, so the flag is set first to let OnBackBtnClick
        // pass its check and close at once.
        if (bigGold <= 0)
        {
            BackBtnOnClick_ = true;
            OnBackBtnClick();
            return;
        }

        int awardNumber = MainController.Instance.Coin;//根据本次游戏数量获得的金币
        AwardCoins_.text = "X" + bigGold;
        BigCoinText_.text = LocalizationManager.Instance.GetCurLocal(BigCoinText_.GetComponent<UILocalizer>().LocalizerID).Replace("@", "<color=\"yellow\">" + (bigGold * 10) + "</color>");
        // Integer math, for example 3 pieces and 50 round coins give 3 * 50 / 10 = 15.
        AddGold_ = bigGold * awardNumber / 10;
        AddCoins_.text = "+" + AddGold_;

        Task_ = StartCoroutine(ClosePanel(5));
    }

    IEnumerator ClosePanel(float time = 5)
    {
        // Kept as the full duration so the fill amount falls from 1 toward 0.
        float waitStaticSec = time;
        CurrTime_ = time;
        float waitSecBtn = 0;
        do
        {
            // After more than one second of steps, the back button is revealed once.
            if (waitSecBtn > 1 && !BackBtnOnClick_)
            {
                BackBtnOnClick_ = true;
                BackBtn_.gameObject.SetActive(true);
            }

            // Truncating and adding 1 rounds up the display, for example 4.5 seconds shows 5.
            TimerText_.text = ((int)(CurrTime_) + 1).ToString();
            TimerImage_.fillAmount = CurrTime_ / waitStaticSec;
            yield return new WaitForSeconds(0.02f);
            // Time is counted down by fixed steps, not by measured frame time.
            CurrTime_ -= 0.02f;
            waitSecBtn += 0.02f;
        } while (CurrTime_ > 0.02f);

        Task_ = null;
        transform.gameObject.SetActive(false);
        MainController.Instance.Finish();
    }

    public void PlayAddCoinTextAnimation(int addCoin)
    {
        // Amounts add up, and the running animation drains the combined total.
        AddCoinNumber += addCoin;
        if (AddCoinTask_ == null)
        {
            StartCoroutine(AddCoinAnimation());
        }
    }

    IEnumerator AddCoinAnimation()
    {
        while (AddCoinNumber > 0)
        {
            int randNumber = 1;
            if (AddCoinNumber >= 100)
            {
                // The int Random.Range excludes its maximum, so 200 pending coins step by 50 to
                // 99; below 10 pending, each step is 1.
                randNumber = UnityEngine.Random.Range(50, AddCoinNumber / 2);
            }
            else if (AddCoinNumber >= 10)
            {
                randNumber = UnityEngine.Random.Range(5, AddCoinNumber / 2);
            }
            // The new value is read back from the displayed text, so the text must hold a plain
            // integer.
            CoinCount_.text = (int.Parse(CoinCount_.text) + randNumber).ToString();
            AddCoinNumber -= randNumber;
            AudioManager.Instance.PlayAddGold();
            yield return new WaitForSeconds(0.03f);
        }

        AddCoinTask_ = null;

        yield return 0;
    }

    void PlayAds()
    {
        // Calls the callback directly with success.
        AdsCallBack(true);
    }

    void AdsCallBack(bool result)
    {
        if (result)
        {
            MainController.Instance.Coin = MainController.Instance.Coin + AddGold_;
            PlayerSys.AddCoin(AddGold_);

            Debug.Log("获得大金币奖励成功 ： " + AddGold_);

            MovieViewBtn_.gameObject.SetActive(false);
            PlayAddCoinTextAnimation(AddGold_);
        }

        // Any running countdown is stopped before the 3-second one starts, so only one countdown
        // closes the panel.
        if (Task_ != null)
        {
            StopCoroutine(Task_);
        }
        Task_ = StartCoroutine(ClosePanel(3f));
    }

    void OnBackBtnClick()
    {
        // This ignores clicks until the back button has been revealed, and it clears the flag
        // after closing.
        if (BackBtnOnClick_)
        {
            if (Task_ != null)
            {
                StopCoroutine(Task_);
            }
            Task_ = null;
            transform.gameObject.SetActive(false);
            MainController.Instance.Finish();
            BackBtnOnClick_ = false;
        }
    }
}
