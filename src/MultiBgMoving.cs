/*
 * Scrolls a looping background built from two tiles, and on a map change runs a transition "hole"
 * across the screen before both tiles switch to the new background. Enable wires up the tiles and
 * sprite lists and leaves scrolling paused; Reset clears all transition state and unpauses.
 * UpdatePerFrame moves both tiles left, wraps a tile that passes -Edge back to the right and swaps
 * the PreMoving and LaterMoving roles. ChangeBackground only records the target id, and the next
 * wrap launches the hole. MoveHole then swaps sprites and drives the scene's foreground as the
 * hole passes fixed x thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiBgMoving : BaseBgMoving {
    private int CurrBgId_;
    private bool IsChangingMap_;
    private bool IsPreOutScreen_;
    private bool IsHoleEnterScreen_;

    private List<SpriteRenderer> BgList_ =  new List<SpriteRenderer>();
    private List<SpriteRenderer> TransitionList_ =  new List<SpriteRenderer>();
    /// <summary>
    /// Renderers are keyed by transform, so the lookup still finds the right one after PreMoving
    /// and LaterMoving swap.
    /// </summary>
    private Dictionary<Transform, SpriteRenderer> MovingRenderer_ = new Dictionary<Transform, SpriteRenderer>();

    private Transform Hole_;
    private bool IsHoleMoving_;
    private bool IsChangedToHoleFg_;
    private bool IsHoleStoppedSpawning_;

    public override void Enable(int bgId)
    {
        PreMoving = transform.Find("Moving/1");
        LaterMoving = transform.Find("Moving/2");
        MovingRenderer_.Add(PreMoving, PreMoving.GetComponent<SpriteRenderer>());
        MovingRenderer_.Add(LaterMoving, LaterMoving.GetComponent<SpriteRenderer>());
        var BgRoot = transform.Find("Bg");
        int SumOfChild = BgRoot.childCount;
        // Children under "Bg" must be named "1" to "N" with no gaps; background id i lives at
        // index i-1, which is why ids are 1-based everywhere here.
        for (int i = 1; i <= SumOfChild; ++i)
        {
            BgList_.Add(BgRoot.Find(i.ToString()).GetComponent<SpriteRenderer>());
        }
        // The "Transition" node is the hole itself, and TransitionList_ is filled only when that
        // node exists.
        Hole_ = BgRoot = transform.Find("Transition");
        if (BgRoot != null)
        {
            SumOfChild = BgRoot.childCount;
            for (int i = 1; i <= SumOfChild; ++i)
            {
                TransitionList_.Add(BgRoot.Find(i.ToString()).GetComponent<SpriteRenderer>());
            }
        }
        MovingRenderer_[PreMoving].sprite = BgList_[bgId - 1].sprite;
        MovingRenderer_[LaterMoving].sprite = BgList_[bgId - 1].sprite;
        PreMoving.gameObject.SetActive(true);
        LaterMoving.gameObject.SetActive(true);

        Paused = true;
        CurrBgId_ = bgId;
        // Keeps the starting id so Reset can return to it.
        _InitBgID = bgId;
    }

    public override bool GetHoleMoving()
    {
        return IsHoleMoving_;
    }

    public override int GetCurrBgId()
    {
        return CurrBgId_;
    }

    public override bool ShouldChangeBg(int bgId)
    {
        return bgId != CurrBgId_;
    }

    public override void ChangeBackground(int bgId)
    {
        // The sprites are not switched here; MoveHole switches them once the hole reaches x = 0.
        CurrBgId_ = bgId;
        IsChangingMap_ = true;
    }

    /// <summary>
    /// Hole x thresholds in local units: at 7 the foreground switches to id 100, and at -18
    /// spawning stops and the foreground switches to the new id.
    /// </summary>
    private const float BeginSpawnHoleFgPosX_ = 7f;
    private const float BeginStopSpawnHoleFgPosX_ = -18f;
    private const float BeginSpawnNextFgPosX_ = -30;
    private void MoveHole()
    {
        Hole_.localPosition += DeltaPos;
        // Comparing sprites makes this run once per transition, because the condition turns false
        // as soon as both tiles carry the new sprite.
        if (Hole_.localPosition.x <= 0 && MovingRenderer_[PreMoving].sprite != BgList_[CurrBgId_ - 1].sprite)
        {
            MovingRenderer_[LaterMoving].sprite = BgList_[CurrBgId_ - 1].sprite;
            MovingRenderer_[PreMoving].sprite = BgList_[CurrBgId_ - 1].sprite;
        }
        if (Hole_.localPosition.x <= BeginSpawnHoleFgPosX_)
        {
            if (!IsChangedToHoleFg_)
            {
                IsChangedToHoleFg_ = true;
                MyScene.ChangeForeground(100);
            }
            if (Hole_.localPosition.x <= BeginStopSpawnHoleFgPosX_ && !IsHoleStoppedSpawning_)
            {
                IsHoleStoppedSpawning_ = true;
                MyScene.SetForegroundSpawningState(false);
                // 景深在洞还运动的时候变换背景，已遇到过在最远洞时发生
                MyScene.ChangeForeground(CurrBgId_);
            }
            if (Hole_.localPosition.x <= -34f)
            {
                // At -34 the hole is parked at twice Edge, off to the right, and every flag is
                // cleared so the next transition can start from scratch.
                Hole_.localPosition = Vector3.right * 2f * Edge;
                Hole_.gameObject.SetActive(false);
                IsHoleMoving_ = false;
                IsPreOutScreen_ = false;
                IsHoleEnterScreen_ = false;
                IsHoleStoppedSpawning_ = false;
                IsChangedToHoleFg_ = false;
            }
        }
    }

    public override void UpdatePerFrame()
    {
        if (!Paused)
        {
            // DeltaPos is stored so that MoveHole shifts the hole by exactly the same step as the
            // tiles.
            DeltaPos = Speed * MyScene.SpeedMultiplier * Vector3.left * Time.deltaTime;
            PreMoving.localPosition += DeltaPos;
            LaterMoving.localPosition += DeltaPos;
            if (LaterMoving.localPosition.x <= -Edge)
            {
                // The wrap keeps the overshoot: with Edge 20 and x -20.3 the tile goes to 20 - 0.3
                // = 19.7, so the seam between the tiles does not drift.
                LaterMoving.localPosition = Vector3.right * (Edge - Mathf.Abs(-Edge - LaterMoving.localPosition.x));
            }
            if (IsHoleMoving_)
            {
                MoveHole();
            }
            // 当前地图Moving超过边界则循环到冲尾
            if (PreMoving.localPosition.x <= -Edge)
            {
                PreMoving.localPosition = Vector3.right * (Edge - Mathf.Abs(-Edge - PreMoving.localPosition.x));
                // A map change takes two wraps: the first launches the hole, and the second stops
                // foreground spawning and clears IsChangingMap_, so no further hole starts.
                if (IsChangingMap_)
                {
                    // 预备换图时，会激活洞
                    if (!IsPreOutScreen_)
                    {
                        Hole_.gameObject.SetActive(true);
                        IsHoleMoving_ = true;
                        IsPreOutScreen_ = true;
                    }
                    // 洞出去了，换终场景，只执行一次
                    else if (IsPreOutScreen_ && !IsHoleEnterScreen_)
                    {
                        IsChangingMap_ = false;
                        IsHoleEnterScreen_ = true;
                        MyScene.SetForegroundSpawningState(false);
                    }
                }
                // After the wrap the tile sits on the right, so swapping keeps PreMoving as the
                // leading tile on the left.
                Utility.Swap(ref PreMoving, ref LaterMoving);
            }
        }
    }

    private int _InitBgID = 1;
    public override void Reset()
    {
        IsHoleStoppedSpawning_ = false;
        Hole_.localPosition = Vector3.right * 2f * Edge;
        Hole_.gameObject.SetActive(false);
        IsChangedToHoleFg_ = false;
        IsHoleMoving_ = false;
        IsChangingMap_ = false;
        IsHoleEnterScreen_ = false;
        IsPreOutScreen_ = false;
        CurrBgId_ = _InitBgID;
        PreMoving.localPosition = Vector3.zero;
        // The tiles start Edge apart, which is the spacing the wrap arithmetic assumes.
        LaterMoving.localPosition = Vector3.right * Edge;
        MovingRenderer_[PreMoving].sprite = BgList_[CurrBgId_ - 1].sprite;
        MovingRenderer_[LaterMoving].sprite = BgList_[CurrBgId_ - 1].sprite;
        Paused = false;
    }

    public override void Active()
    {
    }
}
