/*
 * Tests the start of a shift from the menu: the first-start language offer, settings that are
 * saved and shown, buying and choosing the car and uniform, starting play, salary and premium, the
 * level switch, pause and going home. Each test presets DataSaver values, calls Host.Start and
 * plays moves through the host.
 */
using System;
using UnityEngine;
using Xunit;

public class ShiftStartTests : SceneTest
{
    [Theory]
    [InlineData("ru_RU.UTF-8", 1)]
    [InlineData("de_DE.UTF-8", 0)]
    public void FirstStartOffersTheMachineLanguageAndIsConfirmedOnce(string lang, int language)
    {
        DataSaver.IsFirstStart = true;
        string saved = Environment.GetEnvironmentVariable("LANG");
        // LANG is changed only around Start, where the first-start language is picked, and is
        // restored at once for the tests that follow. The test data expects option 1 for ru_RU and
        // option 0 for de_DE.
        Environment.SetEnvironmentVariable("LANG", lang);
        Host.Start();
        Environment.SetEnvironmentVariable("LANG", saved);
        Assert.True(Menu.canvasFirstStart.activeSelf);
        Assert.Equal(language, Menu.dropdownLanguage.value);

        Do("Action_ConfirmFirstStart");
        Assert.Equal(language, DataSaver.Language);
        Assert.False(Menu.canvasFirstStart.activeSelf);
        // A second Start checks that the confirmation was saved, since the canvas stays closed.
        Host.Start();
        Assert.False(Menu.canvasFirstStart.activeSelf);
    }

    [Fact]
    public void SettingsAreSavedAndShown()
    {
        DataSaver.Money = 7200;
        Host.Start();
        // The settings canvas must be opened first, because Set refuses inactive controls.
        Do("open canvasSettings", "set dropdownLanguage2 1", "set dropdownCurrency2 2", "set inputFieldName2 Petr", "set toggleSound2 false", "Action_SaveSettings");

        Assert.Equal((1, 2, "Petr", false), (DataSaver.Language, DataSaver.Currency, DataSaver.Name, DataSaver.IsSound));
        Assert.Equal("100 ¥", Menu.textMoney.text);
        Assert.Equal("Petr", Menu.textName.text);
        Assert.Equal("ИГРАТЬ", Menu.ss.textPlay.text);
        // Sound off mutes both sources, and sound on sets the whistle back to 1 and the music to
        // 0.5.
        Assert.Equal((0f, 0f), (Menu.swist.volume, Menu.musik.volume));

        Do("set toggleSound2 true", "Action_SaveSettings");
        Assert.Equal((1f, 0.5f), (Menu.swist.volume, Menu.musik.volume));
    }

    [Fact]
    public void CarAndUniformAreChosenOnlyWhenBought()
    {
        DataSaver.IsCar2 = true;
        DataSaver.IsClothes1 = true;
        Host.Start();
        // Car 1 is not bought, so its padlock child makes Set refuse the toggle. The move is still
        // understood, and the && holds the assertion only if the toggle has stayed off.
        Assert.False(Host.Do("set carsToogle[1] true") && Menu.carsToogle[1].isOn);

        // The wait runs about nine more frames before the selection is checked.
        Do("set carsToogle[2] true", "set clothesToogle[1] true", "wait 0.3");
        Assert.Equal((2, 1), (DataSaver.SelectedCar, DataSaver.SelectedClothes));
        Assert.True(Menu.carsGame[2].activeSelf);
        Assert.False(Menu.carsGame[0].activeSelf);
        Assert.Equal("clothesGame[1]", Menu.policeman.material.name);
    }

    [Fact]
    public void PlayStartsTheShiftInThePlayersLanguage()
    {
        DataSaver.Runk = 450;
        DataSaver.Language = 1;
        Host.Start();
        Do("Action_Play");

        Assert.True(Init_Game.isGameStarted);
        Assert.True(Actions.cameraGame.activeSelf && Actions.canvasGame.activeSelf);
        Assert.False(Actions.cameraMenu.activeSelf || Actions.canvasMenu.activeSelf);
        Assert.Equal("Имя", Game.textDialogName.text);
        Assert.Equal("spritesRunks[2]", Game.imageRunk.sprite.name);
        Assert.Equal((150f, 300f), (Game.sliderRunk.value, Game.sliderRunk.maxValue));
    }

    [Fact]
    public void SalaryAndPremiumArePaidAndShown()
    {
        DataSaver.Runk = 100;
        DataSaver.Currency = (int)Currencies.DOLLAR;
        // The preset counters make the salary fall within the first three seconds of play and the
        // premium within the next three, as the two waits below expect.
        DataSaver.WaitForSalary = 178;
        DataSaver.WaitForPremium = 475;
        Host.Start();
        Do("Action_Play", "wait 3");

        Assert.Equal(5000, DataSaver.Money);
        Assert.Equal("You've got a salary of 79 $", Game.textSalary.text);
        // Touch actions stay blocked while the salary canvas is open.
        Assert.True(Actions.API_GetIsBlockTouchActions());
        Do("Action_CloseSalaryCanvas");
        Assert.False(Game.canvasSalary.activeSelf || Actions.API_GetIsBlockTouchActions());

        Do("wait 3");
        Assert.Equal(5000 + 6666, DataSaver.Money);
        Assert.Equal("You've got a premium of 105 $", Game.textSalary.text);
    }

    [Fact]
    public void LevelIsSwitchedAndKept()
    {
        DataSaver.SelectedLevel = 1;
        Host.Start();
        Assert.True(Game.city.activeSelf);
        Assert.False(Game.mainTerrain.enabled || Game.forRadio1.activeSelf || Game.forRadio2.activeSelf);

        Do("Action_PlaceChanging");
        Assert.Equal(0, DataSaver.SelectedLevel);
        Assert.True(Game.mainTerrain.enabled);
        Assert.False(Game.city.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndHomeGoesBackToTheMenu()
    {
        Host.Start();
        Do("Action_Play");
        // Car(c => true) just waits until any car exists.
        TransportScript car = Car(c => true);
        Do("Action_Pause");
        Vector3 position = car.transform.position;
        Do("wait 2");
        // An unchanged position after two seconds shows that the pause stops the cars.
        Assert.Equal(position, car.transform.position);
        Assert.True(Actions.canvasPause.activeSelf);

        Do("Action_Resume", "wait 1");
        Assert.NotEqual(position, car.transform.position);

        Do("Action_Home");
        // Assert.False on a Unity object uses its bool conversion, which is false once the object
        // is destroyed.
        Assert.False(car);
        Assert.False(Init_Game.isGameStarted);
        Assert.True(Actions.canvasMenu.activeSelf && Actions.cameraMenu.activeSelf);
    }
}
