/*
 * Tests the road and the stop of a car: lane movement and leaving, camera control by slider and
 * drag, which touches count as a stop, buses and trucks, the dialog for each violation state, and
 * what each dialog button does to rank, money, fines, bribes, the chase scene and the radio. Cars
 * are found by waiting for them, and touches go through the host's moves or straight into Input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest
{
    [Fact]
    public void CarsDriveAlongTheirLaneAndLeaveTheRoad()
    {
        Host.Start();
        // The car with positive x drives forward in local z, and the one with negative x drives
        // backward, with headings 180 degrees apart within one degree.
        TransportScript right = Car(c => c.transform.position.x > 0);
        TransportScript left = Car(c => c.transform.position.x < 0);
        Assert.Equal("Plane For Transport", right.transform.parent.name);
        float rightZ = right.transform.localPosition.z, leftZ = left.transform.localPosition.z;
        Do("wait 1");
        Assert.True(right.transform.localPosition.z > rightZ && left.transform.localPosition.z < leftZ);
        Assert.Equal(180, Math.Abs(left.transform.rotation.eulerAngles.y - right.transform.rotation.eulerAngles.y), 1);
        // The right-lane car becomes detectable near z -88 and stops being detectable near z -72;
        // each range allows 0.2 either way.
        WaitFor(() => right.API_GetIsCanBeDetected());
        Assert.InRange(right.transform.position.z, -88.2f, -87.8f);
        WaitFor(() => !right.API_GetIsCanBeDetected());
        Assert.InRange(right.transform.position.z, -72.2f, -71.8f);

        // Both cars are destroyed once they have left the road.
        WaitFor(() => !right && !left);
    }

    [Fact]
    public void CameraFollowsTheSliderAndTheDrag()
    {
        Host.Start();
        Do("Action_Play", "set cameraPositionSlider 2", "drag 100");
        Assert.Equal(Actions.cameraPositions[2], Actions.mainCamera.transform.position);
        // A 100-pixel drag at 0.2 degrees per pixel gives 20 degrees, which turns the camera from
        // 270 to 290. The police transform turns with it.
        Assert.Equal(20f, Actions.tcr.API_GetAngleAroundY());
        Assert.Equal(290f, Actions.mainCamera.transform.rotation.eulerAngles.y, 1);
        Assert.Equal(290f, Actions.policeTransform.rotation.eulerAngles.y, 1);

        Actions.tcr.API_Restart();
        Assert.Equal(270f, Actions.mainCamera.transform.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void OnlyATapOnACarInTheZoneStopsIt()
    {
        Host.Start();
        Do("Action_Play");
        // This car is near the zone, within 12 units of z -80, but is not detectable, so tapping
        // it must start nothing.
        Tap(Car(c => !c.API_GetIsCanBeDetected() && Math.Abs(c.transform.position.z + 80) < 12));
        TransportScript car = CarInZone();
        Vector3 point = Find<Camera>("cameraGame").WorldToScreenPoint(car.transform.position);
        // The finger goes down, moves 20 pixels and lifts there, one frame each. A touch that
        // slides does not count as a tap.
        foreach (var (down, dx) in new[] { (true, 0), (true, 20), (false, 20) })
        {
            Input.Touch(down, point + new Vector3(dx, 0, 0));
            Engine.Step(Host.Frame);
        }
        Assert.False(Actions.API_GetIsBlockTouchActions());

        int stopped = DataSaver.Stopped;
        Tap(car);
        Assert.True(Actions.API_GetIsBlockTouchActions());
        Assert.True(Actions.policeController.wistle.isPlaying);
        // A car that won't stop opens the dialog at once. For any other car, Stopped goes up at
        // once, and the dialog opens within two seconds after the car has pulled aside to x above
        // 5.
        if (Dialog.API_GetViolationState() == ViolationState.DON_T_STOP)
        {
            Assert.True(Actions.canvasDialog.activeSelf);
        }
        else
        {
            Assert.Equal(stopped + 1, DataSaver.Stopped);
            Assert.False(Actions.canvasDialog.activeSelf);
            Do("wait 2");
            Assert.True(Actions.canvasDialog.activeSelf);
            Assert.True(car.transform.position.x > 5);
        }
    }

    [Theory]
    [InlineData(TransportType.Bus, false, "автобусов")]
    [InlineData(TransportType.Town_bus, true, "грузовиков")]
    public void BusesAndTrucksNeedTheirGadget(TransportType type, bool isBuses, string message)
    {
        // Each case has the gadget for its type missing, so the tap opens the buses canvas instead
        // of a stop, and Stopped stays 0.
        DataSaver.IsBuses = isBuses;
        Host.Start();
        Do("Action_Play");
        Tap(CarInZone(type));
        Assert.True(Actions.canvasBuses.activeSelf);
        Assert.Contains(message, Actions.textBusesTrucks.text);
        Assert.Equal(0, DataSaver.Stopped);

        Do("Action_CloseBusesCanvas");
        Assert.False(Actions.canvasBuses.activeSelf || Actions.API_GetIsBlockTouchActions());
    }

    [Fact]
    public void DialogIsPreparedForEachState()
    {
        DataSaver.Currency = (int)Currencies.DOLLAR;
        Host.Start();
        // With the fixed seed, 30 unradioed dialogs give exactly three distinct states, and radio
        // preparation never gives UNDEFINED.
        var states = Enumerable.Range(0, 30).Select(_ => { Dialog.API_PreparateDialog(false); return Dialog.API_GetViolationState(); }).Distinct();
        Assert.Equal(3, states.Count());
        var radioStates = Enumerable.Range(0, 30).Select(_ => { Dialog.API_RadioPreparing("", TransportType.Sedan); return Dialog.API_GetViolationState(); });
        Assert.DoesNotContain(ViolationState.UNDEFINED, radioStates);

        // The loop prepares dialogs until the wanted state comes up, then checks the buttons and
        // texts for that state. The penalty ends in "$" because the currency is dollars.
        do Dialog.API_PreparateDialog(true); while (Dialog.API_GetViolationState() != ViolationState.DEFINED);
        Assert.Equal("D", Dialog.textCategory.text);
        Assert.EndsWith(" $", Actions.textPenalty.text);
        Assert.False(Actions.buttonTopLeft.activeSelf);
        Assert.Equal(("WRITE THE PROTOCOL", "WHAT DO WE DO?", "RELEASE"), (Actions.textBottomLeft.text, Actions.textBottomRight.text, Actions.textTopRight.text));

        do Dialog.API_PreparateDialog(false); while (Dialog.API_GetViolationState() != ViolationState.UNDEFINED);
        Assert.Equal("B", Dialog.textCategory.text);
        Assert.Equal("", Actions.textPenalty.text);
        Assert.True(Actions.buttonTopLeft.activeSelf);
        Assert.Equal(("CHECK FOR ALCOHOL", "FALSELY ACCUSE"), (Actions.textBottomLeft.text, Actions.textBottomRight.text));

        do Dialog.API_PreparateDialog(false); while (Dialog.API_GetViolationState() != ViolationState.DON_T_STOP);
        Assert.False(Actions.buttonTopLeft.activeSelf || Actions.buttonTopRight.activeSelf);
        Assert.Equal(("CHASE", "DO NOTHING"), (Actions.textBottomLeft.text, Actions.textBottomRight.text));
    }

    [Fact]
    public void WrittenProtocolRaisesRankAndTheCarLeaves()
    {
        Host.Start();
        Do("Action_Play");
        TransportScript car = Stop(ViolationState.DEFINED);
        Do("Action_BottomLeftButtom");
        // Progress starts cleared, so the protocol raises rank from 0 to 2 and fines from 0 to 1.
        // The car waits until the protocol canvas is closed.
        Assert.Equal((2, 1), (DataSaver.Runk, DataSaver.Fines));
        Assert.True(Actions.canvasWrittenProtocol.activeSelf);
        Assert.False(Actions.canvasDialog.activeSelf);
        Assert.True(car);

        Do("Action_WrittenProtocolOk");
        Assert.False(Actions.canvasWrittenProtocol.activeSelf);
        Assert.False(car);
    }

    [Fact]
    public void BribeIsTakenAfterWhatDoWeDo()
    {
        DataSaver.Runk = 10;
        Host.Start();
        Do("Action_Play");
        Stop(ViolationState.DEFINED);
        Do("Action_BottomRightButtom");
        Assert.Equal(9, DataSaver.Runk);
        // The bribe amount is the first word after "- " in the dialog text.
        int bribe = int.Parse(Actions.textDialog.text.Split("- ")[1].Split(' ')[0]);
        Assert.InRange(bribe, 1000, 5000);

        Do("Action_BottomRightButtom");
        // Money started at 0, so it equals the bribe, and taking it lowers rank from 9 to 6.
        Assert.Equal((bribe, 1, 6), (DataSaver.Money, DataSaver.Bribes, DataSaver.Runk));
    }

    [Fact]
    public void UndefinedDriverIsCheckedOrFalselyAccused()
    {
        DataSaver.Runk = 10;
        Host.Start();
        Do("Action_Play");
        Stop(ViolationState.UNDEFINED);
        Do("Action_TopLeftButtom");
        Assert.False(Actions.buttonTopLeft.activeSelf);
        Assert.Contains(Actions.textDialog.text, new[] { "Documents is true", "Violating!.." });

        do Dialog.API_PreparateDialog(false); while (Dialog.API_GetViolationState() != ViolationState.UNDEFINED);
        Do("Action_BottomRightButtom");
        // A false accusation lowers rank from 10 to 8.
        Assert.Equal(8, DataSaver.Runk);
        Assert.Contains(Actions.textDialog.text, new[] { "The driver asked the prosecutor", "Violating!.." });
        Do("Action_FailAccusedOk");
        Assert.False(Actions.canvasDialog.activeSelf || Actions.API_GetIsBlockTouchActions());
    }

    [Fact]
    public void DoNothingLowersRankAndChaseLoadsTheChase()
    {
        DataSaver.Runk = 10;
        Host.Start();
        Do("Action_Play");
        TransportScript car = Stop(ViolationState.DON_T_STOP);
        Do("Action_BottomRightButtom");
        Assert.Equal(9, DataSaver.Runk);
        Assert.False(Actions.canvasDialog.activeSelf);

        car = Stop(ViolationState.DON_T_STOP);
        Do("Action_BottomLeftButtom");
        Assert.Equal(car.transportType, Init_Chase.chaseCarNumber);
        Assert.Equal("Chase", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // Doing nothing took rank from 10 to 9, and starting the chase raises it back to 10 as the
        // Chase scene loads.
        Assert.Equal(10, DataSaver.Runk);
    }

    [Fact]
    public void RadioNamesACarAndIsFreeWhenItIsGone()
    {
        // With the radio, buses and trucks all owned, the first car becomes the radio's target and
        // the radio is marked busy.
        DataSaver.IsRadio = DataSaver.IsBuses = DataSaver.IsTrucks = true;
        Host.Start();
        Do("Action_Play");
        TransportScript car = Car(c => true);
        Assert.True(Game.forRadio1.activeSelf && Game.forRadio2.activeSelf);
        Assert.StartsWith("All posts! Stop the vehicle: ", Dialog.textRadio.text);
        Assert.Equal((false, car.transportType), (CanvasDialogScript.isRadioFree, CanvasDialogScript.radioTT));
        ViolationState state = Dialog.API_GetViolationState();
        Assert.NotEqual(ViolationState.UNDEFINED, state);

        WaitFor(() => car.API_GetIsCanBeDetected());
        Tap(car);
        Assert.Equal(state, Dialog.API_GetViolationState());
        // A car that won't stop is let go by doing nothing. Otherwise the test waits two seconds
        // for the dialog and then releases the car. Once the car is gone, the radio text is empty
        // and the radio is free again.
        Do(state == ViolationState.DON_T_STOP ? "Action_BottomRightButtom" : "wait 2", "Action_TopRightButtom");
        WaitFor(() => !car);
        Assert.Equal("", Dialog.textRadio.text);
        Assert.True(CanvasDialogScript.isRadioFree);
    }
}
