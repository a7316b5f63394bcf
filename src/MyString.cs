/*
 * String extensions for parsing data. ToItemType caches each parsed EItemType by its string, so
 * each distinct name is parsed only once.
 */
using System;

using System.Collections.Generic;

using GameDef;

using UnityEngine;

using UnityEngine.UI;

public static class MyString
{
    static Dictionary<string, Enum> MyEnums_ = new Dictionary<string, Enum>();

    public static EItemType ToItemType(this string str)
    {
        if (!MyEnums_.ContainsKey(str))
        {
            // Enum.Parse is case-sensitive and throws on an unknown name before anything is
            // cached.
            MyEnums_.Add(str, (EItemType)Enum.Parse(typeof(EItemType), str));
        }

        return (EItemType)MyEnums_[str];
    }

    public static int ToInt(this string str)
    {
        // Throws on text that is not an integer.
        return int.Parse(str);
    }

    public static float ToFloat(this string str)
    {
        // Data is written with a dot, whatever the device's locale.
        return float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
    }
}
