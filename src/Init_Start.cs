/*
 * Sets up the start menu from the values held in DataSaver, then keeps DataSaver's selected car,
 * selected clothes and sound setting in step with the menu while it runs. Awake lays out the
 * canvases and picks a default language on first launch. It then logs the stored data, fills the
 * profile and settings widgets through _InitializeUI, and switches on one car toggle and one
 * clothes toggle. After that the flow runs the other way: Update reads the toggles back into
 * DataSaver each frame, a timer started in Start swaps the shown game car when the selection
 * changes, and the policeman's material is reapplied each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Init_Start : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  public Settings_Start ss;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public GameObject canvasProfile;
  public GameObject canvasSettings;
  public GameObject canvasFirstStart;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public GameObject[] padlocksLootions;
  public GameObject[] padlocksCars;
  public GameObject[] padlocksClothes;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public Toggle[] carsToogle;
  /// <summary>
  /// Index written to DataSaver.SelectedClothes, which indexes clothesGame; both arrays must share
  /// one order.
  /// </summary>
  public Toggle[] clothesToogle;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public Image imageRunk;
  public Image imageRunk2;
  public Text  textName;
  public Text  textMoney;
  public Text  textStopped;
  public Text  textFines;
  public Text  textBribes;
  /// <summary>
  /// cars is only used in Awake to switch on the stored car; carsGame is the set swapped by the
  /// repeating timer.
  /// </summary>
  public GameObject[] cars;
  public GameObject[] carsGame;
  public Material[]   clothesGame;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public  Dropdown    dropdownLanguage;
  public  Dropdown    dropdownLanguage2;
  public  Dropdown    dropdownCurrency2;
  public  InputField  inputFieldName2;
  public  Toggle      toggleSound2;
  /// <summary>
  /// The rank ladder in _InitializeUI reads indices 0 to 18, so this array needs 19 sprites.
  /// </summary>
  public  Sprite[]    spritesRunks;
  public  AudioSource swist;
  public  AudioSource musik;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public SkinnedMeshRenderer policeman;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private int lastSelectedCar     = 0;
  private int lastSelectedClothes = 0;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void Awake()
  {
    // Sets time back to normal speed in case it was left at 0, as Action_Pause in UserActions_Game
    // does.
    Time.timeScale = 1;
    // Only switches the stored car on; other entries of cars are not switched off here and keep
    // their scene state.
    cars[DataSaver.SelectedCar].SetActive(true);
    canvasProfile.SetActive(false);
    canvasSettings.SetActive(false);
    if (DataSaver.IsFirstStart)
    {
      // A Russian system language maps to 1 and any other language to 0; the same 0/1 values
      // choose RU/EN in InitializeCommonData and Russian or English text in UserActions_Game.
      if (Application.systemLanguage == SystemLanguage.Russian)
      {
        DataSaver.Language = 1;
      }
      else
      {
        DataSaver.Language = 0;
      }
      // Makes the first-start dropdown show the default that was just picked.
      dropdownLanguage.value = DataSaver.Language;
      canvasFirstStart.SetActive(true);
    }
    else
    {
      canvasFirstStart.SetActive(false);
    }
    InitializeCommonData();
    _InitializeUI();
    // All car toggles are cleared before one is set, so exactly one is on; the first-on scan in
    // Update then reads back the same index. Example: SelectedCar 2 leaves only carsToogle[2] on.
    // SelectedCar must be within the array.
    for (int i = 0; i < carsToogle.Length; i++)
    {
      carsToogle[i].isOn = false;
    }
    carsToogle[DataSaver.SelectedCar].isOn = true;
    // Same one-on pattern for clothes, keyed by DataSaver.SelectedClothes.
    for (int i = 0; i < clothesToogle.Length; i++)
    {
      clothesToogle[i].isOn = false;
    }
    clothesToogle[DataSaver.SelectedClothes].isOn = true;
  }


  private void Start()
  {
    Time.timeScale = 1;
    // Seeding the last value with the current selection means the first timer tick changes
    // nothing; carsGame is only swapped once the selection differs.
    lastSelectedCar = DataSaver.SelectedCar;
    lastSelectedClothes = DataSaver.SelectedClothes;
    // Calls _RenderSelectedCar by name right away and then every 0.3 seconds, so renaming that
    // method stops the car from being swapped.
    InvokeRepeating("_RenderSelectedCar", 0f, 0.3f);
  }


  private void _RenderSelectedCar()
  {
    // Switches every game car off, then switches the selected one on, and only when the selection
    // has changed since the last tick.
    if (DataSaver.SelectedCar != lastSelectedCar)
    {
      foreach (GameObject car in carsGame)
      {
        car.SetActive(false);
      }
      carsGame[DataSaver.SelectedCar].SetActive(true);
      lastSelectedCar = DataSaver.SelectedCar;
    }
  }


  private void _RenderSelectedClothes()
  {
    // Runs every frame from Update, unlike the car, which is polled by the timer.
    policeman.material = clothesGame[DataSaver.SelectedClothes];
  }


  private void Update()
  {
    // Sound off mutes both sources; sound on plays the whistle at full volume and music at half.
    if (DataSaver.IsSound)
    {
      swist.volume = 1;
      musik.volume = 0.5f;
    }
    else
    {
      swist.volume = 0;
      musik.volume = 0;
    }
    
    // The lowest-indexed toggle that is on wins; if none is on, SelectedCar keeps its previous
    // value.
    for (int i = 0; i < carsToogle.Length; i++)
    {
      if (carsToogle[i].isOn)
      {
        DataSaver.SelectedCar = i;
        break;
      }
    }

    // Same first-on rule for clothes; with none on, SelectedClothes is unchanged.
    for (int i = 0; i < clothesToogle.Length; i++)
    {
      if (clothesToogle[i].isOn)
      {
        DataSaver.SelectedClothes = i;
        break;
      }
    }
    _RenderSelectedClothes();
  }
  //------------------------------------------------------------------------------------//
  public static void InitializeCommonData()
  {
    Debug.Log("IsFirstStart: " + DataSaver.IsFirstStart);
    switch (DataSaver.Language)
    {
      case 0:
        Debug.Log("language: EN");
        break;
      case 1:
        Debug.Log("language: RU");
        break;
      default:
        break;
    }
    Debug.Log("Currency: " + DataSaver.Currency);
    Debug.Log("SelectedCar: " + DataSaver.SelectedCar);
    Debug.Log("name: " + DataSaver.Name);
    Debug.Log("runk: " + DataSaver.Runk);
    Debug.Log("money: " + DataSaver.Money);
    Debug.Log("stopped: " + DataSaver.Stopped);
    Debug.Log("bribes: " + DataSaver.Bribes);
    Debug.Log("fines: " + DataSaver.Fines);
    Debug.Log("isBrush: " + DataSaver.IsBrush);
    Debug.Log("isTrucks: " + DataSaver.IsTrucks);
    Debug.Log("isBuses: " + DataSaver.IsBuses);
    Debug.Log("isBreathalyzer: " + DataSaver.IsBreathalyzer);
    Debug.Log("isRadio: " + DataSaver.IsRadio);
    Debug.Log("isSign: " + DataSaver.IsSign);
  }
  //------------------------------------------------------------------------------------//
  private void _InitializeUI()
  {
    // The stored integer is cast straight to Languages, so its values must match that enum's
    // order.
    ss.SwitchLanguage((Languages)DataSaver.Language);

    string currencyType = string.Empty;
    // Dollar and euro views divide the stored money by 63 and 72; a Currency value outside the
    // three cases leaves textMoney as it was.
    switch ((Currencies)DataSaver.Currency)
    {
      case Currencies.RUBLE:
        currencyType = "P";
        textMoney.text = DataSaver.Money + " " + currencyType;
        break;
      case Currencies.DOLLAR:
        currencyType = "$";
        textMoney.text = (DataSaver.Money / 63) + " " + currencyType;
        break;
      case Currencies.EURO:
        currencyType = "¥";
        textMoney.text = (DataSaver.Money / 72) + " " + currencyType;
        break;
    }

    // Settings widgets are set from the stored values; assigning Dropdown.value or Toggle.isOn can
    // fire their change listeners when the value differs.
    dropdownLanguage2.value = DataSaver.Language;
    dropdownCurrency2.value = DataSaver.Currency;

    inputFieldName2.text = DataSaver.Name;

    toggleSound2.isOn = DataSaver.IsSound;
    
    textName.text = DataSaver.Name;
    // Appending string.Empty turns the numbers into text.
    textStopped.text = DataSaver.Stopped + string.Empty;
    textFines.text = DataSaver.Fines + string.Empty;
    textBribes.text = DataSaver.Bribes + string.Empty;

    // Each owned unlock hides its padlock and each missing one shows it; padlocksLootions[4] is
    // not set here and keeps its scene state.
    if (DataSaver.IsBrush)
    {
      padlocksLootions[0].SetActive(false);
    }
    else
    {
      padlocksLootions[0].SetActive(true);
    }

    if (DataSaver.IsTrucks)
    {
      padlocksLootions[1].SetActive(false);
    }
    else
    {
      padlocksLootions[1].SetActive(true);
    }

    if (DataSaver.IsBuses)
    {
      padlocksLootions[2].SetActive(false);
    }
    else
    {
      padlocksLootions[2].SetActive(true);
    }

    if (DataSaver.IsBreathalyzer)
    {
      padlocksLootions[3].SetActive(false);
    }
    else
    {
      padlocksLootions[3].SetActive(true);
    }

    if (DataSaver.IsSign)
    {
      padlocksLootions[5].SetActive(false);
    }
    else
    {
      padlocksLootions[5].SetActive(true);
    }

    // Car padlocks 0–3 follow the IsCar1 to IsCar4 flags.
    if (DataSaver.IsCar1)
    {
      padlocksCars[0].SetActive(false);
    }
    else
    {
      padlocksCars[0].SetActive(true);
    }

    if (DataSaver.IsCar2)
    {
      padlocksCars[1].SetActive(false);
    }
    else
    {
      padlocksCars[1].SetActive(true);
    }

    if (DataSaver.IsCar3)
    {
      padlocksCars[2].SetActive(false);
    }
    else
    {
      padlocksCars[2].SetActive(true);
    }

    if (DataSaver.IsCar4)
    {
      padlocksCars[3].SetActive(false);
    }
    else
    {
      padlocksCars[3].SetActive(true);
    }

    // Clothes padlocks 0–2 follow the IsClothes1 to IsClothes3 flags.
    if (DataSaver.IsClothes1)
    {
      padlocksClothes[0].SetActive(false);
    }
    else
    {
      padlocksClothes[0].SetActive(true);
    }

    if (DataSaver.IsClothes2)
    {
      padlocksClothes[1].SetActive(false);
    }
    else
    {
      padlocksClothes[1].SetActive(true);
    }

    if (DataSaver.IsClothes3)
    {
      padlocksClothes[2].SetActive(false);
    }
    else
    {
      padlocksClothes[2].SetActive(true);
    }

    // Thresholds are tested from highest to lowest and the first match picks the sprite. Example:
    // Runk 5000 fails every test down to 4500 and gets index 9; Runk 20000 or more gets 18. A
    // negative Runk matches no branch, so both images keep their previous sprites.
    if (DataSaver.Runk >= 20000)
    {
      imageRunk.sprite = spritesRunks[18];
      imageRunk2.sprite = spritesRunks[18];
    }
    else if (DataSaver.Runk >= 15400)
    {
      imageRunk.sprite = spritesRunks[17];
      imageRunk2.sprite = spritesRunks[17];
    }
    else if (DataSaver.Runk >= 13700)
    {
      imageRunk.sprite = spritesRunks[16];
      imageRunk2.sprite = spritesRunks[16];
    }
    else if (DataSaver.Runk >= 12100)
    {
      imageRunk.sprite = spritesRunks[15];
      imageRunk2.sprite = spritesRunks[15];
    }
    else if (DataSaver.Runk >= 10600)
    {
      imageRunk.sprite = spritesRunks[14];
      imageRunk2.sprite = spritesRunks[14];
    }
    else if (DataSaver.Runk >= 9200)
    {
      imageRunk.sprite = spritesRunks[13];
      imageRunk2.sprite = spritesRunks[13];
    }
    else if (DataSaver.Runk >= 7900)
    {
      imageRunk.sprite = spritesRunks[12];
      imageRunk2.sprite = spritesRunks[12];
    }
    else if (DataSaver.Runk >= 6600)
    {
      imageRunk.sprite = spritesRunks[11];
      imageRunk2.sprite = spritesRunks[11];
    }
    else if (DataSaver.Runk >= 5500)
    {
      imageRunk.sprite = spritesRunks[10];
      imageRunk2.sprite = spritesRunks[10];
    }
    else if (DataSaver.Runk >= 4500)
    {
      imageRunk.sprite = spritesRunks[9];
      imageRunk2.sprite = spritesRunks[9];
    }
    else if (DataSaver.Runk >= 3600)
    {
      imageRunk.sprite = spritesRunks[8];
      imageRunk2.sprite = spritesRunks[8];
    }
    else if (DataSaver.Runk >= 2800)
    {
      imageRunk.sprite = spritesRunks[7];
      imageRunk2.sprite = spritesRunks[7];
    }
    else if (DataSaver.Runk >= 2100)
    {
      imageRunk.sprite = spritesRunks[6];
      imageRunk2.sprite = spritesRunks[6];
    }
    else if (DataSaver.Runk >= 1500)
    {
      imageRunk.sprite = spritesRunks[5];
      imageRunk2.sprite = spritesRunks[5];
    }
    else if (DataSaver.Runk >= 1000)
    {
      imageRunk.sprite = spritesRunks[4];
      imageRunk2.sprite = spritesRunks[4];
    }
    else if (DataSaver.Runk >= 600)
    {
      imageRunk.sprite = spritesRunks[3];
      imageRunk2.sprite = spritesRunks[3];
    }
    else if (DataSaver.Runk >= 300)
    {
      imageRunk.sprite = spritesRunks[2];
      imageRunk2.sprite = spritesRunks[2];
    }
    else if (DataSaver.Runk >= 100)
    {
      imageRunk.sprite = spritesRunks[1];
      imageRunk2.sprite = spritesRunks[1];
    }
    else if (DataSaver.Runk >= 0)
    {
      imageRunk.sprite = spritesRunks[0];
      imageRunk2.sprite = spritesRunks[0];
    }
  }
  //------------------------------------------------------------------------------------//
  public void API_ReinitUI()
  {
    _InitializeUI();
  }
  //------------------------------------------------------------------------------------//
}
