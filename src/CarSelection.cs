/*
 * Runs a car selection screen that shows one of seven car models at a time, lets the player step
 * through them with wrap-around and locks each car after the first until the stored total distance
 * passes a fixed threshold. Awake reads the saved distance and a one-shot "CarUnlocked" value from
 * PlayerPrefs. Start uses that value to pick which car is shown first. SelectCar then swaps the
 * visible model, stat bars, name texts and lock overlay. Backbutton starts a coroutine that stores
 * the chosen car under "CarNo" and loads the "MainMenu" scene, so carSelect is the value other
 * scenes receive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

/// <summary>
/// Both Start and every case of SelectCar set all seven car objects, so after either runs only one
/// car is active, and the bars and texts describe the car shown in the cases of SelectCar.
/// </summary>
public class CarSelection : MonoBehaviour
{
    
    public GameObject firstCar;
    public GameObject secondCar;
    public GameObject thirdCar;
    public GameObject fourthCar;
    public GameObject fifthCar;
    public GameObject sixthCar;
    public GameObject seventhCar;

    public GameObject ImageLock;
    public GameObject remainingDistPnl;
    public GameObject Loading;

    /// <summary>
    /// Computed as a car's distance field minus totalDistance, e.g. secondCarDistance 10 and
    /// totalDistance 3.5 give 6.5, shown as "6.50 KM  REMAINING"; it goes negative once the car is
    /// past its distance, but the panel is hidden in that branch.
    /// </summary>
    public float remainingDis;
    public float secondCarDistance;
    public float thirdCarDistance;
    public float fourthCarDistance;
    public float fifthCarDistance;
    public float sixthCarDistance;
    public float seventhCarDistance;

    /// <summary>
    /// Set true whenever the lock overlay is shown and false when it is hidden.
    /// </summary>
    private bool LockImage;
    public GameObject selectButton;
    public float totalDistance;
    public UnityEngine.UI.Text distanceText;
    public UnityEngine.UI.Text remainingDisText;

    

    
    /// <summary>
    /// carSelected is the index being browsed (1 to 7), while carSelect changes only when the
    /// browsed car is unlocked; e.g. moving from car 1 to a locked car 3 leaves carSelect at 1, so
    /// going back saves car 1.
    /// </summary>
    private int Alreadybought;
    private int SavedCar;
    private int carSelected;
    public int carSelect;

    /// <summary>
    /// Loaded from "CarUnlocked" with a default of 0, which means no car to jump to; Start clears
    /// the stored key, so the jump happens on one visit only.
    /// </summary>
    public int newCArUnlocked;
    public GameManager unlockValue;

    public Image topSpeed;
    public Image grip;
    public Image braking;
    public Image weight;

    public Text bikeName;
    public Text favRoad;

    private void Awake()
    {
        // GetFloat returns 0 when the key has never been written, so a new player starts with
        // every car after the first locked.
        totalDistance = PlayerPrefs.GetFloat("DistanceCovered");
        newCArUnlocked = PlayerPrefs.GetInt("CarUnlocked",0);

        // GetComponent returns null when no GameManager sits on the same GameObject.
        unlockValue = GetComponent<GameManager>();
    }
    void Start()
    {
        // "f2" rounds to two decimals, e.g. 12.3456 becomes "Total Distance: 12.35Km".
        distanceText.text =  "Total Distance: " +totalDistance.ToString("f2") + "Km";
        // Writes the loaded value back unchanged, so the key exists with 0 if it was missing.
        PlayerPrefs.SetFloat("DistanceCovered", totalDistance);

        

        // Default view is the first car, unlocked, with no lock overlay or remaining-distance
        // panel.
        secondCar.SetActive(false);
        thirdCar.SetActive(false);
        fourthCar.SetActive(false);
        firstCar.SetActive(true);
        fifthCar.SetActive(false);
        sixthCar.SetActive(false);
        seventhCar.SetActive(false);
        
        ImageLock.SetActive(false);
        LockImage = false;

        remainingDistPnl.SetActive(false);

        // fillAmount runs from 0 to 1, so 0.5 fills half the top-speed bar.
        topSpeed.fillAmount = 0.5f;
        grip.fillAmount = 0.35f;
        braking.fillAmount = 0.55f;
        weight.fillAmount = 0.65f;

        bikeName.text = "Lambo460";
        favRoad.text = "Track , CityRoad";

        Alreadybought = 0;
   
        Debug.Log("carvlueeeeeeeee" + newCArUnlocked);

        // Jumps straight to the car given by newCArUnlocked without a distance check; only the
        // model changes here, so the bars and texts keep the first car's values until SelectCar
        // runs.
        if(newCArUnlocked !=0)
        {
            carSelected = newCArUnlocked;
            carSelect = newCArUnlocked;

            // Clearing the key here makes the jump one-shot; the next visit opens on the first
            // car.
            PlayerPrefs.SetInt("CarUnlocked",0);

            // A value outside 2 to 7 matches no branch, leaving the first car visible while
            // carSelected holds that value.
            if(newCArUnlocked == 2)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(true);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);
            }
            else if(newCArUnlocked == 3)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(false);
                thirdCar.SetActive(true);
                fourthCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);
            }
            else if(newCArUnlocked == 4)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(true);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);
            }
            else if(newCArUnlocked == 5)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                fifthCar.SetActive(true);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);
            }
            else if(newCArUnlocked == 6)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(true);
                seventhCar.SetActive(false);
            }
            else if(newCArUnlocked == 7)
            {
                firstCar.SetActive(false);
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(true);
            }
        }

        // With no pending unlock, browsing and the saved selection both start at car 1.
        if(newCArUnlocked ==0)
        {
           carSelected = 1;
           carSelect = 1;
        }
        

    }

    /// <summary>
    /// "Next" and "Previous" move the index with wrap-around (7 then Next gives 1, 1 then Previous
    /// gives 7); any other string leaves the index as is and just reapplies the current car's
    /// display.
    /// </summary>
    public void SelectCar(string name)
    {
        if(name == "Next")
        {
            if(carSelected < 7)
            {
                carSelected = carSelected + 1;
            }
            else
            {
                carSelected = 1;
            }
        }
        else if(name == "Previous")
        {
            if(carSelected > 1)
            {
                carSelected = carSelected - 1;
            }
            else
            {
                carSelected = 7;
            }
        }

       
        // Each case from 2 up first shows the remaining-distance panel, then compares
        // totalDistance with a fixed number and either unlocks (hides overlay and panel, enables
        // select, updates carSelect) or locks (shows overlay, disables select).
        switch (carSelected)
        {
            // Car 1 is never locked, so carSelect always returns to 1 when browsing lands here.
            case 1:
                LockImage = false;
                carSelect = 1;
                ImageLock.SetActive(false);
                selectButton.SetActive(true);
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                firstCar.SetActive(true);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);
                
                remainingDistPnl.SetActive(false);

                topSpeed.fillAmount = 0.5f;
                grip.fillAmount = 0.35f;
                braking.fillAmount = 0.55f;
                // The weight bar is set to 0.45 here while Start sets it to 0.65, so the first
                // car's bar can differ before and after browsing.
                weight.fillAmount = 0.45f;

                bikeName.text = "Lambo460";
                favRoad.text = "Track , CityRoad";



                break;

            case 2:

                remainingDistPnl.SetActive(true);
                selectButton.SetActive(false);
                // Computed before the unlock check so the text is filled even in the locked
                // branch.
                remainingDis = secondCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";

                // The comparison is strict, so exactly 5 km keeps car 2 locked while 5.01 unlocks
                // it; the threshold is this literal, not secondCarDistance.
                if (totalDistance > 5)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    remainingDistPnl.SetActive(false);
                    carSelect = 2;
                    selectButton.SetActive(true);
                    Alreadybought = 0;
                    
                    // Stores SavedCar under "CarSaved" each time an unlocked car from 2 to 7 is
                    // browsed; SavedCar is not assigned anywhere in this class.
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    // carSelect is left unchanged, so the previously unlocked car remains the one
                    // saved on exit.
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }

                secondCar.SetActive(true);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                firstCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);

               
                topSpeed.fillAmount = 0.3f;
                grip.fillAmount = 0.5f;
                braking.fillAmount = 0.35f;
                weight.fillAmount = 0.55f;

                bikeName.text = "Appaloosa452";
                favRoad.text = "Road , Offroad";



                break;

            case 3:
                // Same pattern as car 2 with a fixed threshold of 15 km, unlocking above it.
                remainingDis = thirdCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";
                selectButton.SetActive(false);
                remainingDistPnl.SetActive(true);

                if (totalDistance > 15)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    selectButton.SetActive(true);
                    carSelect = 3;
                    remainingDistPnl.SetActive(false);
                    Alreadybought = 0;
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }
                secondCar.SetActive(false);
                thirdCar.SetActive(true);
                fourthCar.SetActive(false);
                firstCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);

                topSpeed.fillAmount = 0.45f;
                grip.fillAmount = 0.55f;
                braking.fillAmount = 0.6f;
                weight.fillAmount = 0.65f;

                bikeName.text = "Ford450";
                favRoad.text = "Road , OffRoad";

                break;

            case 4:
                selectButton.SetActive(false);
                remainingDistPnl.SetActive(true);
                remainingDis = fourthCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";
                // Car 4 unlocks strictly above 25 km.
                if (totalDistance > 25)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    carSelect = 4;
                    selectButton.SetActive(true);
                    Alreadybought = 0;
                    remainingDistPnl.SetActive(false);
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(true);
                firstCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);

                topSpeed.fillAmount = 0.65f;
                grip.fillAmount = 0.45f;
                braking.fillAmount = 0.62f;
                weight.fillAmount = 0.53f;

                bikeName.text = "Bugi675";
                favRoad.text = "Road , Track";

                break;

            case 5:
                selectButton.SetActive(false);
                remainingDistPnl.SetActive(true);
                remainingDis = fifthCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";
                // Car 5 unlocks strictly above 35 km.
                if (totalDistance > 35)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    selectButton.SetActive(true);
                    carSelect = 5;
                    Alreadybought = 0;
                    remainingDistPnl.SetActive(false);
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                firstCar.SetActive(false);
                fifthCar.SetActive(true);
                sixthCar.SetActive(false);
                seventhCar.SetActive(false);

                topSpeed.fillAmount = 0.75f;
                grip.fillAmount = 0.5f;
                braking.fillAmount = 0.65f;
                weight.fillAmount = 0.35f;

                bikeName.text = "McLare670";
                favRoad.text = "Road , Track";

                break;

            case 6:
                // The select button starts enabled here, but both branches below set it again, so
                // the final state depends only on the distance check.
                selectButton.SetActive(true);
                remainingDistPnl.SetActive(true);
                remainingDis = sixthCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";
                // Car 6 unlocks strictly above 45 km.
                if (totalDistance > 45)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    selectButton.SetActive(true);
                    carSelect = 6;
                    Alreadybought = 0;
                    remainingDistPnl.SetActive(false);
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                firstCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(true);
                seventhCar.SetActive(false);

                topSpeed.fillAmount = 0.8f;
                grip.fillAmount = 0.57f;
                braking.fillAmount = 0.48f;
                weight.fillAmount = 0.45f;

                bikeName.text = "Sporta750";
                favRoad.text = "Road , Track";

                break;

            case 7:

                selectButton.SetActive(false);
                remainingDistPnl.SetActive(true);
                remainingDis = seventhCarDistance - totalDistance;
                remainingDisText.text = remainingDis.ToString("f2") + " KM  REMAINING";
                // Car 7 unlocks strictly above 60 km, the highest threshold in the list.
                if (totalDistance > 60)
                {
                    LockImage = false;
                    ImageLock.SetActive(false);
                    selectButton.SetActive(true);
                    carSelect = 7;
                    Alreadybought = 0;
                    remainingDistPnl.SetActive(false);
                    PlayerPrefs.SetInt("CarSaved", SavedCar);
                }
                else
                {
                    LockImage = true;
                    ImageLock.SetActive(true);
                    selectButton.SetActive(false);
                }
                secondCar.SetActive(false);
                thirdCar.SetActive(false);
                fourthCar.SetActive(false);
                firstCar.SetActive(false);
                fifthCar.SetActive(false);
                sixthCar.SetActive(false);
                seventhCar.SetActive(true);

                topSpeed.fillAmount = 0.6f;
                grip.fillAmount = 0.85f;
                braking.fillAmount = 0.75f;
                weight.fillAmount = 0.75f;

                bikeName.text = "Beast320";
                favRoad.text = "Offroad , Road";

                break;

        }
    }
    /// <summary>
    /// Waits 2 seconds of scaled time, so a time scale of 0 stalls it here; then shows the loading
    /// object, saves carSelect as "CarNo" and waits 2 real seconds, unaffected by time scale,
    /// before loading "MainMenu".
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        Loading.SetActive(true);
        // carSelect, not carSelected, is saved, so leaving while a locked car is displayed stores
        // the last unlocked car.
        PlayerPrefs.SetInt("CarNo", carSelect);
        yield return new WaitForSecondsRealtime(2);
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Each call starts a separate coroutine, so pressing it several times runs the wait, save and
    /// scene load once per press until the scene changes.
    /// </summary>
    public void Backbutton()
    {
        StartCoroutine(wait());
      
    }

}
