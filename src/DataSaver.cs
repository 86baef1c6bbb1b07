/*
 * Reads and writes the player's progress and settings straight through PlayerPrefs, one key per
 * property, named like the property. Nothing is cached: each get reads the store and each set
 * writes it, without calling PlayerPrefs.Save. A missing key gives 0, an empty name or false,
 * except IsFirstStart and IsSound, which default to true. Booleans are stored as 1 or 0.
 */
using UnityEngine;

// Прогресс и настройки игрока, хранятся в PlayerPrefs
public static class DataSaver
{
  /// <summary>
  /// Selections default to index 0; the setter stores any int it is given, with no range check.
  /// </summary>
  public static int SelectedLevel
  {
    get { return PlayerPrefs.GetInt("SelectedLevel", 0); }
    set { PlayerPrefs.SetInt("SelectedLevel", value); }
  }

  public static int SelectedCar
  {
    get { return PlayerPrefs.GetInt("SelectedCar", 0); }
    set { PlayerPrefs.SetInt("SelectedCar", value); }
  }

  public static int SelectedClothes
  {
    get { return PlayerPrefs.GetInt("SelectedClothes", 0); }
    set { PlayerPrefs.SetInt("SelectedClothes", value); }
  }

  /// <summary>
  /// 0 by default, which is ENGLISH in Languages; the settings screens store a dropdown index here,
  /// and dialog texts treat 1 as Russian.
  /// </summary>
  public static int Language
  {
    get { return PlayerPrefs.GetInt("Language", 0); }
    set { PlayerPrefs.SetInt("Language", value); }
  }

  /// <summary>
  /// The dialog casts this to Currencies, so 0, the default, is RUBLE, 1 DOLLAR, 2 EURO; other
  /// values match no currency.
  /// </summary>
  public static int Currency
  {
    get { return PlayerPrefs.GetInt("Currency", 0); }
    set { PlayerPrefs.SetInt("Currency", value); }
  }

  public static int Runk
  {
    get { return PlayerPrefs.GetInt("Runk", 0); }
    set { PlayerPrefs.SetInt("Runk", value); }
  }

  public static int Money
  {
    get { return PlayerPrefs.GetInt("Money", 0); }
    set { PlayerPrefs.SetInt("Money", value); }
  }

  public static int Stopped
  {
    get { return PlayerPrefs.GetInt("Stopped", 0); }
    set { PlayerPrefs.SetInt("Stopped", value); }
  }

  public static int Fines
  {
    get { return PlayerPrefs.GetInt("Fines", 0); }
    set { PlayerPrefs.SetInt("Fines", value); }
  }

  public static int Bribes
  {
    get { return PlayerPrefs.GetInt("Bribes", 0); }
    set { PlayerPrefs.SetInt("Bribes", value); }
  }

  public static int WaitForSalary
  {
    get { return PlayerPrefs.GetInt("WaitForSalary", 0); }
    set { PlayerPrefs.SetInt("WaitForSalary", value); }
  }

  public static int WaitForPremium
  {
    get { return PlayerPrefs.GetInt("WaitForPremium", 0); }
    set { PlayerPrefs.SetInt("WaitForPremium", value); }
  }

  public static string Name
  {
    // The only string key; a missing one reads as an empty string.
    get { return PlayerPrefs.GetString("Name", string.Empty); }
    set { PlayerPrefs.SetString("Name", value); }
  }

  /// <summary>
  /// Reads true until set false; any stored number other than 1 reads false, as in every boolean
  /// property here.
  /// </summary>
  public static bool IsFirstStart
  {
    get { return PlayerPrefs.GetInt("IsFirstStart", 1) == 1; }
    set { PlayerPrefs.SetInt("IsFirstStart", value ? 1 : 0); }
  }

  public static bool IsSound
  {
    get { return PlayerPrefs.GetInt("IsSound", 1) == 1; }
    set { PlayerPrefs.SetInt("IsSound", value ? 1 : 0); }
  }

  /// <summary>
  /// From here down each flag reads false until a set stores 1.
  /// </summary>
  public static bool IsRadio
  {
    get { return PlayerPrefs.GetInt("IsRadio", 0) == 1; }
    set { PlayerPrefs.SetInt("IsRadio", value ? 1 : 0); }
  }

  public static bool IsBrush
  {
    get { return PlayerPrefs.GetInt("IsBrush", 0) == 1; }
    set { PlayerPrefs.SetInt("IsBrush", value ? 1 : 0); }
  }

  public static bool IsTrucks
  {
    get { return PlayerPrefs.GetInt("IsTrucks", 0) == 1; }
    set { PlayerPrefs.SetInt("IsTrucks", value ? 1 : 0); }
  }

  public static bool IsBuses
  {
    get { return PlayerPrefs.GetInt("IsBuses", 0) == 1; }
    set { PlayerPrefs.SetInt("IsBuses", value ? 1 : 0); }
  }

  public static bool IsBreathalyzer
  {
    get { return PlayerPrefs.GetInt("IsBreathalyzer", 0) == 1; }
    set { PlayerPrefs.SetInt("IsBreathalyzer", value ? 1 : 0); }
  }

  public static bool IsSign
  {
    get { return PlayerPrefs.GetInt("IsSign", 0) == 1; }
    set { PlayerPrefs.SetInt("IsSign", value ? 1 : 0); }
  }

  public static bool IsCar1
  {
    get { return PlayerPrefs.GetInt("IsCar1", 0) == 1; }
    set { PlayerPrefs.SetInt("IsCar1", value ? 1 : 0); }
  }

  public static bool IsCar2
  {
    get { return PlayerPrefs.GetInt("IsCar2", 0) == 1; }
    set { PlayerPrefs.SetInt("IsCar2", value ? 1 : 0); }
  }

  public static bool IsCar3
  {
    get { return PlayerPrefs.GetInt("IsCar3", 0) == 1; }
    set { PlayerPrefs.SetInt("IsCar3", value ? 1 : 0); }
  }

  public static bool IsCar4
  {
    get { return PlayerPrefs.GetInt("IsCar4", 0) == 1; }
    set { PlayerPrefs.SetInt("IsCar4", value ? 1 : 0); }
  }

  public static bool IsClothes1
  {
    get { return PlayerPrefs.GetInt("IsClothes1", 0) == 1; }
    set { PlayerPrefs.SetInt("IsClothes1", value ? 1 : 0); }
  }

  public static bool IsClothes2
  {
    get { return PlayerPrefs.GetInt("IsClothes2", 0) == 1; }
    set { PlayerPrefs.SetInt("IsClothes2", value ? 1 : 0); }
  }

  public static bool IsClothes3
  {
    get { return PlayerPrefs.GetInt("IsClothes3", 0) == 1; }
    set { PlayerPrefs.SetInt("IsClothes3", value ? 1 : 0); }
  }
}
