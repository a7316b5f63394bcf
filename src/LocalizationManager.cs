/*
 * Holds localization entries by ID and a list of registered localizers, and tells every one of
 * them to refresh whenever CurLanguage is set or UpdataLocalizerList is called.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDef;

public class LocalizationManager
{
    public LocalizationManager() { }
    public static readonly LocalizationManager Instance = new LocalizationManager();

    SystemLanguage _CurLanguage;
    public SystemLanguage CurLanguage
    {
        get { return this._CurLanguage; }
        // Refreshes all localizers even when the new value equals the old one.
        set 
        {
            this._CurLanguage = value;
            OnLanguageChanged();
        }
    }

    List<ILocalizer> _LocalizerList = new List<ILocalizer>();

    Dictionary<int, LocalizationDefine> _LocalizationDic = new Dictionary<int, LocalizationDefine>();

    public void Register(ILocalizer localizer)
    {
        // Refreshes before adding, so a new localizer shows its text at once; registering the same
        // one twice refreshes it twice on each change.
        localizer.OnLanguageChanged();
        _LocalizerList.Add(localizer);
    }

    void OnLanguageChanged()
    {
        for (int i = 0; i < _LocalizerList.Count; i++)
        {
            _LocalizerList[i].OnLanguageChanged();
        }
    }

    public void AddLocalizationDefie(LocalizationDefine define)
    {
        _LocalizationDic.Add(define.ID, define);
    }

    public void UpdataLocalizerList()
    {
        for (int i = 0; i < _LocalizerList.Count; i++)
        {
            _LocalizerList[i].OnLanguageChanged();
        }
    }

    public string GetCurLocal(int id)
    {
        LocalizationDefine define = null;
        if (_LocalizationDic.TryGetValue(id, out define))
        {
            // Returns the English field whatever CurLanguage is, and the fixed string ^_^ for an
            // unknown ID.
            return define.English;
        }
        return "^_^";
    }
}
