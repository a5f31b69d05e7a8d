using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's PlayerPrefs and clock are shared by every test in the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CarSelectionTests
{
    private static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "carselection-tests-prefs.txt");

    [ModuleInitializer]
    internal static void KeepPrefsApart()
    {
        File.Delete(prefsFile);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
    }

    /// <summary>
    /// Both keys are written on every open, so values left by an earlier test do not carry over.
    /// </summary>
    private static CarSelectionScene Open(float distance, int carUnlocked = 0)
    {
        PlayerPrefs.SetFloat("DistanceCovered", distance);
        PlayerPrefs.SetInt("CarUnlocked", carUnlocked);
        return new CarSelectionScene();
    }

    [Fact]
    public void OpenShowsTheTotalDistanceAndCarOneAndWritesTheDistanceBack()
    {
        PlayerPrefs.SetFloat("DistanceCovered", 12.5f);
        PlayerPrefs.SetInt("CarUnlocked", 0);
        File.Delete(prefsFile);

        CarSelectionScene scene = new CarSelectionScene();

        Assert.Equal("Total Distance: 12.50Km", scene.carSelection.distanceText.text);
        Assert.Equal(1, scene.CarShown);
        Assert.Equal("Lambo460", scene.carSelection.bikeName.text);
        Assert.Contains("DistanceCovered=12.5", File.ReadAllLines(prefsFile));
    }

    [Fact]
    public void OpenShowsTheNewlyUnlockedCarAndClearsTheFlag()
    {
        CarSelectionScene scene = Open(0, carUnlocked: 4);

        Assert.Equal(4, scene.CarShown);
        Assert.Equal(4, scene.carSelection.carSelect);
        // The -1 default tells a missing key apart from the expected 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CarUnlocked", -1));
    }

    [Fact]
    public void NextShowsAnUnlockedCarThenALockedOneAndKeepsTheSelection()
    {
        CarSelectionScene scene = Open(10);
        CarSelection carSelection = scene.carSelection;

        carSelection.SelectCar("Next");
        Assert.Equal(2, scene.CarShown);
        Assert.Equal("Appaloosa452", carSelection.bikeName.text);
        Assert.Equal(0.3f, carSelection.topSpeed.fillAmount);
        Assert.True(carSelection.selectButton.activeSelf);
        Assert.False(carSelection.ImageLock.activeSelf);
        Assert.False(carSelection.remainingDistPnl.activeSelf);
        Assert.Equal(2, carSelection.carSelect);

        // Car 3 needs 15 and only 10 is covered, so it shows as locked with 15 - 10 = 5.00
        // remaining, and the selection stays on car 2.
        carSelection.SelectCar("Next");
        Assert.Equal(3, scene.CarShown);
        Assert.True(carSelection.ImageLock.activeSelf);
        Assert.True(carSelection.remainingDistPnl.activeSelf);
        Assert.Equal("5.00 KM  REMAINING", carSelection.remainingDisText.text);
        Assert.False(carSelection.selectButton.activeSelf);
        Assert.Equal(2, carSelection.carSelect);
    }

    [Fact]
    public void BrowsingWrapsFromOneToSevenAndBack()
    {
        CarSelectionScene scene = Open(0);

        scene.carSelection.SelectCar("Previous");
        Assert.Equal(7, scene.CarShown);
        Assert.Equal("Beast320", scene.carSelection.bikeName.text);

        scene.carSelection.SelectCar("Next");
        Assert.Equal(1, scene.CarShown);
        Assert.True(scene.carSelection.selectButton.activeSelf);
    }

    [Fact]
    public void ACarExactlyAtItsDistanceStaysLocked()
    {
        // Distance 5 equals car 2's unlock distance; the test expects the car to stay locked, with
        // 5 - 5 = 0.00 remaining and the selection left on car 1.
        CarSelectionScene scene = Open(5);

        scene.carSelection.SelectCar("Next");

        Assert.True(scene.carSelection.ImageLock.activeSelf);
        Assert.Equal("0.00 KM  REMAINING", scene.carSelection.remainingDisText.text);
        Assert.Equal(1, scene.carSelection.carSelect);
    }

    [Fact]
    public void AnyOtherStringKeepsTheCarAndRedrawsIt()
    {
        CarSelectionScene scene = Open(0);
        Assert.Equal(0.65f, scene.carSelection.weight.fillAmount);

        scene.carSelection.SelectCar("Select");

        Assert.Equal(1, scene.CarShown);
        Assert.Equal(1, scene.carSelection.carSelect);
        Assert.Equal(0.45f, scene.carSelection.weight.fillAmount);
    }

    [Fact]
    public void BackSavesTheLastUnlockedCarAfterTwoSecondsThenLoadsTheMainMenu()
    {
        CarSelectionScene scene = Open(10);
        // -1 marks CarNo as not yet written, so the first check shows that nothing is saved before
        // two seconds have passed.
        PlayerPrefs.SetInt("CarNo", -1);
        scene.carSelection.SelectCar("Next");
        // The second Next shows locked car 3, so the selection, and with it the car Back saves,
        // stays 2.
        scene.carSelection.SelectCar("Next");

        scene.carSelection.Backbutton();
        Time.Advance(1f);
        Assert.Equal(-1, PlayerPrefs.GetInt("CarNo"));
        Assert.False(scene.carSelection.Loading.activeSelf);

        Time.Advance(1f);
        Assert.Equal(2, PlayerPrefs.GetInt("CarNo"));
        Assert.True(scene.carSelection.Loading.activeSelf);
        Assert.NotEqual("MainMenu", SceneManager.GetActiveScene().name);

        // Two more seconds finish the loading wait. Advance returns false once no coroutine is
        // waiting, and by then MainMenu is the active scene.
        Assert.False(Time.Advance(2f));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
