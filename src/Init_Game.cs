/*
 * Sets up the game scene from saved settings, then runs timed upkeep through Unity's
 * InvokeRepeating. Awake chooses between the terrain and the city layout and hides the radio
 * objects. API_Awake, which runs later, marks the game as started, dresses the policeman,
 * localizes the dialog labels and starts two repeating jobs. One job refreshes the rank badge and
 * progress slider from DataSaver.Runk. The other counts seconds and pays salary or a premium into
 * DataSaver.Money, blocking touch input and showing a canvas until Action_CloseSalaryCanvas
 * unblocks it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Init_Game : MonoBehaviour
{
    public Terrain mainTerrain;

    public Image imageRunk;
    public Sprite[] spritesRunks;
    public Slider sliderRunk;

    public SkinnedMeshRenderer policeman;
    public UserActions_Game uag;
    public Material[] clothes;
    public GameObject canvasSalary;
    public Text textSalary;

    public Text textDialogName;
    public Text textDialogSurname;
    public Text textDialogGender;
    public Text textDialogAge;
    public Text textDialogExperience;
    public Text textDialogCategory;
    public Text textDialogViolation;
    public Text textDialogAmountOfPenalty;
    public Text textTrucksAndBuses;
    public Text textReputation;
    public Text textDischargedProtocol;

    /// <summary>
    /// These are the lower and upper Runk bounds of the current tier, written by _ResolveRunk and
    /// read by _RenderSlider.
    /// </summary>
    int currentRunk, nextRunk;

    public GameObject city, forest, forRadio1, forRadio2;

    /// <summary>
    /// Static so spawned vehicles can read it without a reference. It is false from Awake until
    /// API_Awake runs, so vehicles created in that window skip the radio announcement.
    /// </summary>
    public static bool isGameStarted;


    void Awake()
    {
        isGameStarted = false;

        // Level 0 shows the terrain and hides the city, and level 1 does the reverse. Any other
        // value leaves both as they were placed in the scene.
        switch(DataSaver.SelectedLevel)
        {
            case 0:
            mainTerrain.enabled = true;
            city.SetActive(false);
            break;

            case 1:
            mainTerrain.enabled = false;
            city.SetActive(true);
            break;
        }

        // The two radio objects stay active when the radio option is on.
        if(!DataSaver.IsRadio)
        {
            forRadio1.SetActive(false);
            forRadio2.SetActive(false);
        }
    }


// -------------------------
// Переключение биомов
//
    public void Action_PlaceChanging()
    {
        // Any value other than 1 becomes 1, so an unexpected level also switches to the city
        // layout.
        if(DataSaver.SelectedLevel == 1)
        DataSaver.SelectedLevel = 0;

        else DataSaver.SelectedLevel = 1;

        switch(DataSaver.SelectedLevel)
        {
            case 0:
            mainTerrain.enabled = true;
            city.SetActive(false);
            break;

            case 1:
            mainTerrain.enabled = false;
            city.SetActive(true);
            break;
        }
    }
// -------------------------


    public void API_Awake()
    {
        // Set first, so vehicles spawned from now on may claim the radio.
        isGameStarted = true;

        // SelectedClothes must be a valid index into clothes.
        policeman.material = clothes[DataSaver.SelectedClothes];
        _Localizate();
        // Runs at once and then every 0.3 seconds. The method is looked up by its name string, so
        // renaming _RenderSlider silently stops the updates.
        InvokeRepeating("_RenderSlider" , 0 , 0.3f);

        // The first tick comes after one second, then one per second. Each tick adds one to both
        // waiting counters.
        InvokeRepeating("_IncrementSalaryAndPremium" , 1 , 1);
    }


    /// <summary>
    /// Salary is paid every 180 ticks and a premium every 480. The premium is checked only in the
    /// else branch, so a tick that pays salary delays a due premium by one tick; WaitForPremium is
    /// still at or above 480 on that next tick.
    /// </summary>
    void _IncrementSalaryAndPremium()
    {
        DataSaver.WaitForSalary++;
        DataSaver.WaitForPremium++;

        if(DataSaver.WaitForSalary >= 180)
        {
            // Integer maths: Runk 300 gives 300 * 100 / 2 = 15000.
            int salary = DataSaver.Runk * 100 / 2;
            DataSaver.Money += salary;
            // Input stays blocked until the player closes the canvas through
            // Action_CloseSalaryCanvas.
            uag.API_BlockTouchActions();
            string word = (DataSaver.Language == 1)? "Вы получили зарплату в размере": "You've got a salary of";
            string currencyType = string.Empty;
            switch((Currencies)DataSaver.Currency)
            {
                case Currencies.RUBLE:
                currencyType = "Р";
                // The ruble case shows the raw amount. The other cases use integer division, so
                // 15000 / 63 shows 238.
                textSalary.text = word + " " + salary + " " + currencyType;
                break;

                case Currencies.DOLLAR:
                currencyType = "$";
                textSalary.text = word + " " + (salary / 63) + " " + currencyType;
                break;

                case Currencies.EURO:
                currencyType = "¥";
                textSalary.text = word + " " + (salary / 72) + " " + currencyType;
                break;
            }

            // Reset only after paying, so the next salary comes 180 ticks later.
            DataSaver.WaitForSalary = 0;

            canvasSalary.SetActive(true);
        }

        else if(DataSaver.WaitForPremium >= 480)
        {
            // Float division, then truncation: Runk 300 gives 30000 / 1.5 = 20000.
            int premium = (int)(DataSaver.Runk * 100 / 1.5f);
            DataSaver.Money += premium;
            uag.API_BlockTouchActions();
            string word = (DataSaver.Language == 1)? "Вы получили премию в размере": "You've got a premium of";
            string currencyType = string.Empty;
            switch((Currencies)DataSaver.Currency)
            {
                case Currencies.RUBLE:
                currencyType = "Р";
                textSalary.text = word + " " + premium + " " + currencyType;
                break;

                case Currencies.DOLLAR:
                currencyType = "$";
                textSalary.text = word + " " + (premium / 63) + " " + currencyType;
                break;

                case Currencies.EURO:
                currencyType = "¥";
                textSalary.text = word + " " + (premium / 72) + " " + currencyType;
                break;
            }

            // Only the premium counter resets; the salary counter keeps counting.
            DataSaver.WaitForPremium = 0;

            canvasSalary.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the salary or premium message and undoes the input block set when it opened.
    /// </summary>
    public void Action_CloseSalaryCanvas()
    {
        canvasSalary.SetActive(false);
        uag.API_BlockTouchActionsOff2();
    }


    /// <summary>
    /// Example: Runk 1200 falls in the 1000 to 1500 tier, so maxValue is 500 and value is 200. At
    /// the top tier both bounds are 20000, so max is 0 and value stays 0.
    /// </summary>
    void _RenderSlider()
    {
        _ResolveRunk();

        int max = nextRunk - currentRunk;
        int result = 0;
        if(max != 0)
        result = DataSaver.Runk - currentRunk;

        sliderRunk.maxValue = max;
        sliderRunk.value = result;
    }

    /// <summary>
    /// Language 1 selects the Russian strings, and any other value selects English. This runs only
    /// from API_Awake, so a later language change needs another call.
    /// </summary>
    void _Localizate()
    {
        textDialogName.text = (DataSaver.Language == 1)? "Имя": "Name";
        textDialogSurname.text = (DataSaver.Language == 1)? "Фамилия": "Surname";
        textDialogGender.text = (DataSaver.Language == 1)? "Пол": "Gender";
        textDialogAge.text = (DataSaver.Language == 1)? "Возраст": "Age";
        textDialogExperience.text = (DataSaver.Language == 1)? "Стаж": "Experience";
        textDialogCategory.text = (DataSaver.Language == 1)? "Категория": "Category";
        textDialogViolation.text = (DataSaver.Language == 1)? "Нарушение": "Violation";
        textDialogAmountOfPenalty.text = (DataSaver.Language == 1)? "Сумма штрафа": "Amount of penalty";
        textTrucksAndBuses.text = (DataSaver.Language == 1)?
        "У вас нет примочки для остановки автобусов. Её можно приобрести в игровом магазине.":
        "You have no gadgets for buses. It can be purchased in the game store.";
        textReputation.text = (DataSaver.Language == 1)? "Репутация": "Reputation";
        textDischargedProtocol.text = (DataSaver.Language == 1)? "Выписан протокол": "Discharged Protocol";
    }

    /// <summary>
    /// Tiers are checked from the highest threshold down, and the first match wins. spritesRunks
    /// needs at least 19 sprites, index 0 to 18. A negative Runk matches no branch and leaves the
    /// badge and bounds unchanged.
    /// </summary>
    void _ResolveRunk()
    {
        if(DataSaver.Runk >= 20000) 
        {
            imageRunk.sprite = spritesRunks[18];
            currentRunk = 20000;
            nextRunk = 20000;
        }
        else if(DataSaver.Runk >= 15400)
        {
            imageRunk.sprite = spritesRunks[17];
            currentRunk = 15400;
            nextRunk = 20000;
        }
        else if(DataSaver.Runk >= 13700)
        {
            imageRunk.sprite = spritesRunks[16];
            currentRunk = 13700;
            nextRunk = 15400;
        }
        else if(DataSaver.Runk >= 12100)
        {
            imageRunk.sprite = spritesRunks[15];
            currentRunk = 12100;
            nextRunk = 13700;
        }
        else if(DataSaver.Runk >= 10600)
        {
            imageRunk.sprite = spritesRunks[14];
            currentRunk = 10600;
            nextRunk = 12100;
        }
        else if(DataSaver.Runk >= 9200)
        {
            imageRunk.sprite = spritesRunks[13];
            currentRunk = 9200;
            nextRunk = 10600;
        }
        else if(DataSaver.Runk >= 7900)
        {
            imageRunk.sprite = spritesRunks[12];
            currentRunk = 7900;
            nextRunk = 9200;
        }
        else if(DataSaver.Runk >= 6600)
        {
            imageRunk.sprite = spritesRunks[11];
            currentRunk = 6600;
            nextRunk = 7900;
        }
        else if(DataSaver.Runk >= 5500)
        {
            imageRunk.sprite = spritesRunks[10];
            currentRunk = 5500;
            nextRunk = 6600;
        }
        else if(DataSaver.Runk >= 4500)
        {
            imageRunk.sprite = spritesRunks[9];
            currentRunk = 4500;
            nextRunk = 5500;
        }
        else if(DataSaver.Runk >= 3600)
        {
            imageRunk.sprite = spritesRunks[8];
            currentRunk = 3600;
            nextRunk = 4500;
        }
        else if(DataSaver.Runk >= 2800)
        {
            imageRunk.sprite = spritesRunks[7];
            currentRunk = 2800;
            nextRunk = 3600;
        }
        else if(DataSaver.Runk >= 2100)
        {
            imageRunk.sprite = spritesRunks[6];
            currentRunk = 2100;
            nextRunk = 2800;
        }
        else if(DataSaver.Runk >= 1500)
        {
            imageRunk.sprite = spritesRunks[5];
            currentRunk = 1500;
            nextRunk = 2100;
        }
        else if(DataSaver.Runk >= 1000)
        {
            imageRunk.sprite = spritesRunks[4];
            currentRunk = 1000;
            nextRunk = 1500;
        }
        else if(DataSaver.Runk >= 600)
        {
            imageRunk.sprite = spritesRunks[3];
            currentRunk = 600;
            nextRunk = 1000;
        }
        else if(DataSaver.Runk >= 300)
        {
            imageRunk.sprite = spritesRunks[2];
            currentRunk = 300;
            nextRunk = 600;
        }
        else if(DataSaver.Runk >= 100)
        {
            imageRunk.sprite = spritesRunks[1];
            currentRunk = 100;
            nextRunk = 300;
        }
        else if(DataSaver.Runk >= 0)
        {
            imageRunk.sprite = spritesRunks[0];
            currentRunk = 0;
            nextRunk = 100;
        }
    }
}
