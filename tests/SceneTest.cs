/*
 * A base for scene tests. Its constructor clears PlayerPrefs, resets the static flags that outlive
 * a scene and seeds the random generator, so each test starts from the same progress and the same
 * traffic. The helpers find components by object name, play moves while asserting that each is
 * understood, step frames until a value appears and stop cars until the wanted violation comes up.
 * Parallel runs are turned off because the host and the game keep static state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the Game scene through the example's host, with fresh progress and a seed.
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        // With IsFirstStart false, the first-start canvas stays closed unless a test sets it
        // again.
        DataSaver.IsFirstStart = false;
        UnityEngine.Random.InitState(7);
        CanvasDialogScript.isRadioFree = true;
        CanvasDialogScript.isRadioUsed = false;
    }

    /// <summary>
    /// Menu and Game look up the same "Init" object and differ only in the component they take from
    /// it.
    /// </summary>
    protected static Init_Start Menu => Find<Init_Start>("Init");
    protected static Init_Game Game => Find<Init_Game>("Init");
    protected static UserActions_Game Actions => Find<UserActions_Game>("UserActions_Game");
    protected static CanvasDialogScript Dialog => Find<CanvasDialogScript>("canvasDialog");

    protected static T Find<T>(string name) => Host.Find(name).GetComponent<T>();

    protected static void Do(params string[] moves)
    {
        foreach (var move in moves)
        {
            Assert.True(Host.Do(move), move);
        }
    }

    protected static T WaitFor<T>(Func<T> get)
    {
        // WaitFor waits at most 3600 frames, or 120 seconds of game time. The value is checked
        // before each step, so a condition that already holds costs no frame. A bool waits for
        // true, and a reference waits for non-null.
        for (int frame = 0; frame < 3600; frame++)
        {
            T value = get();
            if (!Equals(value, default(T)))
            {
                return value;
            }
            Engine.Step(Host.Frame);
        }
        throw new TimeoutException();
    }

    protected static TransportScript Car(Func<TransportScript, bool> match) =>
        WaitFor(() => UnityEngine.Object.FindObjectsOfType<TransportScript>().FirstOrDefault(match));

    /// <summary>
    /// With no types given, any detectable car counts except the two bus types.
    /// </summary>
    protected static TransportScript CarInZone(params TransportType[] types) =>
        Car(c => c.API_GetIsCanBeDetected() && (types.Length == 0 ? c.transportType != TransportType.Bus && c.transportType != TransportType.Town_bus : types.Contains(c.transportType)));

    protected static void Tap(TransportScript car)
    {
        Vector3 point = Find<Camera>("cameraGame").WorldToScreenPoint(car.transform.position);
        // Invariant formatting writes a decimal point, which the host's invariant parse expects.
        Do(FormattableString.Invariant($"tap {point.x} {point.y}"));
    }

    // stops cars in the zone, releasing their drivers, until one has the state, and waits for the dialog
    protected static TransportScript Stop(ViolationState state)
    {
        while (true)
        {
            TransportScript car = CarInZone();
            Tap(car);
            WaitFor(() => Actions.canvasDialog.activeSelf);
            if (Dialog.API_GetViolationState() == state)
            {
                return car;
            }
            // A car that won't stop is let go with the bottom-right button, and any other car with
            // the top-right one. The next car is looked for only once the released one is
            // destroyed.
            Do(Dialog.API_GetViolationState() == ViolationState.DON_T_STOP ? "Action_BottomRightButtom" : "Action_TopRightButtom");
            WaitFor(() => !car);
        }
    }
}
