/*
 * Handles the settings and first-start screens: the two Action_ methods copy control values from
 * Init_Start into DataSaver and then have Init_Start rebuild its UI, while SwitchLanguage relabels
 * this script's own texts. SwitchLanguage stores no setting; its argument is only compared with
 * RUSSIAN.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings_Start : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
  public Init_Start initStart;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public Text textLanguage;
  public Text textCurrency;
  public Text textName;
  public Text textSound;
  public Text textStopped;
  public Text textFines;
  public Text textBribes;
  public Text textPlay;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public void SwitchLanguage(Languages language)
  {
    textLanguage.text = (language == Languages.RUSSIAN)? "Язык": "Language";
    textCurrency.text = (language == Languages.RUSSIAN)? "Валюта": "Currency";
    textName.text = (language == Languages.RUSSIAN)? "Имя": "Name";
    textSound.text = (language == Languages.RUSSIAN)? "Звук": "Sound";
    textStopped.text = (language == Languages.RUSSIAN)? "Остановлено": "Stopped";
    textFines.text = (language == Languages.RUSSIAN)? "Штрафы": "Fines";
    textBribes.text = (language == Languages.RUSSIAN)? "Взятки": "Bribes";
    textPlay.text = (language == Languages.RUSSIAN)? "ИГРАТЬ": "PLAY";
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public void Action_ConfirmFirstStart()
  {
    // The dropdown index becomes the Language value, so its options must follow the Languages
    // order: 0 English, 1 Russian.
    DataSaver.Language = initStart.dropdownLanguage.value;
    DataSaver.IsFirstStart = false;
    initStart.canvasFirstStart.SetActive(false);
    initStart.API_ReinitUI();
  }


  public void Action_SaveSettings()
  {
    // The settings screen uses its own controls, those ending in 2, apart from the first-start
    // dropdown; all four values are stored before the UI is rebuilt.
    DataSaver.Language = initStart.dropdownLanguage2.value;
    DataSaver.Currency = initStart.dropdownCurrency2.value;
    DataSaver.Name = initStart.inputFieldName2.text;
    DataSaver.IsSound = initStart.toggleSound2.isOn;
    initStart.API_ReinitUI();
  }
  //------------------------------------------------------------------------------------//
}
