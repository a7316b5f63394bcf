/*
 * Exposes tuning values in the Unity inspector and copies them every frame into the big-coin
 * manager, the player's big-coin value, the item spawn delay and the obstacle layer's map-change
 * count. Edits made during play therefore take effect at once and replace any other writes to
 * those settings on the next frame.
 */
using UnityEngine;

public class TestData : MonoBehaviour
{
    public static TestData Instance = null;

    [SerializeField]
    public int 大金币刷新概率 = 20;

    [SerializeField]
    public int 大金币刷新周期 = 8;

    [SerializeField]
    public int 大金币价值 = 80;

    [SerializeField]
    public int 符文刷新周期 = 15;

    [SerializeField]
    public int 切换背景的Group数量 = 30;

    [SerializeField]
    public 语言选择 当前语言 = 语言选择.中文;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (BigGoldManager.Instance != null)
        {
            BigGoldManager.Instance.ProbabilityAdjust = 大金币刷新概率;
        }
        if (BigGoldManager.Instance != null)
        {
            BigGoldManager.Instance.SpawnDelay = 大金币刷新周期;
        }
        Player.BigGoldAddCoin = 大金币价值;

        ItemLayer.SpawnDelay = 符文刷新周期;

        InfiniteObstacleLayer.ChangeMapNeedGroupCount_ = 切换背景的Group数量;
    }
}
