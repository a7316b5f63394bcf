/*
 * Wraps one button in the level grid. The constructor finds the child widgets by path and wires
 * the click to select level index + 1. BindData refreshes the label, stars, rune and animation
 * from the level config and player progress. Locked levels hide their stars and play the lock
 * animation. Unlocked levels show earned and empty stars and the rune, and play the reveal
 * animation while PlayerSys's unlock-animation progress is below the level ID, looping otherwise.
 */
using GameDef;

using UnityEngine;

using UnityEngine.UI;

class LevelItem
{
    public GameObject Mask;
    public Image RuneImage, RuneImage1;
    public Text LevelNumber;
    public Image[] StarImageList = new Image[3];
    public Animator AnimtorActor;

    public LevelItem(Transform trans, int index)
    {
        Button button = trans.GetComponent<Button>();

        // The lambda captures this item's index, giving 1-based level numbers.
        button.onClick.AddListener(() => { SelectLevel(index + 1); });
        Mask = trans.FindChild("Rune/Mask").gameObject;
        RuneImage = trans.FindChild("Rune/RuneImage").GetComponent<Image>();
        RuneImage1 = trans.FindChild("Rune/RuneImage (1)").GetComponent<Image>();
        LevelNumber = trans.FindChild("Level/Text").GetComponent<Text>();
        for (int i = 0; i < 3; i++)
        {
            StarImageList[i] = trans.FindChild("StarPanel/Star" + i).GetComponent<Image>();
        }

        AnimtorActor = trans.GetComponent<Animator>();
    }

    void SelectLevel(int level)
    {
        // Only levels for which HasPassedLevel is true start, with their description panel; others
        // show message 104.
        if (PlayerSys.HasPassedLevel(level))
        {
            MainController.Instance.StartNewLevel(level);
            StageDescPanel.Instance.OnShow(level);
        }
        else
        {
            UIController.Instance.MessageBox(LocalizationManager.Instance.GetCurLocal(104));
        }
    }

    public void BindData(LevelDescDefine levelDesc)
    {
        // For Arabic, the ID is put before the localized text instead of being formatted into it.
        if (LocalizationManager.Instance.CurLanguage == SystemLanguage.Arabic)
        {
            LevelNumber.text = (levelDesc
                   .ID.ToString() + LocalizationManager.Instance.GetCurLocal(113));
        }
        else
        {
            LevelNumber.text = string.Format(LocalizationManager.Instance.GetCurLocal(113), levelDesc.ID);
        }

        // Locked when the level ID is above the unlocked count; the mask is not changed here.
        if (PlayerSys.UnlockedLevel < levelDesc.ID)
        {
            for (int i = 0; i < StarImageList.Length; i++)
            {
                StarImageList[i].gameObject.SetActive(false);
            }

            AnimtorActor.Play("Unlock_ani");
        }
        else
        {
            // Star counts are looked up with a 0-based level index.
            var starNum = PlayerSys.GetStarNum(levelDesc.ID - 1);
            for (int i = 0; i < StarImageList.Length; i++)
            {
                // For example, 2 stars give sprite Start_1 for stars 0 and 1 and Start_2 for star
                // 2.
                if (i <= starNum - 1)
                {
                    StarImageList[i].sprite = SpriteManager.Instance.GetSprite("Start_1");
                }
                else
                {
                    StarImageList[i].sprite = SpriteManager.Instance.GetSprite("Start_2");
                }

                StarImageList[i].gameObject.SetActive(true);
            }
            Mask.SetActive(false);

            RuneImage.sprite = SpriteManager.Instance.GetSprite(levelDesc.Rune);
            RuneImage.SetNativeSize();
            RuneImage.transform.localScale = Vector3.one;
            // Both rune images share the sprite at native size and unit scale.
            RuneImage1.sprite = RuneImage.sprite;
            RuneImage1.SetNativeSize();
            RuneImage1.transform.localScale = Vector3.one;

            RuneImage.gameObject.SetActive(true);
            // The reveal animation plays while progress is below this ID, and PlayerSys is then
            // told through PlayLevelUnlockAnim.
            if (PlayerSys.GetUnlockAniProgress() < levelDesc.ID)
            {
                AnimtorActor.Play("Rune_ani");
                PlayerSys.PlayLevelUnlockAnim();
            }
            else
            {
                AnimtorActor.Play("RuneLoop_ani");
            }
        }
    }
}
