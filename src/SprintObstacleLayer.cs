/*
 * Advances the configuration as groups pass. At each configured key, it adopts that key's gap
 * width if the width is positive and moves to the next range key. A negative key marks a
 * background change, which is applied at once and then skipped.
 */
using UnityEngine;

public class SprintObstacleLayer : ObstacleLayer
{
    protected override void OnPassedGroupCountChanged(int value)
    {
        if (GenGroupKeyList_.Contains(value))
        {
            var gapWidth = GlobalConfig.GetProtoGapWidthByPassedGroup(value);
            if (gapWidth > 0)
            {
                GapWidth_ = gapWidth;
            }
            CurrentConfigGroup_++;
            if (value < UseWhichRangeInConfig_)
            {
                Debug.LogError("config error");
            }
            if (CurrentConfigGroup_ < GenGroupKeyList_.Count)
            {
                UseWhichRangeInConfig_ = GenGroupKeyList_[CurrentConfigGroup_];
                //地下第一层
                if (UseWhichRangeInConfig_ < 0)
                {
                    // A negative key selects a background by id, not a range table.
                    GameModeManager.CurrScene.ChangeBackground(GlobalConfig.GetProtoChangeSceneBgId(UseWhichRangeInConfig_));
                    //跳过<0的组  CurrentConfigGroup_ = ？后还需要对CurrentConfigGroup_进行一次+1
                    UseWhichRangeInConfig_ = GenGroupKeyList_[++CurrentConfigGroup_];
                }
            }
        }
    }
}
