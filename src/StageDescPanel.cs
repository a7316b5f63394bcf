/*
 * Shows a level intro card and then fades it out. OnShow looks up the level's description
 * definition, fills the chapter and level labels through localization and the rune image through
 * the sprite manager, then activates the panel and starts ShowStageDesc. That coroutine waits,
 * fades the CanvasGroup in, holds, fades it out and deactivates the panel. Awake caches the child
 * widgets and hides the panel, so it must run before OnShow.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StageDescPanel : MonoBehaviour
{
    public static StageDescPanel Instance;

    private Text _Chapter;
    private Image _Rune;
    private Text _Level;
    private CanvasGroup _CanvasGroup;

    void Awake()
    {
        Instance = this;
        _Chapter = transform.FindChild("Chapter").GetComponent<Text>();
        _Rune = transform.FindChild("Rune").GetComponent<Image>();
        _Level = transform.FindChild("Level").GetComponent<Text>();
        _CanvasGroup = transform.GetComponent<CanvasGroup>();

        gameObject.SetActive(false);
    }

    public void OnShow(params object[] args)
    {
        // args[0] must be a boxed int. An empty array or a value of any other type throws here,
        // before any widget is changed.
        var lvl = (int)args[0];
        var define = GlobalConfig.GetLevelDescDefine(lvl);
        
        _Chapter.text = LocalizationManager.Instance.GetCurLocal(define.Chapter);
        _Rune.sprite = SpriteManager.Instance.GetSprite(define.Rune);
        _Level.text = LocalizationManager.Instance.GetCurLocal(define.Level);

        gameObject.SetActive(true);
        // The object is activated first because Unity cannot start a coroutine on an inactive
        // GameObject.
        StartCoroutine(ShowStageDesc());
    }

    IEnumerator ShowStageDesc()
    {
        yield return new WaitForSeconds(0.9f);

        while (true)
        {
            //进入画面
            _CanvasGroup.alpha = Mathf.Lerp(_CanvasGroup.alpha, 1.0f, Time.deltaTime * 5.0f);
            if (_CanvasGroup.alpha >= 0.98f)
            {
                _CanvasGroup.alpha = 1.0f;
                break;
            }
            yield return null;
        }

        yield return new WaitForSeconds(0.9f);

        while (true)
        {
            //退出画面
            _CanvasGroup.alpha = Mathf.Lerp(_CanvasGroup.alpha, 0.0f, Time.deltaTime * 2.0f);
            // The fade-out uses rate 2, so it is slower than the fade-in. It snaps to 0 below
            // 0.05, because the Lerp alone would only approach 0.
            if (_CanvasGroup.alpha <= 0.05f)
            {
                _CanvasGroup.alpha = 0.0f;
                break;
            }
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
