/// <summary>
/// Language indexes; code compares DataSaver.Language with 1, which is RUSSIAN.
/// </summary>
public enum Languages
{
    ENGLISH,
    RUSSIAN
}
