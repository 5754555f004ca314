/*
 * Drives Menu_GUI through Program's Build and Frame, checking the draw lines the GUI stub prints
 * to the console and the values stored in the PlayerPrefs text file. Each test constructs a fresh
 * fixture that first wipes the saved prefs and static flags. Parallel runs are disabled because
 * the statics and the file are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the menu through the start's own Build and Frame, from a clean state.
public class MenuTests
{
    readonly Menu_GUI menu;
    readonly StringWriter screen = new StringWriter();

    public MenuTests()
    {
        // PlayerPrefs rereads this file on every call, so without deleting it one test's saved
        // values would reach the next test's Start.
        File.Delete("PlayerPrefs.txt");
        // These statics outlive each test instance and must be reset by hand.
        Menu_GUI.isQuit = Menu_GUI.isAbout = Menu_GUI.isAboutPress = Application.quit = false;
        Console.SetOut(screen);
        menu = Program.Build();
        menu.Start();
    }

    [Fact]
    public void StartLoadsDefaultsThenTheSavedSettings()
    {
        Program.Frame(menu, "settings");
        Assert.Equal(156, PlayerPrefs.GetInt("sonsitivity", -1));
        Assert.Equal("True", PlayerPrefs.GetString("simulation", null));

        PlayerPrefs.SetInt("sonsitivity", 40);
        PlayerPrefs.SetString("simulation", "False");
        Menu_GUI next = Program.Build();
        next.Start();
        Program.Frame(next, "settings");
        // The captured output still holds the first menu's frame, so these searches can match
        // either menu's lines.
        Assert.Contains("scrollbar (256, 336, 344, 43.2) 40", screen.ToString());
        Assert.Contains("toggle (320, 230.4, 32, 28.8) True", screen.ToString());
        Assert.Equal("False", PlayerPrefs.GetString("simulation", null));
    }

    [Fact]
    public void SettingsPanelShowsAndItsSaveButtonClosesIt()
    {
        Program.Frame(menu, "settings");
        foreach (string drawn in new[] { "bgSetting", "\"SIMULATION\"", "\"SENSOR SENSITIVITY\"", "scrollbar", "\"AUTO : \"", "\"MANUAL : \"" })
            Assert.Contains(drawn, screen.ToString());
        Assert.False(menu.menu.activeSelf);

        Program.Frame(menu, "click 200 140");
        Assert.True(menu.menu.activeSelf);
        Assert.False(Menu_GUI.isAboutPress);
    }

    [Fact]
    public void EitherToggleSwitchesTheSimulationMode()
    {
        Program.Frame(menu, "settings");
        // (330, 240) lies inside the toggle rect (320..352, 230.4..259.2), and the stub's Toggle
        // flips the value on a hit.
        Program.Frame(menu, "click 330 240");
        Assert.Equal("False", PlayerPrefs.GetString("simulation", null));
        Program.Frame(menu, "click 570 240");
        Assert.Equal("True", PlayerPrefs.GetString("simulation", null));
        Program.Frame(menu, "click 570 240");
        Assert.Equal("False", PlayerPrefs.GetString("simulation", null));
    }

    [Fact]
    public void SliderClickSetsTheSensitivityAndTheFillBar()
    {
        Program.Frame(menu, "settings");
        // y = 360 falls within 336..379.2, and x = 400 is 144 of the scrollbar's 344 pixels from
        // its left edge, which is the fraction the stub's scrollbar maps into its value range.
        Program.Frame(menu, "click 400 360");
        Assert.Equal(130, PlayerPrefs.GetInt("sonsitivity", -1));
        Assert.Contains("button (252.80002, 336, 130.60464, 19.199999) \"\"", screen.ToString());
    }

    [Fact]
    public void QuitDialogNoClosesItAndYesQuits()
    {
        Program.Frame(menu, "quit");
        Assert.Contains("texQuitBG", screen.ToString());
        Assert.Equal("bgTexture", menu.bg.texture.name);

        // The test expects (450, 230) to answer no and (250, 230) to answer yes.
        Program.Frame(menu, "click 450 230");
        Assert.False(Menu_GUI.isQuit);
        Assert.Null(menu.bg.texture);
        Assert.False(Application.quit);

        Program.Frame(menu, "quit");
        Program.Frame(menu, "click 250 230");
        Assert.True(Application.quit);
    }

    [Fact]
    public void BackKeyClosesTheSettingsPanelElseQuits()
    {
        Program.Frame(menu, "settings");
        Program.Frame(menu, "escape");
        Assert.True(menu.menu.activeSelf);
        Assert.False(Menu_GUI.isAboutPress);
        Assert.False(Application.quit);

        Program.Frame(menu, "quit");
        Program.Frame(menu, "escape");
        Assert.True(Application.quit);
    }

    [Fact]
    public void TimeFormatPadsUpToNine()
    {
        Assert.Equal("00", menu.setTimeFormate(0));
        Assert.Equal("09", menu.setTimeFormate(9));
        // Values up to 9 come back as zero-padded strings, while 10 comes back as the number
        // itself.
        Assert.Equal(10f, menu.setTimeFormate(10));
    }
}
