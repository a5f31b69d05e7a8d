/*
 * Builds the car selection screen without the engine. It records the scene name as active, puts a
 * GameManager and a CarSelection on one GameObject, and gives each object and UI field of
 * CarSelection a fresh object. It sets the unlock distances, and only then sends Awake and Start,
 * so those calls find every field already filled. The seven car objects stay in an array, from
 * which CarShown and ToString read back what CarSelection shows.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the part of the car selection scene and of the engine that loads it: creates the objects,
/// fills CarSelection's public fields, then sends Awake and Start.
/// </summary>
public class CarSelectionScene
{
    public const string Name = "CarSelection";

    public readonly CarSelection carSelection;
    /// <summary>
    /// Index i holds car i + 1, matching firstCar to seventhCar below and the + 1 in CarShown.
    /// </summary>
    private readonly GameObject[] cars = new GameObject[7];

    public CarSelectionScene()
    {
        SceneManager.LoadScene(Name);
        GameObject screen = new GameObject();
        screen.AddComponent<GameManager>();
        carSelection = screen.AddComponent<CarSelection>();

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = new GameObject();
        }
        carSelection.firstCar = cars[0];
        carSelection.secondCar = cars[1];
        carSelection.thirdCar = cars[2];
        carSelection.fourthCar = cars[3];
        carSelection.fifthCar = cars[4];
        carSelection.sixthCar = cars[5];
        carSelection.seventhCar = cars[6];

        carSelection.ImageLock = new GameObject();
        carSelection.remainingDistPnl = new GameObject();
        carSelection.Loading = new GameObject();
        // Loading starts hidden, and the tests expect it to show only once Back's wait is over.
        carSelection.Loading.SetActive(false);
        carSelection.selectButton = new GameObject();

        carSelection.distanceText = new GameObject().AddComponent<Text>();
        carSelection.remainingDisText = new GameObject().AddComponent<Text>();
        carSelection.bikeName = new GameObject().AddComponent<Text>();
        carSelection.favRoad = new GameObject().AddComponent<Text>();

        carSelection.topSpeed = new GameObject().AddComponent<Image>();
        carSelection.grip = new GameObject().AddComponent<Image>();
        carSelection.braking = new GameObject().AddComponent<Image>();
        carSelection.weight = new GameObject().AddComponent<Image>();

        // The distances at which SelectCar unlocks each car.
        carSelection.secondCarDistance = 5;
        carSelection.thirdCarDistance = 15;
        carSelection.fourthCarDistance = 25;
        carSelection.fifthCarDistance = 35;
        carSelection.sixthCarDistance = 45;
        carSelection.seventhCarDistance = 60;

        // GameManager has no Awake or Start, so SendMessage finds nothing to call on it and only
        // CarSelection's methods run.
        screen.SendMessage("Awake");
        screen.SendMessage("Start");
    }

    /// <summary>
    /// The number, from 1 to 7, of the first car model shown.
    /// </summary>
    public int CarShown => Array.FindIndex(cars, car => car.activeSelf) + 1;

    public override string ToString()
    {
        string shown(GameObject item) => item.activeSelf ? "shown" : "hidden";
        string[] lines =
        {
            "Car " + CarShown + ": " + carSelection.bikeName.text + " (" + carSelection.favRoad.text + ")",
            carSelection.distanceText.text,
            carSelection.remainingDistPnl.activeSelf ? carSelection.remainingDisText.text : null,
            "Top speed " + carSelection.topSpeed.fillAmount + ", grip " + carSelection.grip.fillAmount
                + ", braking " + carSelection.braking.fillAmount + ", weight " + carSelection.weight.fillAmount,
            "Lock " + shown(carSelection.ImageLock) + ", remaining panel " + shown(carSelection.remainingDistPnl)
                + ", select button " + shown(carSelection.selectButton) + ", Loading " + shown(carSelection.Loading),
        };
        // The remaining-distance line is null while its panel is hidden and is dropped here, so an
        // unlocked car prints one line fewer than a locked one.
        return string.Join(Environment.NewLine, lines.Where(line => line != null));
    }
}
