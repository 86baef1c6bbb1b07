// The Game scene, built in code as the Unity scene file would hold it: objects, positions, colliders, prefabs and the
// references between scripts. Art is a blank placeholder named after its field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene from scratch: Obj, Trigger, Toggles and Models create objects, and Place
/// gives a script's still-null public fields placeholders under a chosen parent, so links set by
/// hand before a Place call survive it.
/// </summary>
public static class GameScene
{
    // what the cameras can show beside the UI: cars, the policeman, the level
    public static readonly List<GameObject> models = new List<GameObject>();

    public static void Build()
    {
        // Without clearing, a second Build would keep the previous build's objects in the list
        // beside the new ones.
        models.Clear();
        var canvasMenu = Obj("canvasMenu");
        var canvasProfile = Obj("canvasProfile");
        var canvasSettings = Obj("canvasSettings");
        var canvasFirstStart = Obj("canvasFirstStart");
        var canvasGame = Obj("canvasGame", null, false);
        var canvasDialog = Obj("canvasDialog", null, false);
        var canvasWrittenProtocol = Obj("canvasWrittenProtocol", null, false);
        var canvasBuses = Obj("canvasBuses", null, false);

        var cameraMenu = Obj("cameraMenu", null, true, new Vector3(16, 4, -80), new Vector3(10, -90, 0));
        cameraMenu.AddComponent<Camera>();
        var cameraGame = Obj("cameraGame", null, false, new Vector3(), new Vector3(10, -90, 0));
        cameraGame.AddComponent<Camera>();
        // One rotater instance is shared by the police controller and the shift script.
        var tcr = cameraGame.AddComponent<TouchpadCameraRotater>();

        var policeman = Obj("policeman", null, true, new Vector3(7, 0, -80), new Vector3(0, -90, 0));
        var skin = policeman.AddComponent<SkinnedMeshRenderer>();
        policeman.AddComponent<Animator>();
        var policeController = policeman.AddComponent<PoliceController>();
        policeController.tcr = tcr;
        // With no field list, every remaining unset field of the controller gets a placeholder
        // under the policeman; tcr, set just before, is kept.
        Place(policeController, policeman);
        models.Add(policeman);

        var init = Obj("Init");
        var initStart = init.AddComponent<Init_Start>();
        var settings = init.AddComponent<Settings_Start>();
        var initGame = init.AddComponent<Init_Game>();
        var userStart = init.AddComponent<UserActions_Start>();
        var uagObject = Obj("UserActions_Game");
        uagObject.tag = "UserActions_Game";
        var uag = uagObject.AddComponent<UserActions_Game>();
        var dialog = canvasDialog.AddComponent<CanvasDialogScript>();
        // The link sits on the active Init object and copies dialog into a static field in its
        // Awake, so the script stays reachable while canvasDialog is inactive.
        init.AddComponent<CanvasDialogScript_Link>().canvasDialogScript = dialog;

        // the start menu
        initStart.ss = settings;
        initStart.canvasProfile = canvasProfile;
        initStart.canvasSettings = canvasSettings;
        initStart.canvasFirstStart = canvasFirstStart;
        initStart.policeman = skin;
        // These arrays start with null slots: Toggles fills the car and clothes ones, and the six
        // padlocksLootions slots wait for the catch-all Place on canvasMenu.
        initStart.padlocksLootions = new GameObject[6];
        initStart.padlocksCars = new GameObject[4];
        initStart.padlocksClothes = new GameObject[3];
        // Toggles makes one toggle more than there are padlocks, so five car toggles for four
        // padlocks, the first one unlocked.
        initStart.carsToogle = Toggles("carsToogle", canvasMenu, "padlocksCars", initStart.padlocksCars);
        initStart.clothesToogle = Toggles("clothesToogle", canvasMenu, "padlocksClothes", initStart.padlocksClothes);
        // No index equals -1, so all five menu cars start inactive; for carsGame only index 0
        // starts active.
        initStart.cars = Models("cars", 5, -1);
        initStart.carsGame = Models("carsGame", 5, 0);
        // Material and Sprite slots are filled by Placeholder as bare named assets, outside the
        // hierarchy.
        initStart.clothesGame = new Material[4];
        initStart.spritesRunks = new Sprite[19];
        // Named-field calls come first so those fields land under their own canvases; the later
        // call without a list fills only what is still null, under canvasMenu.
        Place(initStart, canvasProfile, "imageRunk2 textName textStopped textFines textBribes");
        Place(initStart, canvasSettings, "dropdownLanguage2 dropdownCurrency2 inputFieldName2 toggleSound2");
        Place(initStart, canvasFirstStart, "dropdownLanguage");
        Place(initStart, canvasMenu);
        // Must follow the last Place on initStart; before it the padlocksLootions slots are still
        // null.
        foreach (var padlock in initStart.padlocksLootions.Concat(initStart.padlocksCars).Concat(initStart.padlocksClothes))
        {
            padlock.AddComponent<Image>().sprite = new Sprite { name = "padlock" };
        }
        settings.initStart = initStart;
        Place(settings, canvasSettings, "textLanguage textCurrency textName textSound");
        Place(settings, canvasProfile, "textStopped textFines textBribes");
        Place(settings, canvasMenu);

        // Chained assignments give both scripts the very same camera and canvas objects.
        userStart.cameraMenu = uag.cameraMenu = cameraMenu;
        userStart.cameraGame = uag.cameraGame = uag.mainCamera = cameraGame;
        userStart.canvasMenu = uag.canvasMenu = canvasMenu;
        userStart.canvasGame = uag.canvasGame = canvasGame;
        userStart.ig = initGame;
        userStart.uag = uag;

        // the shift
        uag.policeController = policeController;
        uag.policeTransform = policeman.transform;
        uag.tcr = tcr;
        uag.canvasDialog = canvasDialog;
        uag.canvasWrittenProtocol = canvasWrittenProtocol;
        uag.canvasBuses = canvasBuses;
        uag.canvasPause = Obj("canvasPause", null, false);
        uag.canvasLoading = Obj("canvasLoading", null, false);
        // Three positions, so the slider range below ends at 3 - 1 = 2.
        uag.cameraPositions = new[] { new Vector3(9, 2, -80), new Vector3(10, 4, -80), new Vector3(12, 7, -80) };
        // The buttons are created here first, because the next calls nest each button's text under
        // that button.
        Place(uag, canvasDialog, "buttonTopLeft buttonTopRight buttonBottomLeft buttonBottomRight buttonOk plusFirst plusSecond plusThird minusFirst minusSecond minusThird textDialog textViolation textPenalty");
        Place(uag, uag.buttonBottomLeft, "textBottomLeft");
        Place(uag, uag.buttonBottomRight, "textBottomRight");
        Place(uag, uag.buttonTopRight, "textTopRight");
        Place(uag, canvasBuses, "textBusesTrucks");
        Place(uag, canvasGame);
        uag.cameraPositionSlider.maxValue = uag.cameraPositions.Length - 1;

        dialog.uag = uag;
        // Runs after uag's Place, which created buttonTopLeft as this text's parent.
        Place(dialog, uag.buttonTopLeft, "textTopLeft");

        initGame.policeman = skin;
        initGame.uag = uag;
        // The same arrays as the start script, not copies, so slots Place filled there are shared.
        initGame.clothes = initStart.clothesGame;
        initGame.spritesRunks = initStart.spritesRunks;
        initGame.textTrucksAndBuses = uag.textBusesTrucks;
        initGame.mainTerrain = Obj("mainTerrain").AddComponent<Terrain>();
        initGame.city = Obj("city");
        initGame.forest = Obj("forest");
        models.AddRange(new[] { initGame.mainTerrain.gameObject, initGame.city });
        Place(initGame, canvasDialog, "textDialogName textDialogSurname textDialogGender textDialogAge textDialogExperience textDialogCategory textDialogViolation textDialogAmountOfPenalty textReputation");
        Place(initGame, canvasWrittenProtocol, "textDischargedProtocol");
        initGame.canvasSalary = Obj("canvasSalary", null, false);
        Place(initGame, initGame.canvasSalary, "textSalary");
        Place(initGame, canvasGame);
        // forRadio2 exists only after the catch-all Place on canvasGame above; the dialog's last
        // call then fills the rest under canvasDialog.
        Place(dialog, initGame.forRadio2, "textRadio");
        Place(dialog, canvasDialog);

        // the road along z, and the traffic
        var plane = Obj("Plane For Transport");
        plane.tag = "Plane For Transport";
        // Lanes 3.9 wide around x = -2 and x = 2 span -3.95..-0.05 and 0.05..3.95, leaving a 0.1
        // gap at the center; all road triggers run from z = -148 to -18.
        Trigger("RoadLaneTrigger LEFT", new Vector3(-2, 1, -83), new Vector3(3.9f, 4, 130)).AddComponent<RoadLaneTrigger>().roadLine = RoadLane.LEFT;
        Trigger("RoadLaneTrigger RIGHT", new Vector3(2, 1, -83), new Vector3(3.9f, 4, 130)).AddComponent<RoadLaneTrigger>().roadLine = RoadLane.RIGHT;
        Trigger("IsOnRoadTrigger", new Vector3(0, 1, -83), new Vector3(8, 4, 130)).AddComponent<IsOnRoadTrigger>();
        // Centered on the policeman's z of -80, the zone runs from z = -86 to -74.
        Trigger("DetectionZoneTrigger", new Vector3(0, 1, -80), new Vector3(8, 4, 12)).AddComponent<DetectionZoneTrigger>();
        var generator = Obj("NPC_Generator").AddComponent<NPC_Generator>();
        generator.startInterval = 1;
        generator.spawnInterval = 4;
        // One spawn point per lane, at opposite ends inside the road triggers: x = 2 near z =
        // -148, x = -2 near z = -18.
        generator.spawnPointsForDuty = new[] { new Vector3(2, 0, -140), new Vector3(-2, 0, -26) };
        // One prefab per TransportType value, named after it, with a 2 by 2 by 4 collider.
        generator.npcPrefabs = Enum.GetValues<TransportType>().Select(type =>
        {
            var prefab = GameObject.Asset(type.ToString());
            prefab.AddComponent<BoxCollider>().size = new Vector3(2, 2, 4);
            prefab.AddComponent<TransportScript>().transportType = type;
            return prefab;
        }).ToArray();
    }

    /// <summary>
    /// A null parent leaves the object at the root; position and Euler-degree rotation are set
    /// after parenting, the active state last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 position = new Vector3(), Vector3 rotation = new Vector3())
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.transform.position = position;
        obj.transform.rotation = Quaternion.Euler(rotation);
        obj.SetActive(active);
        return obj;
    }

    static GameObject Trigger(string name, Vector3 center, Vector3 size)
    {
        var trigger = Obj(name, null, true, center);
        var box = trigger.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return trigger;
    }

    // a toggle group; each toggle but the first has its padlock over it
    static Toggle[] Toggles(string field, GameObject parent, string padlocksField, GameObject[] padlocks)
    {
        // For four padlocks this makes carsToogle[0]..[4] under the group, with padlocksCars[0]
        // under carsToogle[1].
        var group = Obj(field, parent).AddComponent<ToggleGroup>();
        var toggles = new Toggle[padlocks.Length + 1];
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i] = Obj(field + "[" + i + "]", group.gameObject).AddComponent<Toggle>();
            toggles[i].group = group;
            if (i > 0)
            {
                padlocks[i - 1] = Obj(padlocksField + "[" + (i - 1) + "]", toggles[i].gameObject);
            }
        }
        return toggles;
    }

    static GameObject[] Models(string field, int count, int shown)
    {
        var cars = Enumerable.Range(0, count).Select(i => Obj(field + "[" + i + "]", null, i == shown)).ToArray();
        models.AddRange(cars);
        return cars;
    }

    // each unset field of the script that is named, or all of them, gets a placeholder named after the field
    static void Place(Component script, GameObject parent, string fields = null)
    {
        // Only public instance fields declared on the script's own type are visited; inherited
        // ones are skipped.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Names match whole after splitting on single spaces; a listed name the script lacks
            // is ignored.
            if (fields != null && !fields.Split(' ').Contains(field.Name))
            {
                continue;
            }
            // The array must already exist; only its null elements get placeholders named
            // field[i].
            if (field.GetValue(script) is Array array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(array.GetValue(i) ?? Placeholder(field.FieldType.GetElementType(), field.Name + "[" + i + "]", parent), i);
                }
            }
            else if (field.GetValue(script) == null && !typeof(MonoBehaviour).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(script, Placeholder(field.FieldType, field.Name, parent));
            }
        }
    }

    /// <summary>
    /// GameObjects and components become new children of parent; other types come from their
    /// parameterless constructor, unparented.
    /// </summary>
    static object Placeholder(Type type, string name, GameObject parent)
    {
        if (type == typeof(GameObject))
        {
            return Obj(name, parent);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Obj(name, parent).AddComponent(type);
        }
        var asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
