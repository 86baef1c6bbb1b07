// The host's part: registers the scenes as Unity's build settings do, runs frames and plays the player's moves.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame lasts a thirtieth of a second, and every step that the host and the tests take
    /// uses it, so "wait 1" runs about 30 frames of game time.
    /// </summary>
    public const float Frame = 1 / 30f;

    public static void Start()
    {
        // LoadScene only records the name for the end of the frame, so the Step that follows is
        // what runs the "Game" builder and fills the scene.
        SceneManager.builders["Game"] = GameScene.Build;
        // The "Chase" builder builds nothing, so loading the chase only changes the active scene's
        // name.
        SceneManager.builders["Chase"] = () => { };
        SceneManager.LoadScene("Game");
        Engine.Step(Frame);
    }

    // one move, then a frame; false for a move that is not understood, or names nothing in the scene
    public static bool Do(string move)
    {
        // Splitting into at most three words keeps any spaces in the last word, so "set
        // inputFieldName2 Ivan Petrov" gives the value "Ivan Petrov". A blank line gives no words
        // and returns true without stepping a frame.
        string[] words = move.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        // Each word is parsed when it is used, with the invariant culture, so "0.3" reads the same
        // under any LANG. A missing word throws IndexOutOfRangeException and bad text throws
        // FormatException, and the filter below turns both into false.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        try
        {
            switch (words[0])
            {
                case "open":
                case "close":
                    // Find throws ArgumentException for a name that no object has, and "close"
                    // with no name has no second word, so both moves return false.
                    Find(words[1]).gameObject.SetActive(words[0] == "open");
                    break;
                case "set":
                    // A refused control only prints a message, and the move still counts as
                    // understood and steps a frame. A missing value, as in "set canvasSettings",
                    // throws and returns false.
                    if (!Set(Find(words[1]), words[2]))
                    {
                        Console.WriteLine("cannot touch " + words[1]);
                    }
                    break;
                case "tap":
                    Touch(new Vector3(Number(1), Number(2), 0));
                    break;
                case "drag":
                    // The drag starts at the screen centre and moves sideways by the given number
                    // of pixels.
                    Touch(new Vector3(Screen.width / 2, Screen.height / 2, 0), Number(1));
                    break;
                case "wait":
                    // The limit is parsed again on each pass, and t grows by float sums of Frame,
                    // so "wait 2" runs about 60 frames. This case returns before the extra frame
                    // below.
                    for (float t = 0; t < Number(1); t += Frame)
                    {
                        Engine.Step(Frame);
                    }
                    return true;
                default:
                    // A move names a method only if it starts with "Action_". The first
                    // MonoBehaviour in the scene with a public method of that name is used, and
                    // the method is called with no arguments.
                    var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => words[0].StartsWith("Action_") && s.GetType().GetMethod(words[0]) != null);
                    if (script == null)
                    {
                        return false;
                    }
                    try
                    {
                        script.GetType().GetMethod(words[0]).Invoke(script, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        // An exception thrown inside the action comes wrapped in
                        // TargetInvocationException, and its inner exception is passed to
                        // Debug.LogException. The move then still steps a frame and returns true.
                        Debug.LogException(e.InnerException);
                    }
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            return false;
        }
        // The frame after each move lets its effects, such as a pending scene load, take hold
        // before the screen is shown.
        Engine.Step(Frame);
        return true;
    }

    public static Transform Find(string name)
    {
        // Passing true includes inactive objects, so "open canvasSettings" can reach a closed
        // canvas. When several objects share a name, the first one found wins.
        return UnityEngine.Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == name) ?? throw new ArgumentException(name);
    }

    // a finger down at the point, moved dx pixels sideways over ten frames, and lifted
    static void Touch(Vector3 point, float dx = 0)
    {
        // With dx of 0, i takes only the values 0 and 10, so the finger stays down for two frames
        // at one point. Otherwise the loop runs eleven frames, and for dx 100 the finger moves 10
        // pixels each frame.
        for (int i = 0; i <= 10; i += dx == 0 ? 10 : 1)
        {
            Input.Touch(true, point + new Vector3(dx * i / 10, 0, 0));
            Engine.Step(Frame);
        }
        Input.Touch(false, point + new Vector3(dx, 0, 0));
    }

    // a hidden control, or one under an active padlock, takes no touch
    static bool Set(Transform control, string value)
    {
        // The control is refused when it is inactive in the hierarchy or when any active Transform
        // has it as its parent. Without true, the search finds only active objects, so an inactive
        // child does not block the control.
        if (!control.gameObject.activeInHierarchy || UnityEngine.Object.FindObjectsOfType<Transform>().Any(t => t.parent == control))
        {
            return false;
        }
        // Only the first Behaviour on the object is matched. Any other kind is left as it is, and
        // the method still returns true.
        switch (control.GetComponent<Behaviour>())
        {
            // int.Parse, bool.Parse and float.Parse throw FormatException on bad text, which makes
            // Do return false.
            case Dropdown dropdown: dropdown.value = int.Parse(value); break;
            case Toggle toggle: toggle.isOn = bool.Parse(value); break;
            case InputField field: field.text = value; break;
            case Slider slider: slider.value = float.Parse(value, CultureInfo.InvariantCulture); break;
        }
        return true;
    }

    // what the screen shows
    public static string Show()
    {
        var screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        foreach (var component in UnityEngine.Object.FindObjectsOfType<Behaviour>())
        {
            // A null or empty result leaves the component out. So an Image with no sprite is
            // skipped, and so is a sound that is muted or has stopped.
            string shown = component switch
            {
                Text text => text.text,
                Image image => image.sprite?.name,
                Slider slider => slider.value + " of " + slider.maxValue,
                Dropdown dropdown => "option " + dropdown.value,
                Toggle toggle => toggle.isOn ? "on" : "off",
                InputField field => "[" + field.text + "]",
                AudioSource audio when audio.isPlaying && audio.volume > 0 => "playing",
                _ => null
            };
            if (!string.IsNullOrEmpty(shown))
            {
                screen.Append("  " + component.name + ": " + shown + "\n");
            }
        }
        // The filter drops models that are destroyed or inactive. The "!= false" test keeps models
        // with no Terrain, because a null result is not false, and drops only those whose Terrain
        // is disabled.
        foreach (var model in GameScene.models.Where(m => m && m.activeInHierarchy && m.GetComponent<Terrain>()?.enabled != false))
        {
            screen.Append("  shows " + model.name + (model.GetComponent<SkinnedMeshRenderer>() is SkinnedMeshRenderer skin ? " in " + skin.material?.name : "") + "\n");
        }
        Camera camera = UnityEngine.Object.FindObjectsOfType<Camera>().FirstOrDefault();
        foreach (var car in UnityEngine.Object.FindObjectsOfType<TransportScript>())
        {
            Vector3 point = camera.WorldToScreenPoint(car.transform.position);
            // A positive z means the car is in front of the camera. Only cars inside the screen
            // are listed, with their coordinates rounded to whole pixels.
            if (point.z > 0 && point.x >= 0 && point.x < Screen.width && point.y >= 0 && point.y < Screen.height)
            {
                screen.Append($"  car {car.transportType} at {point.x:0} {point.y:0}\n");
            }
        }
        return screen.ToString();
    }
}
