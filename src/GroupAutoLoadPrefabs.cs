/*
 * Spawns one prefab instance per configured entry and places each under its spawn transform,
 * optionally at a random offset. Awake builds _GroupList in the same order as LoadGroup, and
 * OnEnable later reuses those instances by index to re-place and reactivate them each time the
 * object is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so Unity shows each entry in the inspector list. OffsetX and OffsetY are
/// half-widths of the random placement range.
/// </summary>
[System.Serializable]
class GroupLoadPrefabInfo
{
    public float OffsetX;
    public float OffsetY;
    public Transform SpawnPos;
    public GameObject Prefab;
}

class GroupAutoLoadPrefabs : MonoBehaviour {

    public List<GroupLoadPrefabInfo> LoadGroup;
    /// <summary>
    /// Entry i is the instance spawned for LoadGroup[i]. LoadGroup must not change length after
    /// Awake, or OnEnable indexes past the end of this list.
    /// </summary>
    private List<GameObject> _GroupList;

    void Awake()
    {
        _GroupList = new List<GameObject>();

        for (int i = 0; i < LoadGroup.Count; i++)
        {
            GroupLoadPrefabInfo group = LoadGroup[i];
            GameObject spawn = GameObject.Instantiate(group.Prefab);
            spawn.transform.localPosition = Vector3.zero;
            spawn.transform.position = Vector3.zero;
            // Passing false keeps the local transform, so the zeroed localPosition puts the
            // instance at SpawnPos's origin.
            spawn.transform.SetParent(group.SpawnPos,false);
            // If either offset is nonzero, both axes are randomized. For example, OffsetX 2 and
            // OffsetY 0 gives x in [-2, 2] and y = Random.Range(0, 0) = 0.
            if (group.OffsetX != 0 || group.OffsetY != 0)
            {
                spawn.transform.localPosition = new Vector3(Random.Range(-group.OffsetX, group.OffsetX),Random.Range( -group.OffsetY, group.OffsetY), 0);
            }
            spawn.SetActive(true);
            _GroupList.Add(spawn);
        }
    }

    /// <summary>
    /// Unity runs Awake before the first OnEnable, so _GroupList is filled by the time this loop
    /// reads it. Each enable draws a fresh random offset.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < LoadGroup.Count; i++)
        {
            GroupLoadPrefabInfo group = LoadGroup[i];
            GameObject spawn = _GroupList[i];
            spawn.transform.localPosition = Vector3.zero;
            spawn.transform.position = Vector3.zero;
            spawn.transform.SetParent(group.SpawnPos,false);
            if (group.OffsetX != 0 || group.OffsetY != 0)
            {
                spawn.transform.localPosition = new Vector3(Random.Range(-group.OffsetX, group.OffsetX),
                                                    Random.Range(-group.OffsetY, group.OffsetY), 0);
            }
            // Only direct children are reactivated. Deeper descendants keep whatever active state
            // they had.
            for (int j = 0; j < spawn.transform.childCount; j++)
            {
                GameObject childSpawn = spawn.transform.GetChild(j).gameObject;
                childSpawn.SetActive(true);
            }
            spawn.SetActive(true);
        }
    }
}
