/*
 * Checks what the menu shows right after Host.Start when progress is preset: money in each
 * currency, the profile counts, the rank insignia at its step edges, padlocks and the selected
 * car. Two tests run the example program as a separate process and feed it moves on standard
 * input. They check its printed screen and that progress saved by one run is seen by the next run
 * given the same directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuAtStartShowsProgressCarAndPadlocks()
    {
        DataSaver.Money = 6300;
        DataSaver.Currency = (int)Currencies.DOLLAR;
        DataSaver.Name = "Ivan";
        DataSaver.Stopped = 3;
        DataSaver.Fines = 2;
        DataSaver.Bribes = 1;
        DataSaver.Runk = 450;
        DataSaver.SelectedCar = 2;
        Host.Start();

        Assert.Equal("100 $", Menu.textMoney.text);
        Assert.Equal(new[] { "Ivan", "3", "2", "1" }, new[] { Menu.textName.text, Menu.textStopped.text, Menu.textFines.text, Menu.textBribes.text });
        Assert.Equal("spritesRunks[2]", Menu.imageRunk.sprite.name);
        Assert.Equal("spritesRunks[2]", Menu.imageRunk2.sprite.name);
        // Only lotion padlocks 0, 1, 2, 3 and 5 are checked.
        Assert.All(new[] { 0, 1, 2, 3, 5 }, i => Assert.True(Menu.padlocksLootions[i].activeSelf));
        Assert.All(Menu.padlocksCars, p => Assert.True(p.activeSelf));
        Assert.All(Menu.padlocksClothes, p => Assert.True(p.activeSelf));
        Assert.True(Menu.cars[2].activeSelf);
        Assert.False(Menu.cars[0].activeSelf);
        Assert.True(Menu.carsToogle[2].isOn);
    }

    [Theory]
    [InlineData(Currencies.RUBLE, "6300 P")]
    [InlineData(Currencies.EURO, "87 ¥")]
    public void MoneyIsShownInEachCurrency(Currencies currency, string shown)
    {
        DataSaver.Money = 6300;
        DataSaver.Currency = (int)currency;
        Host.Start();
        Assert.Equal(shown, Menu.textMoney.text);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(99, 0)]
    [InlineData(100, 1)]
    [InlineData(19999, 17)]
    [InlineData(20000, 18)]
    public void RankInsigniaFollowsTheSteps(int runk, int insignia)
    {
        DataSaver.Runk = runk;
        Host.Start();
        Assert.Equal("spritesRunks[" + insignia + "]", Menu.imageRunk.sprite.name);
    }

    static string RunExample(string home, string input)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // Each run gets the given directory as XDG_CONFIG_HOME, so two runs given the same
        // directory share it. ProgressStaysBetweenRuns relies on this.
        start.Environment["XDG_CONFIG_HOME"] = home;
        start.Environment["LANG"] = "en_US.UTF-8";
        using var example = Process.Start(start);
        example.StandardInput.Write(input);
        // Closing the input makes ReadLine return null, which ends the program's loop and leads to
        // PlayerPrefs.Save. The output is read to its end before waiting, so the process is not
        // left writing while nothing reads.
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Equal(0, example.ExitCode);
        return output;
    }

    [Fact]
    public void ExampleShowsTheMenuAndRuns()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        // With empty input the program prints only the screen shown at start.
        Assert.Contains("textPlay: PLAY", RunExample(home, ""));
        string output = RunExample(home, "wait 2\n");
        Assert.Contains("textMoney: 0 P", output);
        Assert.DoesNotContain("Exception", output);

        Host.Start();
        // A name that no object has, "close" with no name, and "set" with no value each return
        // false. The || stops at the first true.
        Assert.False(Host.Do("open nothing") || Host.Do("close") || Host.Do("set canvasSettings"));
    }

    [Fact]
    public void ProgressStaysBetweenRuns()
    {
        string home = Directory.CreateTempSubdirectory().FullName;
        // The first run confirms the first start, sets the name and saves. The second run, given
        // the same directory, shows that name, and its settings canvas is closed, so the language
        // dropdown is not printed.
        Assert.Contains("dropdownLanguage: option 0", RunExample(home, "Action_ConfirmFirstStart\nopen canvasSettings\nset inputFieldName2 Ivan\nAction_SaveSettings\n"));
        string output = RunExample(home, "open canvasProfile\n");
        Assert.DoesNotContain("dropdownLanguage:", output);
        Assert.Contains("textName: Ivan", output);
    }
}
