/*
 * Sets a UI Text to the localized string for its ID on each language change; ChangeLocalID swaps
 * the ID and refreshes at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalizer : ILocalizer
{
    private int _LocalizerID;
    private Text _Text;

    public TextLocalizer(Text text, int localizerID)
    {
        _Text = text;
        _LocalizerID = localizerID;
    }

    public void OnLanguageChanged()
    {
        _Text.text = LocalizationManager.Instance.GetCurLocal(_LocalizerID);
    }

    public void ChangeLocalID(int id)
    {
        _LocalizerID = id;
        OnLanguageChanged();
    }
}
