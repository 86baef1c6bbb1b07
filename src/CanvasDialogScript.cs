/*
 * Fills the stop dialog with a random driver and, in one case, a random violation and fine, then
 * shows the buttons that fit the case. Both public entry points end in _PreparateDialog:
 * API_PreparateDialog may pick any of the three ViolationState values, while API_RadioPreparing
 * first sets the static radio flags and the radio call text and never picks UNDEFINED. The chosen
 * state is kept for API_GetViolationState, and most controls written to belong to the linked
 * UserActions_Game. Every text treats DataSaver.Language 1 as Russian and anything else as
 * English.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasDialogScript : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  public static bool          isRadioFree = true;
  public static bool          isRadioUsed = false;
  public static TransportType radioTT;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public UserActions_Game uag;
  public Text             textName;
  public Text             textSurname;
  public Text             textGender;
  public Text             textAge;
  public Text             textExperience;
  public Text             textCategory;
  public Text             textTopLeft;
  public Text             textRadio;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private ViolationState  violationState = ViolationState.UNDEFINED;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public void API_PreparateDialog(bool isBusOrTruck)
  {
    // Range excludes its max, so 0..2 covers DON_T_STOP, DEFINED and UNDEFINED.
    _PreparateDialog(isBusOrTruck, (ViolationState)Random.Range(0, 3));
  }


  public ViolationState API_GetViolationState()
  {
    return violationState;
  }


  // Рация просит остановить ТС, водитель которого - нарушитель
  public void API_RadioPreparing(string transportName, TransportType transportType)
  {
    isRadioFree = false;
    isRadioUsed = true;
    radioTT = transportType;

    textRadio.text = (DataSaver.Language == 1)? "Всем постам! Остановите ТС: " + transportName: "All posts! Stop the vehicle: " + transportName;

    // Only Bus and Town_bus count; every other type, Minibus included, gets category B.
    bool isBusOrTruck = transportType == TransportType.Bus || transportType == TransportType.Town_bus;
    // Only 0..1, so a radio stop is DON_T_STOP or DEFINED, never UNDEFINED.
    _PreparateDialog(isBusOrTruck, (ViolationState)Random.Range(0, 2));
  }


  public void API_ResetRadioText()
  {
    textRadio.text = string.Empty;
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _PreparateDialog(bool isBusOrTruck, ViolationState state)
  {
    // Stored first so API_GetViolationState matches what the dialog now shows.
    violationState = state;
    _PreparateDriver(isBusOrTruck);

    uag.buttonOk.SetActive(false);
    // Check documents shows only for UNDEFINED, release is hidden only for DON_T_STOP, and the
    // plus and minus controls show only for DEFINED.
    uag.buttonTopLeft.SetActive(state == ViolationState.UNDEFINED);
    uag.buttonTopRight.SetActive(state != ViolationState.DON_T_STOP);
    uag.buttonBottomLeft.SetActive(true);
    uag.buttonBottomRight.SetActive(true);

    uag.plusFirst.SetActive(state == ViolationState.DEFINED);
    uag.plusSecond.SetActive(state == ViolationState.DEFINED);
    uag.plusThird.SetActive(false);
    uag.minusFirst.SetActive(state == ViolationState.DEFINED);
    uag.minusSecond.SetActive(false);
    uag.minusThird.SetActive(false);

    // Cleared before the switch, so only DEFINED, through _PreparateViolation, fills them; with a
    // currency value outside the three cases the penalty stays empty.
    uag.textViolation.text = string.Empty;
    uag.textPenalty.text = string.Empty;
    textTopLeft.text = (DataSaver.Language == 1)? "ПРОВЕРИТЬ ДОКУМЕНТЫ": "CHECK DOCUMENTS";
    uag.textTopRight.text = (DataSaver.Language == 1)? "ОТПУСТИТЬ": "RELEASE";

    switch (state)
    {
      case ViolationState.DON_T_STOP:
        uag.textDialog.text = (DataSaver.Language == 1)? "Водитель не остановился!": "The driver did not stop!";
        uag.textBottomLeft.text = (DataSaver.Language == 1)? "ПОГОНЯ": "CHASE";
        uag.textBottomRight.text = (DataSaver.Language == 1)? "НИЧЕГО НЕ ДЕЛАТЬ": "DO NOTHING";
        break;
      case ViolationState.DEFINED:
        uag.textDialog.text = (DataSaver.Language == 1)? "Нарушаем!..": "Violating!..";
        _PreparateViolation();
        uag.textBottomLeft.text = (DataSaver.Language == 1)? "ВЫПИСАТЬ ПРОТОКОЛ": "WRITE THE PROTOCOL";
        uag.textBottomRight.text = (DataSaver.Language == 1)? "ЧТО БУДЕМ ДЕЛАТЬ?": "WHAT DO WE DO?";
        break;
      case ViolationState.UNDEFINED:
        uag.textDialog.text = (DataSaver.Language == 1)? "Здравствуйте, инспектор": "Hello, inspector";
        uag.textBottomLeft.text = (DataSaver.Language == 1)? "ПРОВЕРИТЬ НА АЛКОГОЛЬ": "CHECK FOR ALCOHOL";
        uag.textBottomRight.text = (DataSaver.Language == 1)? "ЛОЖНО ОБВИНИТЬ": "FALSELY ACCUSE";
        break;
    }
  }


  private void _PreparateDriver(bool isBusOrTruck)
  {
    bool isMale = Random.Range(0, 2) == 0;
    string[] names = isMale?
      ((DataSaver.Language == 1)? new string[] { "Иван", "Сергей", "Алексей", "Дмитрий" }: new string[] { "John", "Michael", "David", "James" }):
      ((DataSaver.Language == 1)? new string[] { "Анна", "Ольга", "Елена", "Мария" }: new string[] { "Mary", "Anna", "Helen", "Kate" });
    string[] surnames = (DataSaver.Language == 1)?
      new string[] { "Иванов", "Петров", "Смирнов", "Кузнецов" }:
      new string[] { "Smith", "Johnson", "Brown", "Miller" };
    // 18..70, since 71 is excluded.
    int age = Random.Range(18, 71);

    textName.text = names[Random.Range(0, names.Length)];
    // For a woman in Russian an а is appended, giving the feminine surname form.
    textSurname.text = surnames[Random.Range(0, surnames.Length)] + ((!isMale && DataSaver.Language == 1)? "а": string.Empty);
    textGender.text = isMale? ((DataSaver.Language == 1)? "Мужской": "Male"): ((DataSaver.Language == 1)? "Женский": "Female");
    textAge.text = age + string.Empty;
    // Experience is 0..age-18: an 18-year-old gets 0, a 70-year-old at most 52.
    textExperience.text = Random.Range(0, age - 17) + string.Empty;
    textCategory.text = isBusOrTruck? "D": "B";
  }


  private void _PreparateViolation()
  {
    int amount = 0;
    // Four equally likely violations with base amounts 500, 1000, 1000 or 1500.
    switch (Random.Range(0, 4))
    {
      case 0:
        uag.textViolation.text = (DataSaver.Language == 1)? "Превышение скорости": "Speeding";
        amount = 500;
        break;
      case 1:
        uag.textViolation.text = (DataSaver.Language == 1)? "Проезд на красный свет": "Running a red light";
        amount = 1000;
        break;
      case 2:
        uag.textViolation.text = (DataSaver.Language == 1)? "Езда без ремня безопасности": "Driving without a seat belt";
        amount = 1000;
        break;
      case 3:
        uag.textViolation.text = (DataSaver.Language == 1)? "Разговор по телефону за рулём": "Talking on the phone while driving";
        amount = 1500;
        break;
    }
    string currencyType = string.Empty;
    switch ((Currencies)DataSaver.Currency)
    {
      case Currencies.RUBLE:
        currencyType = "Р";
        uag.textPenalty.text = amount + " " + currencyType;
        break;
      case Currencies.DOLLAR:
        currencyType = "$";
        // Integer division truncates: 500 / 63 gives 7, 1500 / 63 gives 23.
        uag.textPenalty.text = (amount / 63) + " " + currencyType;
        break;
      case Currencies.EURO:
        currencyType = "¥";
        // Likewise 500 / 72 gives 6 and 1500 / 72 gives 20.
        uag.textPenalty.text = (amount / 72) + " " + currencyType;
        break;
    }
  }
  //------------------------------------------------------------------------------------//
}
