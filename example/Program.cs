using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Opens the car selection screen, then takes one button press a line from standard input: "Back"
// presses the back button, any other line is what a button hands to SelectCar ("Next",
// "Previous"). The screen is printed after it opens and after each press.
CarSelectionScene scene = new CarSelectionScene();
Console.WriteLine(scene);

string press;
while ((press = Console.ReadLine()) != null)
{
    if (press == "Back")
    {
        scene.carSelection.Backbutton();
    }
    else
    {
        scene.carSelection.SelectCar(press);
    }
    while (Time.Advance(1f))
    {
    }
    Console.WriteLine();
    Console.WriteLine("> " + press);
    Console.WriteLine(scene);

    string loaded = SceneManager.GetActiveScene().name;
    if (loaded != CarSelectionScene.Name)
    {
        Console.WriteLine("Scene loaded: " + loaded);
        break;
    }
}
