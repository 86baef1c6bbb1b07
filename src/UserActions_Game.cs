/*
 * Handles the player's input during play: tapping a vehicle to stop it, and answering the stop
 * dialog, whose four corner buttons change meaning as the dialog moves on. _TryStopAuto, run each
 * frame from Update, turns a short tap into a raycast. If the hit vehicle can be detected and the
 * needed unlock is owned, it stores the vehicle as the look target and tells PoliceController and
 * the vehicle to stop. While touch actions are blocked, Update keeps the camera and policeman
 * facing that vehicle. Button handlers read the violation state from CanvasDialogScript plus four
 * private stage flags, and the private actions update rank, fines, bribes and money in DataSaver
 * and fill the dialog texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UserActions_Game : MonoBehaviour
{
  //------------------------------------------------------------------------------------//
                            private Vector3       _lastMousePosition         = new Vector3();
                            /// <summary>
                            /// While true, taps are ignored and Update aims the camera and
                            /// policeman at looked.
                            /// </summary>
                            private bool          _isBlockTouchActions       = false;
                            /// <summary>
                            /// Stage flags, set when a dialog step shows its follow-up buttons. The
                            /// bottom button handlers test them before the violation state, and
                            /// every path that writes a protocol or takes a bribe clears all four.
                            /// </summary>
                            private bool          _isOpenWhatWeWillDoDialog  = false;
                            private bool          _isFalselyAccused          = false;
                            private bool          _isCheckDocuments          = false;
                            private bool          _isCheckForAlchohol        = false;
                            /// <summary>
                            /// Bribe as shown in the chosen currency; _amountOfBribeInRuble keeps
                            /// the undivided value that is added to Money.
                            /// </summary>
                            private int           _amountOfBribe             = 0;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
                                  public GameObject           mainCamera;
                                  public GameObject           buttonTopLeft;
                                  public GameObject           buttonTopRight;
                                  public GameObject           buttonBottomLeft;
                                  public GameObject           buttonBottomRight;
                                  public GameObject           buttonOk;
                                  /// <summary>
                                  /// Plus and minus indicators whose shown count is set by
                                  /// _SwitchPluses and _SwitchMinuses.
                                  /// </summary>
                                  public GameObject           plusFirst;
                                  public GameObject           plusSecond;
                                  public GameObject           plusThird;
                                  public GameObject           minusFirst;
                                  public GameObject           minusSecond;
                                  public GameObject           minusThird;
                                  public PoliceController     policeController;
                                  public Transform            policeTransform;
                                  public TouchpadCameraRotater tcr;
                                  public GameObject           canvasDialog;
                                  public GameObject           canvasWrittenProtocol;
                                  public GameObject           canvasLoading;
                                  public GameObject           canvasBuses;
                                  public GameObject           canvasPause;
                                  public Slider               cameraPositionSlider;
                                  public Text                 textDialog;
                                  public Text                 textBusesTrucks;
                                  public Text                 textViolation;
                                  public Text                 textPenalty;
                                  public Text                 textBottomLeft;
                                  public Text                 textBottomRight;
                                  public Text                 textTopRight;
                                  public Text                 textMoney;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
                                  public Vector3[]            cameraPositions;
                                  public GameObject           cameraMenu;
                                  public GameObject           cameraGame;
                                  public GameObject           canvasMenu;
                                  public GameObject           canvasGame;
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
                                  private Transform           looked                  = null;
                                  private int                 _amountOfBribeInRuble   = 0;
                                  /// <summary>
                                  /// Captured in API_Awake and restored in
                                  /// API_BlockTouchActionsOff, so API_Awake must run first for the
                                  /// restore to return to the real starting angle.
                                  /// </summary>
                                  private Vector3             cameraStartRotation     = new Vector3();
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public void API_Awake()
  {
    _isBlockTouchActions   = false;
    cameraStartRotation    = mainCamera.transform.rotation.eulerAngles;
  }


  private void Update()
  {
    // Position is reapplied from the slider every frame, then LookAt below overrides only the
    // rotation while blocked.
    _UpdateCameraPosition();
    _TryStopAuto();
    _RenderUI();

    if (_isBlockTouchActions)
    {
      mainCamera.transform.LookAt(looked);
      policeTransform.LookAt(looked);
    }
  }


  /// <summary>
  /// A timeScale of 0 halts time-driven movement; Update still runs, so input handling continues.
  /// </summary>
  public void Action_Pause()
  {
    canvasPause.SetActive(true);
    Time.timeScale = 0;
  }


  /// <summary>
  /// Besides resuming, this sets DataSaver.IsSound to true.
  /// </summary>
  public void Action_Resume()
  {
    DataSaver.IsSound = true;
    canvasPause.SetActive(false);
    Time.timeScale = 1;
  }


  /// <summary>
  /// Clears the start flag, swaps back to the menu camera and canvas, restores normal time and
  /// reloads the "Game" scene.
  /// </summary>
  public void Action_Home()
  {
    UserActions_Start.started = false;

    cameraMenu.SetActive(true);
    cameraGame.SetActive(false);
    canvasMenu.SetActive(true);
    canvasGame.SetActive(false);

    Time.timeScale = 1;
    SceneManager.LoadScene("Game");
  }


  /// <summary>
  /// Closes the missing-unlock message and lifts the block; the camera is not reset, unlike
  /// API_BlockTouchActionsOff.
  /// </summary>
  public void Action_CloseBusesCanvas()
  {
    _isBlockTouchActions = false;
    canvasBuses.SetActive(false);
  }


  /// <summary>
  /// Releases the driver in both DEFINED and UNDEFINED states; DON_T_STOP does nothing.
  /// </summary>
  public void Action_TopRightButtom()
  {
    switch (canvasDialog.GetComponent<CanvasDialogScript>().API_GetViolationState())
    {
      case ViolationState.DON_T_STOP:
        break;
      case ViolationState.DEFINED:
        _Release();
        break;
      case ViolationState.UNDEFINED:
        _Release();
        break;
    }
  }


  /// <summary>
  /// Only the UNDEFINED state offers a document check.
  /// </summary>
  public void Action_TopLeftButtom()
  {
    switch (canvasDialog.GetComponent<CanvasDialogScript>().API_GetViolationState())
    {
      case ViolationState.DON_T_STOP:
        break;
      case ViolationState.DEFINED:
        break;
      case ViolationState.UNDEFINED:
        _CheckDocuments();
        break;
    }
  }


  /// <summary>
  /// Any open stage means a protocol; otherwise the state decides between chasing, a protocol and
  /// an alcohol check.
  /// </summary>
  public void Action_BottomLeftButtom()
  {
    if (_isCheckDocuments)
    {
      _WriteProtocol();
      return;
    }

    if (_isCheckForAlchohol)
    {
      _WriteProtocol();
      return;
    }

    if (_isFalselyAccused)
    {
      _WriteProtocol();
      return;
    }

    if (_isOpenWhatWeWillDoDialog)
    {
      _WriteProtocol();
      return;
    }
    switch (canvasDialog.GetComponent<CanvasDialogScript>().API_GetViolationState())
    {
      case ViolationState.DON_T_STOP:
        _Chase();
        break;
      case ViolationState.DEFINED:
        _WriteProtocol();
        break;
      case ViolationState.UNDEFINED:
        _CheckForAlchohol();
        break;
    }
  }


  /// <summary>
  /// The bribe offer is tested first, so a second press on an open offer takes the bribe; any other
  /// open stage brings up the offer.
  /// </summary>
  public void Action_BottomRightButtom()
  {
    if (_isOpenWhatWeWillDoDialog)
    {
      _GetBribe();
      return;
    }
    if (_isCheckDocuments)
    {
      _WhatWeWillDo();
      return;
    }
    if (_isCheckForAlchohol)
    {
      _WhatWeWillDo();
      return;
    }
    if (_isFalselyAccused)
    {
      _WhatWeWillDo();
      return;
    }
    switch (canvasDialog.GetComponent<CanvasDialogScript>().API_GetViolationState())
    {
      case ViolationState.DON_T_STOP:
        _DoNothink();
        break;
      case ViolationState.DEFINED:
        _WhatWeWillDo();
        break;
      case ViolationState.UNDEFINED:
        _FalselyAccused();
        break;
    }
  }


  /// <summary>
  /// Closing the protocol clears all stages and lifts the block, which resets the camera.
  /// </summary>
  public void Action_WrittenProtocolOk()
  {
    _isOpenWhatWeWillDoDialog  = false;
    _isFalselyAccused          = false;
    _isCheckDocuments          = false;
    _isCheckForAlchohol        = false;
    API_BlockTouchActionsOff();
    canvasWrittenProtocol.SetActive(false);
  }


  /// <summary>
  /// Same reset, but closes the dialog instead of the protocol canvas.
  /// </summary>
  public void Action_FailAccusedOk()
  {
    _isOpenWhatWeWillDoDialog  = false;
    _isFalselyAccused          = false;
    _isCheckDocuments          = false;
    _isCheckForAlchohol        = false;
    API_BlockTouchActionsOff();
    canvasDialog.SetActive(false);
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _Release()
  {
    Debug.Log("_Release");
    canvasDialog.SetActive(false);
    API_BlockTouchActionsOff();
  }


  /// <summary>
  /// Rank drops by 1 only when positive.
  /// </summary>
  private void _DoNothink()
  {
    Debug.Log("_DoNothink");
    if (DataSaver.Runk > 0)
    {
      DataSaver.Runk--;
    }
    canvasDialog.SetActive(false);
    API_BlockTouchActionsOff();
  }


  /// <summary>
  /// Rank rises by 2 while below 20000 and the fine count grows. The block is not lifted here; that
  /// waits for Action_WrittenProtocolOk.
  /// </summary>
  private void _WriteProtocol()
  {
    Debug.Log("_WriteProtocol");
    if (DataSaver.Runk < 20000)
    {
      DataSaver.Runk += 2;
    }
    DataSaver.Fines++;
    _isOpenWhatWeWillDoDialog  = false;
    _isFalselyAccused          = false;
    _isCheckDocuments          = false;
    _isCheckForAlchohol        = false;
    canvasDialog.SetActive(false);
    canvasWrittenProtocol.SetActive(true);
  }


  /// <summary>
  /// Money gains the undivided bribe, whatever currency is shown. Example: an offer of 3150 shown
  /// as 50 $ still adds 3150. The protocol canvas opens too, so its OK button ends this path.
  /// </summary>
  private void _GetBribe()
  {
    Debug.Log("_GetBribe");
    if (DataSaver.Runk > 0)
    {
      DataSaver.Runk -= 3;
    }
    DataSaver.Money += _amountOfBribeInRuble;
    DataSaver.Bribes++;
    _isOpenWhatWeWillDoDialog  = false;
    _isFalselyAccused          = false;
    _isCheckDocuments          = false;
    _isCheckForAlchohol        = false;
    canvasDialog.SetActive(false);
    canvasWrittenProtocol.SetActive(true);
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _Chase()
  {
    if (DataSaver.Runk < 20000)
    {
      DataSaver.Runk++;
    }
    canvasDialog.SetActive(false);
    API_BlockTouchActionsOff();
    canvasLoading.SetActive(true);
    SceneManager.LoadScene("Chase");
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _WhatWeWillDo()
  {
    _isOpenWhatWeWillDoDialog = true;

    _SwichOffUI();

    if (DataSaver.Runk > 0)
    {
      DataSaver.Runk--;
    }

    _amountOfBribe     = UnityEngine.Random.Range(1000, 5001);
    _amountOfBribeInRuble   = _amountOfBribe;

    string currencyType = string.Empty;
    // The shown amount is divided by 63 or 72 in integer arithmetic. Example: 3150 shows as 50 $
    // or 43 ¥.
    switch ((Currencies)DataSaver.Currency)
    {
      case Currencies.RUBLE:
        currencyType = "Р";
        break;
      case Currencies.DOLLAR:
        currencyType = "$";
        _amountOfBribe /= 63;
        break;
      case Currencies.EURO:
        currencyType = "¥";
        _amountOfBribe /= 72;
        break;
    }

    textDialog.text = DataSaver.Language == 1 ? "Начальник, может договиримся? (сумма взятки - " + _amountOfBribe + " " + currencyType + ")" : "Chief, can agree? (the amount of bribes - " + _amountOfBribe + " " + currencyType + ")";
    _SwitchPluses(2);
    _SwitchMinuses(2);

    buttonBottomLeft.SetActive(true);
    textBottomLeft.text = DataSaver.Language == 1 ? "ВЫПИСАТЬ ПРОТОКОЛ" : "WRITE THE PROTOCOL";

    buttonBottomRight.SetActive(true);
    textBottomRight.text = DataSaver.Language == 1 ? "ВЗЯТЬ ВЗЯТКУ" : "GET BRIBE";
  }


  /// <summary>
  /// Rank drops by 2 when positive. Then rand == 3, a 1-in-4 chance out of 0..3, shows a violation
  /// with protocol and offer buttons; otherwise only the complaint text and buttonOk are shown.
  /// </summary>
  private void _FalselyAccused()
  {
    _isFalselyAccused = true;

    _SwichOffAllUI();
    
    if (DataSaver.Runk > 0)
    {
      DataSaver.Runk -= 2;
    }

    int rand = UnityEngine.Random.Range(0, 4);
    if (rand == 3)
    {
      textDialog.text = DataSaver.Language == 1 ? "Нарушаем!.." : "Violating!..";
      textViolation.text = DataSaver.Language == 1 ? "Ложное обвинение" : "Falsely accused";
      string currencyType = string.Empty;
      switch ((Currencies)DataSaver.Currency)
      {
        case Currencies.RUBLE:
          currencyType = "Р";
          // Penalty figures here are fixed per currency rather than divided from an amount.
          textPenalty.text = 1700 + " " + currencyType;
          break;
        case Currencies.DOLLAR:
          currencyType = "$";
          textPenalty.text = 26 + " " + currencyType;
          break;
        case Currencies.EURO:
          currencyType = "¥";
          textPenalty.text = 23 + " " + currencyType;
          break;
      }
      _SwitchPluses(2);
      _SwitchMinuses(1);

      buttonBottomLeft.SetActive(true);
      textBottomLeft.text = DataSaver.Language == 1 ? "ВЫПИСАТЬ ПРОТОКОЛ" : "WRITE THE PROTOCOL";

      buttonBottomRight.SetActive(true);
      textBottomRight.text = DataSaver.Language == 1 ? "ЧТО БУДЕМ ДЕЛАТЬ?" : "WHAT DO WE DO?";
    }
    else
    {
      textDialog.text = DataSaver.Language == 1 ? "Водитель обратился в прокуратуру" : "The driver asked the prosecutor";
      buttonOk.SetActive(true);
    }
  }


  /// <summary>
  /// A 1-in-4 draw decides whether a violation is found; if so, one of three violations is picked
  /// at random with its penalty amount.
  /// </summary>
  private void _CheckDocuments()
  {
    Debug.Log("_CheckDocuments");

    int rand = UnityEngine.Random.Range(0, 4);
    if (rand == 3)
    {
      _isCheckDocuments = true;

      textDialog.text = DataSaver.Language == 1 ? "Нарушаем!.." : "Violating!..";
      int amount = 0;
      switch (UnityEngine.Random.Range(0, 3))
      {
        case 0:
          textViolation.text = DataSaver.Language == 1 ? "Просрочена страховка" : "Overdue insurance";
          amount = 500;
          break;
        case 1:
          textViolation.text = DataSaver.Language == 1 ? "Управление автомобилем в угоне" : "Control of the machine in hijacking";
          amount = 10000;
          break;
        case 2:
          textViolation.text = DataSaver.Language == 1 ? "Перевоз груза без соответствующей документации" : "Shipping without proper document";
          amount = 1500;
          break;
      }
      string currencyType = string.Empty;
      // Penalty is divided in integer arithmetic. Example: 10000 shows as 158 $ (10000 / 63) or
      // 138 ¥ (10000 / 72).
      switch ((Currencies)DataSaver.Currency)
      {
        case Currencies.RUBLE:
          currencyType = "Р";
          textPenalty.text = amount + " " + currencyType;
          break;
        case Currencies.DOLLAR:
          currencyType = "$";
          textPenalty.text = (amount / 63) + " " + currencyType;
          break;
        case Currencies.EURO:
          currencyType = "¥";
          textPenalty.text = (amount / 72) + " " + currencyType;
          break;
      }
      _SwitchPluses(2);
      _SwitchMinuses(1);

      // The top-left button is hidden on both outcomes, so the document check is offered only once
      // per stop.
      buttonTopLeft.SetActive(false);

      buttonBottomLeft.SetActive(true);
      textBottomLeft.text = DataSaver.Language == 1 ? "ВЫПИСАТЬ ПРОТОКОЛ" : "WRITE THE PROTOCOL";

      buttonBottomRight.SetActive(true);
      textBottomRight.text = DataSaver.Language == 1 ? "ЧТО БУДЕМ ДЕЛАТЬ?" : "WHAT DO WE DO?";

      buttonTopRight.SetActive(true);
      textTopRight.text = DataSaver.Language == 1 ? "ОТПУСТИТЬ" : "RELEASE";
    }
    else
    {
      buttonTopLeft.SetActive(false);
      textDialog.text = DataSaver.Language == 1 ? "Документы впорядке" : "Documents is true";
    }
  }


  /// <summary>
  /// A 1-in-4 draw decides whether the driver is drunk, with a fixed amount of 5000, shown as 79 $
  /// or 69 ¥.
  /// </summary>
  private void _CheckForAlchohol()
  {
    Debug.Log("_CheckForAlchohol");

    int rand = UnityEngine.Random.Range(0, 4);
    if (rand == 3)
    {
      _isCheckForAlchohol = true;
      textDialog.text = DataSaver.Language == 1 ? "Нарушаем!.." : "Violating!..";
      int amount = 5000;
      textViolation.text = DataSaver.Language == 1 ? "Управление транспортным средством в нетрезвом виде" : "Driving under the influence";
      string currencyType = string.Empty;
      switch ((Currencies)DataSaver.Currency)
      {
        case Currencies.RUBLE:
          currencyType = "Р";
          textPenalty.text = amount + " " + currencyType;
          break;
        case Currencies.DOLLAR:
          currencyType = "$";
          textPenalty.text = (amount / 63) + " " + currencyType;
          break;
        case Currencies.EURO:
          currencyType = "¥";
          textPenalty.text = (amount / 72) + " " + currencyType;
          break;
      }
      buttonTopLeft.SetActive(false);
      _SwitchPluses(2);
      _SwitchMinuses(1);

      buttonBottomLeft.SetActive(true);
      textBottomLeft.text = DataSaver.Language == 1 ? "ВЫПИСАТЬ ПРОТОКОЛ" : "WRITE THE PROTOCOL";

      buttonBottomRight.SetActive(true);
      textBottomRight.text = DataSaver.Language == 1 ? "ЧТО БУДЕМ ДЕЛАТЬ?" : "WHAT DO WE DO?";

      buttonTopRight.SetActive(true);
      textTopRight.text = DataSaver.Language == 1 ? "ОТПУСТИТЬ" : "RELEASE";
    }
    else
    {
      // On a sober result the alcohol-check button is hidden so the check cannot repeat; other
      // buttons keep their state.
      buttonBottomLeft.SetActive(false);
      textDialog.text = DataSaver.Language == 1 ? "Водитель трезвый" : "Driver is sober";
    }
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _UpdateCameraPosition()
  {
    mainCamera.transform.position = cameraPositions[(int)cameraPositionSlider.value];
  }


  /// <summary>
  /// Taps count only while the main camera is active, nothing is blocked and no dialog is open.
  /// </summary>
  private void _TryStopAuto()
  {
    if (!mainCamera.activeSelf)
      return;

    if (_isBlockTouchActions)
      return;

    if (canvasDialog.activeSelf)
      return;

    // A release within 15 pixels of the press counts as a tap. Example: press at (100, 200) and
    // release at (110, 200) is 10 pixels apart, so it is a tap; a longer move is treated as a drag
    // and ignored.
    if (Input.GetMouseButtonDown(0))
    {
      _lastMousePosition = Input.mousePosition;
    }

    if (Input.GetMouseButtonUp(0))
    {
      if (Vector3.Distance(_lastMousePosition, Input.mousePosition) >= 15.0f)
        return;

      Ray ray        = mainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;

      // The ray goes from the main camera through the release point; the first collider hit must
      // carry a TransportScript itself.
      if (Physics.Raycast(ray, out hit))
      {
        TransportScript td = hit.collider.GetComponent<TransportScript>();
        if (!td)
          return;
        
        if (!td.API_GetIsCanBeDetected())
          return;

        // Without the matching unlock, a message canvas opens and touches stay blocked until
        // Action_CloseBusesCanvas. A Town_bus is checked against DataSaver.IsTrucks.
        if (td.transportType == TransportType.Bus && !DataSaver.IsBuses)
        {
          _isBlockTouchActions = true;
          textBusesTrucks.text = "У вас нет примочки для остановки автобусов. Её можно приобрести в игровом магазине.";
          canvasBuses.SetActive(true);
          return;
        }

        if (td.transportType == TransportType.Town_bus && !DataSaver.IsTrucks)
        {
          _isBlockTouchActions = true;
          textBusesTrucks.text = "У вас нет примочки для остановки грузовиков. Её можно приобрести в игровом магазине.";
          canvasBuses.SetActive(true);
          return;
        }

        // The target is stored before the stop calls, so Update can face it once the block is set.
        looked = hit.collider.GetComponent<Transform>();

        policeController.API_UpRod();
        policeController.API_BlowsAWhistle();
        td.API_Stop();
      }
    }
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _SwitchPluses(int value)
  {
    GameObject[] pluses = new GameObject[3] { plusFirst, plusSecond, plusThird };
    for (int i = 0; i < pluses.Length; i++)
    {
      if (i < value)
        pluses[i].SetActive(true);
      else
        pluses[i].SetActive(false);
    }
  }


  private void _SwitchMinuses(int value)
  {
    GameObject[] minuses = new GameObject[3] { minusFirst, minusSecond, minusThird };
    for (int i = 0; i < minuses.Length; i++)
    {
      if (i < value)
        minuses[i].SetActive(true);
      else
        minuses[i].SetActive(false);
    }
  }


  /// <summary>
  /// Hides all five buttons and clears only the dialog line; the violation and penalty texts stay.
  /// </summary>
  private void _SwichOffUI()
  {
    buttonTopLeft.SetActive(false);
    buttonTopRight.SetActive(false);
    buttonBottomLeft.SetActive(false);
    buttonBottomRight.SetActive(false);
    buttonOk.SetActive(false);

    textDialog.text = string.Empty;
  }


  /// <summary>
  /// Like _SwichOffUI, but also clears the penalty and violation texts.
  /// </summary>
  private void _SwichOffAllUI()
  {
    buttonTopLeft.SetActive(false);
    buttonTopRight.SetActive(false);
    buttonBottomLeft.SetActive(false);
    buttonBottomRight.SetActive(false);
    buttonOk.SetActive(false);

    textPenalty.text = string.Empty;
    textViolation.text = string.Empty;
    textDialog.text = string.Empty;
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  private void _RenderUI()
  {
    string currencyType = string.Empty;
    switch ((Currencies)DataSaver.Currency)
    {
      case Currencies.RUBLE:
        currencyType = "Р";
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
  }
  //------------------------------------------------------------------------------------//

  //------------------------------------------------------------------------------------//
  public void API_OpenCanvasDialog()
  {
    canvasDialog.SetActive(true);
  }


  public void API_BlockTouchActions()
  {
    _isBlockTouchActions = true;
  }


  /// <summary>
  /// Lifts the block and puts the camera back at the slider position and starting rotation, then
  /// restarts the touchpad rotater.
  /// </summary>
  public void API_BlockTouchActionsOff()
  {
    _isBlockTouchActions = false;
    mainCamera.transform.position = cameraPositions[(int)cameraPositionSlider.value];
    mainCamera.transform.rotation = Quaternion.Euler(cameraStartRotation);
    tcr.API_Restart();
  }


  /// <summary>
  /// Lifts only the block and leaves the camera where it is.
  /// </summary>
  public void API_BlockTouchActionsOff2()
  {
    _isBlockTouchActions = false;
  }


  public bool API_GetIsBlockTouchActions()
  {
    return _isBlockTouchActions;
  }
  //------------------------------------------------------------------------------------//
}
