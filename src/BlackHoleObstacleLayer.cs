/*
 * Tracks progress through a black hole obstacle run. Each config key that is reached advances the
 * active range. Once the keys run out, a countdown of further group changes begins. When the
 * countdown hits zero, spawning pauses until all groups have passed, then the black hole dungeon
 * item is reset and spawning resumes. ChangeToDungeonGroup hides a group's obstacles and leaves
 * its other children as they are.
 */
using UnityEngine;
using System;

public class BlackHoleObstacleLayer : ObstacleLayer {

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
                    GameModeManager.CurrScene.ResetItem(GameDef.EItemType.BlackHoleDungeon);
                    CanSpawn_ = true;
                });
            }
            else
            {
                CountDown_--;
            }
        }
    }

    protected override void ChangeToDungeonGroup(Transform group)
    {
        var children = GroupChildrenCache_[group];
        for (int i = 0; i < children.Count; i++)
        {
            // Children after the first inactive one are left untouched, even if they are
            // obstacles.
            if (!children[i].gameObject.activeInHierarchy)
            {
                break;
            }
            if(children[i].CompareTag("Obstacle"))
                children[i].gameObject.SetActive(false);
        }

    }
}
