/*
 * Drives one traffic vehicle from spawn to removal. Awake parents it to the object tagged "Plane
 * For Transport" and sets its rotation, scale and a per-type height. If the game has started and
 * the radio is enabled and free, it also sends a localized description to the dialog canvas. Each
 * frame it moves along local z, with the sign fixed by the first RoadLaneTrigger it enters, and it
 * is destroyed once z leaves -146 to -20. API_Stop uses the dialog's violation state either to
 * open the dialog at once for a chase or to start a diagonal pull-over, which ends in
 * API_IsOnTheSidelines.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransportScript : MonoBehaviour
{
// --------------------------
// Переменные
//
    RoadLane _roadLane;

    UserActions_Game _userActionsGame;

    /// <summary>
    /// All flags start false in _InitVariables. The pull-over flags go one way only: API_Stop sets
    /// moving, then API_IsOnTheSidelines swaps it for on-the-sidelines.
    /// </summary>
    bool _isSelectedRoadLine, _isCanBeDetected, _isOnTheSidelines, _isMovingToSidelines;

    /// <summary>
    /// Base speed is 3. Its sign becomes the travel direction once a lane is set.
    /// </summary>
    float _speed;


    public TransportType transportType;
// --------------------------


// ---------------------------
// Unity методы
//
    void Awake()
    {
        // Runs before the early returns, so every vehicle is placed even when it makes no radio
        // call.
        _Initialization();

        if(!Init_Game.isGameStarted)
        return;

        if(CanvasDialogScript.isRadioFree == false)
        return;

        if(DataSaver.IsRadio == false)
        return;

        // Запись ТС в переменные, которые будут преданы в текстовое поле окна рации
        string transportName = string.Empty;
        // Language 1 gives the Russian label, and any other value gives the English one.
        if(transportType == TransportType.Bus) transportName = (DataSaver.Language == 1)? "Автобус": "Bus";
        else if(transportType == TransportType.Hatchback) transportName = (DataSaver.Language == 1)? "Красный хэтчбэк": "Red hatchback";
        else if(transportType == TransportType.Jeep) transportName = (DataSaver.Language == 1)? "Зеленый джип": "Green Jeep";
        else if(transportType == TransportType.Minibus) transportName = (DataSaver.Language == 1)? "Желтый микроавтобус": "Yellow minibus";
        else if(transportType == TransportType.Modern_sedan) transportName = (DataSaver.Language == 1)? "Серый седан": "Grey sedan";
        else if(transportType == TransportType.Old_minivan) transportName = (DataSaver.Language == 1)? "Зеленый минивэн": "Green minivan";
        else if(transportType == TransportType.Old_sedan) transportName = (DataSaver.Language == 1)? "Сиреневый седан": "Lilak sedan";
        else if(transportType == TransportType.Sedan) transportName = (DataSaver.Language == 1)? "Желтый седан": "Yellow sedan";
        else if(transportType == TransportType.Suv) transportName = (DataSaver.Language == 1)? "Зеленый внедорожник": "Green SUV";
        else if(transportType == TransportType.Town_bus) transportName = (DataSaver.Language == 1)? "Грузовик": "Truck";
        CanvasDialogScript_Link.linkedObject.API_RadioPreparing(transportName , transportType);
    }


    void Update() 
    {
        _Moving();
        _CheckBecameInvisible();
    }
// ---------------------------


// -----------------------------
// Методы инициализации
//
    void _Initialization()
    {
        _InitVariables();
        _InitObjectInAWorld();
    }

    void _InitVariables()
    {
        // An active object tagged "UserActions_Game" must exist when the vehicle is created.
        _userActionsGame = GameObject.FindGameObjectWithTag("UserActions_Game").GetComponent<UserActions_Game>();

        _isCanBeDetected = false;
        _isOnTheSidelines = false;
        _isMovingToSidelines = false;
        _isSelectedRoadLine = false;
        
        _speed = 3;
    }

    void _InitObjectInAWorld()
    {
        // The parent is set first, so the local rotation, scale and heights below are relative to
        // the transport plane.
        _InitParent();

        transform.localRotation = Quaternion.Euler(new Vector3(0 , -179.8725f , 0));
        transform.localScale = new Vector3(0.4901145f , 1 , 0.2051792f);

        // Each type changes only local y and keeps the spawn x and z. The jeep also replaces the
        // shared rotation.
        switch(transportType)
        {
            case TransportType.Bus:
            _InitBusInAWorld();
            break;

            case TransportType.Hatchback:
            _InitHatchbackInAWorld();
            break;

            case TransportType.Minibus:
            _InitMinibusInAWorld();
            break;

            case TransportType.Modern_sedan:
            _InitModernSedanInAWorld();
            break;

            case TransportType.Old_sedan:
            _InitOldSedanInAWorld();
            break;

            case TransportType.Jeep:
            _InitJeepInAWorld();
            break;

            case TransportType.Old_minivan:
            _InitOldMinivanInAWorld();
            break;

            case TransportType.Sedan:
            _InitSedanInAWorld();
            break;

            case TransportType.Suv:
            _InitSuvInAWorld();
            break;

            case TransportType.Town_bus:
            _InitTownBusInAWorld();
            break;

            default:
            Debug.Log(name);
            throw new System.Exception("Unknown transport type");
        }
    }


    void _InitParent()
    {
        GameObject parent = GameObject.FindGameObjectWithTag("Plane For Transport");
        transform.parent = parent.transform;
    }

    void _InitBusInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.96f , transform.localPosition.z);
    }

    void _InitHatchbackInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.09f , transform.localPosition.z);
    }

    void _InitMinibusInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.33f , transform.localPosition.z);
    }

    void _InitModernSedanInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.11f , transform.localPosition.z);
    }

    void _InitOldSedanInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.163017f , transform.localPosition.z);
    }

    void _InitJeepInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.12f , transform.localPosition.z);
        transform.localRotation = Quaternion.Euler(new Vector3(0 , 0.1291f , 0));
    }

    void _InitOldMinivanInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.8f , transform.localPosition.z);
    }

    void _InitSedanInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 0.503f , transform.localPosition.z);
    }

    void _InitSuvInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 0.97f , transform.localPosition.z);
    }

    void _InitTownBusInAWorld()
    {
        transform.localPosition = new Vector3(transform.localPosition.x , 1.89f , transform.localPosition.z);
    }
// -----------------------------


    void _Moving()
    {
        // Outside the scene named "Game", the vehicle slides along x at five times its speed, for
        // example 15 units per second at speed 3, and z never changes.
        if(SceneManager.GetActiveScene().name == "Game")
        {
            // Once pulled over, the vehicle stays still while touch actions are blocked. It is
            // destroyed on the first frame they are not.
            if(_isOnTheSidelines)
            {
                if(!_userActionsGame.API_GetIsBlockTouchActions())
                Destroy(gameObject);

                return;
            }

            float step = Time.deltaTime * _speed;
            // Pulling over moves x and z each by step / 1.5. At 60 frames per second and speed 3,
            // that is about 0.033 units per axis per frame. On the left lane the speed is
            // negative, so both components are negative.
            if(_isMovingToSidelines)
            transform.localPosition = new Vector3(transform.localPosition.x + (step / 1.5f), transform.localPosition.y, transform.localPosition.z + (step / 1.5f));
            else transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + step);
        }

        else
        {
            float step = Time.deltaTime * _speed * 5;
            transform.localPosition = new Vector3((transform.localPosition.x + step), transform.localPosition.y, transform.localPosition.z);
        }
    }

    /// <summary>
    /// This runs after _Moving, so the frame that carries local z past either bound also destroys
    /// the vehicle.
    /// </summary>
    void _CheckBecameInvisible()
    {
        if(transform.localPosition.z > -20f)
        Destroy(gameObject);

        if(transform.localPosition.z < -146)
        Destroy(gameObject);
    }


    void OnDestroy()
    {
        // The match is by transport type, so destroying any vehicle of the radio's type clears the
        // radio text and frees the radio for the next vehicle's Awake.
        if(CanvasDialogScript.isRadioUsed == true && CanvasDialogScript.radioTT == transportType)
        {
            CanvasDialogScript_Link.linkedObject.API_ResetRadioText();
            CanvasDialogScript.isRadioFree = true;
            CanvasDialogScript.isRadioUsed = false;
        }
    }
// ---------------------------


// ---------------------------
// API методы
//
    public void API_IsCanBeDetected()
    {
        // This flag is only set here and read through API_GetIsCanBeDetected. The class itself
        // never acts on it.
        _isCanBeDetected = true;
    }
    
    public void API_IsCanTBeDetected()
    {
        _isCanBeDetected = false;
    }


    /// <summary>
    /// Only the first call has any effect. The right lane keeps the speed positive, so z grows
    /// toward -20. The left lane negates it, so z falls toward -146, and the model turns 180
    /// degrees about its own position. Movement writes localPosition directly, so the turn changes
    /// how the vehicle looks, not where it goes.
    /// </summary>
    public void API_SetRoadLane(RoadLane roadLane)
    {
        if(_isSelectedRoadLine)
        return;

        _isSelectedRoadLine = true;

        _speed = (roadLane == RoadLane.RIGHT)? _speed: -_speed;
        int rotation = (roadLane == RoadLane.RIGHT)? 0: 180;
        transform.RotateAround(transform.position, Vector3.up, rotation);

        _roadLane = roadLane;
    }

    /// <summary>
    /// Ignored unless API_Stop started the pull-over. After this call, _Moving holds the vehicle
    /// still.
    /// </summary>
    public void API_IsOnTheSidelines()
    {
        if(!_isMovingToSidelines)
        return;

        _isMovingToSidelines = false;
        _isOnTheSidelines = true;

        if(SceneManager.GetActiveScene().name == "Game")
        _userActionsGame.API_OpenCanvasDialog();
    }


    public bool API_GetIsCanBeDetected()
    {
        return _isCanBeDetected;
    }


    public void API_Stop()
    {
        // Touch input is blocked first, in the Game scene. A vehicle whose type matches the
        // radio's skips API_PreparateDialog and reads the violation state as it stands. Any other
        // vehicle prepares the dialog first, passing true for Bus and Town_bus.
        if(SceneManager.GetActiveScene().name == "Game")
        _userActionsGame.API_BlockTouchActions();

        // Предварительная подготовка диалогового окна
        if(CanvasDialogScript.isRadioUsed == true && CanvasDialogScript.radioTT == transportType)
        {
            // Игрок не обратил внимания на рацию
            if(CanvasDialogScript_Link.linkedObject.API_GetViolationState() == ViolationState.DON_T_STOP)
            {
                // For DON_T_STOP, the type is stored for the chase and the dialog opens at once,
                // with no pull-over.
                Init_Chase.chaseCarNumber = transportType;
                if(SceneManager.GetActiveScene().name == "Game")
                _userActionsGame.API_OpenCanvasDialog();
            }

            else
            {
                DataSaver.Stopped++; // Для ачивки
                // Starts the diagonal pull-over in _Moving. The dialog opens later, from
                // API_IsOnTheSidelines.
                _isMovingToSidelines = true;
            }
        }

        else
        {
            // Автобус ???
            if(transportType == TransportType.Bus || transportType == TransportType.Town_bus)
            CanvasDialogScript_Link.linkedObject.API_PreparateDialog(true);
            else CanvasDialogScript_Link.linkedObject.API_PreparateDialog(false);


            // The same decision as the radio branch, made after the dialog was prepared for this
            // vehicle.
            if(CanvasDialogScript_Link.linkedObject.API_GetViolationState() == ViolationState.DON_T_STOP)
            {
                Init_Chase.chaseCarNumber = transportType;
                if(SceneManager.GetActiveScene().name == "Game")
                _userActionsGame.API_OpenCanvasDialog();
            }
            
            else
            {
                DataSaver.Stopped++; // Для ачивки
                _isMovingToSidelines = true;
            }
        }
    }
// ---------------------------
}
