using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One look of the player: its animator, the effect under the trail, and the clothes child shown
/// (1-based; 0 shows none).
/// </summary>
[System.Serializable]
public class AvatarData
{
    public string Name;
    public RuntimeAnimatorController Animator;
    public GameObject Effect;
    public int Skin;
}

/// <summary>
/// The player's looks by name: "Default" and the rune groups' skins.
/// </summary>
public class AvatarManager : MonoBehaviour
{
    public List<AvatarData> AvatarList = new List<AvatarData>();

    /// <summary>
    /// Null for an unknown name.
    /// </summary>
    public AvatarData GetAvatarData(string name)
    {
        for (int i = 0; i < AvatarList.Count; i++)
        {
            if (AvatarList[i].Name == name)
            {
                return AvatarList[i];
            }
        }
        return null;
    }
}
