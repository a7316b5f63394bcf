/*
 * Runs the mirrored, upside-down stretch. Each spawned group is flipped on x and placed at startAt
 * + Width, every active group scrolls (dynamic ones included), and groups leaving the screen are
 * removed but not destroyed. Once the configured keys are used up and the countdown is spent,
 * spawning stops until the screen is clear. The item is then reset and spawning resumes.
 */
using System;
using UnityEngine;

public class UpsideDownObstacleLayer : ObstacleLayer
{
    //已经通过几组
    protected override void OnPassedGroupCountChanged(int value)
    {
        if (GenGroupKeyList_.Contains(value))
        {
            CurrentConfigGroup_++;
            if (value < UseWhichRangeInConfig_)
            {
                Debug.LogError("config error");
            }
            if (CurrentConfigGroup_ < GenGroupKeyList_.Count)
            {
                UseWhichRangeInConfig_ = GenGroupKeyList_[CurrentConfigGroup_];
            }
            else
            {
                // Past the last key the groups are used up. With CountDown_ at 2, this change and
                // the next one bring it to 0, and the change after that stops spawning.
                IsGroupUseOut_ = true;
            }
        }

        if (IsGroupUseOut_)
        {
            if (CountDown_ <= 0)
            {
                CanSpawn_ = false;
                WaitForAllGroupPassed(() =>
                {
                    GameModeManager.CurrScene.ResetItem(GameDef.EItemType.UpsideDownDungeon);
                    CanSpawn_ = true;
                });
            }
            else
            {
                CountDown_--;
            }
        }
    }

    protected override void EnableCollider(Transform group)
    {
        //禁止重复设置
        if (PreGroup_ == group)
        {
            return;
        }
        // Subtracting Width matches the mirrored placement: a group of width 10 spawned at x = 17
        // has its colliders enabled once its x falls to 9.
        if (group.position.x - GroupInfoDic_[group].Width <= EnableColliderPos_)
        {
            PreGroup_ = group;
            StartCoroutine(SetGroupCollider(group, true));
        }
    }

    public override void UpdatePerFrame()
    {
        if (!Paused_)
        {
            SpeedMultiplier = GameModeManager.CurrScene.SpeedMultiplier;
            for (var i = 0; i < ActiveElements.Count; i++)
            {
                var group = ActiveElements[i];
                group.position -= Vector3.right * startingSpeed * SpeedMultiplier * Time.deltaTime;
                EnableCollider(ActiveElements[i]);
                var pos = group.position;
                // Removal here uses the position alone, without Width, and the removed group is
                // not destroyed.
                if (pos.x <= -startAt)
                    RemoveLast = true;
            }
            if (RemoveLast)
            {
                RemoveLast = false;
                RemoveElement(ActiveElements[0]);
            }
            if (LoadingTask_ == null || (LoadingTask_ != null && !LoadingTask_.Running))
            {
                if (ActiveElements.Count > 0)
                {
                    // The gap is measured from the last group's position, not from its position
                    // plus width.
                    if (startAt - ActiveElements[ActiveElements.Count - 1].position.x > GapWidth_)
                    {
                        SpawnElement();
                    }
                }
            }
        }
    }

    //反转倒立组
    protected override void ChangeToDungeonGroup(Transform group)
    {
        //反转
        group.localScale = Vector3.one + Vector3.left * 2f;
        //生成位置
        group.localPosition = Vector3.right * (startAt + GroupInfoDic_[group].Width);
    }
}
