/// <summary>
/// Currency setting values; index 0, the DataSaver default, is RUBLE.
/// </summary>
public enum Currencies
{
    RUBLE,
    DOLLAR,
    EURO
}
