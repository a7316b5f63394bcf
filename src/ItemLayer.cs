/*
 * Moves a single rune pickup across the screen. Enable takes the container's first child as the
 * only pooled element and that child's children as effect objects. On each unpaused frame, active
 * elements slide left by startingSpeed times the scene's speed multiplier, and once one passes
 * resetAt the first active element is removed. A timer spawns the pickup every SpawnDelay seconds,
 * choosing its rune, its icon and the matching effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLayer : MovingLayer
{
    public static float SpawnDelay = 8f;

    public float MinDepth;
    public float MaxDepth;

    private SpriteRenderer RuneIcon_;
    private Transform RuneIconTrnasform_;
    private List<Transform> EffectList_ = new List<Transform>();

    public override void Enable()
    {
        // The container must have at least one child; child 0 is used as the rune icon.
        RuneIconTrnasform_ = container.GetChild(0);
        RuneIcon_ = RuneIconTrnasform_.GetComponent<SpriteRenderer>();

        ActiveElements = new List<Transform>();
        InactiveElements = new List<Transform>();
        InactiveElements.Add(RuneIconTrnasform_);

        int childCount = RuneIconTrnasform_.childCount;
        for (int i = 0; i < childCount; i++)
        {
            EffectList_.Add(RuneIconTrnasform_.GetChild(i));
        }
    }

    public override void UpdatePerFrame()
    {
        if (Paused_) return;

        SpeedMultiplier = GameModeManager.CurrScene.SpeedMultiplier;
        for (int i = 0; i < ActiveElements.Count; ++i)
        {
            Transform element = ActiveElements[i];
            element.position -= Vector3.right * startingSpeed * SpeedMultiplier * Time.deltaTime;

            if (element.position.x < resetAt)
            {
                // Only the head of ActiveElements is removed, one per frame, whichever element
                // crossed resetAt.
                RemoveLast = true;
            }
        }

        if (RemoveLast)
        {
            RemoveLast = false;
            RemoveElement(ActiveElements[0]);
        }

        if (CanCalcSpawn)
        {
            // With SpawnDelay 8 at 60 frames per second, about 480 frames pass between spawns; no
            // time is added while paused, because the method returns early.
            if (Timer >= SpawnDelay)
            {
                SpawnElement();
                Timer = 0f;
            }
            else
            {
                Timer += Time.deltaTime;
            }
        }
    }

    public override void SpawnElement()
    {
        if (!CanSpawn_)
            return;

        GameDef.RuneDefine r = RuneGenerator.Instance.Generator();
        RuneIcon_.sprite = SpriteManager.Instance.GetSprite(r.Icon);
        RuneIconTrnasform_.gameObject.SetActive(true);
        for (int i = 0; i < EffectList_.Count; i++)
        {
            // Only the effect whose object name equals the rune's Effect stays visible.
            if (EffectList_[i].name == r.Effect)
            {
                EffectList_[i].gameObject.SetActive(true);
            }
            else
            {
                EffectList_[i].gameObject.SetActive(false);
            }
        }
        InactiveElements.Remove(RuneIconTrnasform_);
        ActiveElements.Add(RuneIconTrnasform_);
    }

    public override void EnableSpawning(bool newState)
    {
        base.EnableSpawning(newState);
    }
}
