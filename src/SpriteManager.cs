/*
 * Lazily created singleton that loads every SpritePackage under Resources/Sprites on first access.
 * It answers sprite name lookups by asking each package in load order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager
{
    public static SpriteManager Instance_;
    private Sprite DefSprite_;
    private List<SpritePackage> SpritePackageList_ = new List<SpritePackage>();

    public static SpriteManager Instance
    {
        get
        {
            if (Instance_ == null)
            {
                Instance_ = new SpriteManager();
                // Init runs once, before the first lookup returns.
                Instance_.Init();
            }
            return Instance_;
        }
    }

    private void Init()
    {
        SpritePackage[] packages = Resources.LoadAll<SpritePackage>("Sprites");
        if (packages != null)
        {
            for (int i = 0; i < packages.Length; i++)
            {
                SpritePackageList_.Add(packages[i]);
            }
        }
    }

    public Sprite GetSprite(string name)
    {
        for (int i = 0; i < SpritePackageList_.Count; i++)
        {
            Sprite sprite = SpritePackageList_[i].GetSprite(name);
            if (sprite != null)
            {
                return sprite;
            }
        }
        // The first package that has the name wins; DefSprite_ is returned when none has it.
        return DefSprite_;
    }

}
