/// <summary>
/// Contract for components that react to language changes and accept a localization id.
/// </summary>
public interface ILocalizer
{
    void OnLanguageChanged();

    void ChangeLocalID(int id);
}
