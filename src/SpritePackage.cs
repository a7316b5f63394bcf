/*
 * Serialized sprite list that builds a name-to-sprite dictionary on its first lookup and answers
 * GetSprite from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpritePackage : MonoBehaviour
{
    [SerializeField]
    public List<Sprite> IconPackage = new List<Sprite>();

    private Dictionary<string, Sprite> IconDic_ = new Dictionary<string, Sprite>();

    private void Rebuld()
    {
        // RedBuild 会重新检测图片列表中的图片是否相同。
        for (int i = 0; i < IconPackage.Count; ++i)
        {
            var icon = IconPackage[i];
            try
            {
                // For duplicate names the first sprite is kept, and later ones are only logged.
                IconDic_.Add(icon.name, icon);
            }
            catch
            {
                Debug.Log("Icon 名称冲突，存在同名" + icon.name);
            }
        }
    }

    public Sprite GetSprite(string name)
    {
        // Rebuilt only while the dictionary is empty, so sprites added to IconPackage after the
        // first lookup are not indexed.
        if (IconDic_.Count == 0)
        {
            Rebuld();
        }

        Sprite data = null;
        IconDic_.TryGetValue(name, out data);
        return data;

    }
}
