/*
 * Slides the altar horizontally toward PosX once a level is given, then plays its own animation, a
 * sound and that level's child animation before opening the settlement panel. Active(int) unpauses
 * Update. Update eases the x position each frame and, on arrival, pauses itself and calls Play.
 * Reset undoes all of this and hides the object after a delay. Children named "1" to "12" must
 * exist, since Awake looks each one up by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Altar : BaseMonoBehaviour
{
    [Range(0, 1)]
    public float MoveSmooth = 0.2f;
    public float Speed = 2f;
    public float PosX;

    private bool Paused_;
    private float BeginPosX_;
    private Animator AltarAnim_;
    private List<Animator> AnimList_ = new List<Animator>();
    private int Level_;

    void Awake()
    {
        Paused_ = true;

        for (int i = 1; i <= 12; i++)
        {
            // Child i lands at index i - 1, so level n later uses AnimList_[n - 1].
            AnimList_.Add(transform.Find(i.ToString()).GetComponent<Animator>());
        }

        BeginPosX_ = transform.position.x;
        AltarAnim_ = GetComponent<Animator>();
    }

    void Update()
    {
        if (Paused_ == true)
            return;

        if (Mathf.Abs(transform.position.x - PosX) > 0.01f)
        {
            // Each frame covers a fixed share of the remaining gap, e.g. 0.2 * 0.016 * 2 = 0.0064
            // of it, so the motion slows near PosX; z is set to 0 here.
            transform.position = Vector3.right * Mathf.Lerp(transform.position.x, PosX,
                MoveSmooth * Time.deltaTime * Speed) + Vector3.up * transform.position.y;
        }
        else
        {
            Paused_ = true;
            Play();
        }
    }

    public override void Active()
    {
    }

    public void Active(int level)
    {
        Paused_ = false;
        Level_ = level;
        AnimList_[Level_ - 1].gameObject.SetActive(true);
    }

    public void Play()
    {
        StartCoroutine(DoPlay());
    }

    IEnumerator DoPlay()
    {
        AltarAnim_.enabled = true;
        AltarAnim_.Play("Altar_p1");

        AudioManager.Instance.PlayAudio(AudioManager.Instance.boomClip);

        // The level animation starts 5.42 s after Play and the panel opens 12.25 s after it.
        yield return new WaitForSeconds(5.42f);

        AnimList_[Level_ - 1].enabled = true;

        yield return new WaitForSeconds(6.83f);

        UIManager.Instance.ShowPanel<SettlementPanel>(true);
    }

    public void Restart()
    {
        Reset();
    }

    public override void Reset()
    {
        // An inactive object cannot start the coroutine below, so nothing is reset then.
        if (gameObject.activeSelf == false)
            return;

        Paused_ = true;

        for (int i = 0; i < AnimList_.Count; ++i)
        {
            AnimList_[i].enabled = false;
            AnimList_[i].gameObject.SetActive(false);
        }

        transform.position = Vector3.right * BeginPosX_ + Vector3.up * transform.position.y + Vector3.forward * transform.position.z;

        AltarAnim_.SetTrigger("Exit");

        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            AltarAnim_.enabled = false;
            gameObject.SetActive(false);
        }, 4));
    }
}
