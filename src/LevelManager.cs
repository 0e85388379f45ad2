/*
 * Prepares the gameplay scene from values saved by the menu. Awake activates the chosen vehicle.
 * For the stored level number it then enables that level's root, aims the camera at the vehicle,
 * moves the car to the matching start transform and loads the time limit into the Timer, and
 * finally applies the saved control scheme to RCC_Settings. Start runs after Awake, types the
 * level's goal into a notification text and schedules offText to hide the panel. The Levels, Pos
 * and timer arrays must stay in the same order, because one index reads all three.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Level roots indexed by level number minus one, so level n activates Levels[n-1].
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Start transforms paired with Levels by the same index; both position and rotation are copied
    /// onto the player car.
    /// </summary>
    public Transform[] Pos;
    /// <summary>
    /// Selectable vehicles; the stored "Car" choice, counted from 1, picks the index.
    /// </summary>
    public GameObject[] Vehicles;
    public GameObject Cameramain;
    /// <summary>
    /// Per-level time limit in the same index order, with x holding minutes and y seconds. For
    /// example, (2, 30) gives the Timer 2 minutes 30 seconds.
    /// </summary>
    public Vector2[] timer;
    /// <summary>
    /// Enabled only on levels 3, 5, 7, 10 and 12. It is never disabled here, so on other levels it
    /// stays as it was set in the scene.
    /// </summary>
    public GameObject Rain;
    /// <summary>
    /// Panel that offText hides once the intro message has had time to show.
    /// </summary>
    public GameObject notifyImage;
    private TypeWriterEffect tEffect;
    /// <summary>
    /// Object whose Text component receives the typed intro message.
    /// </summary>
    public GameObject nText;
    private void Awake()
    {
        // "Car" defaults to 1 when unset, so the first vehicle is index 0; a stored 3 activates
        // Vehicles[2].
        int vehicle = PlayerPrefs.GetInt("Car",1)-1;
        
        // Runs before any level branch. A stored "Car" of 0 gives index -1, which throws here and
        // stops the rest of Awake.
        Vehicles[vehicle].SetActive(true);
        
        // Cached in Awake because Start uses it. The call finds the first active TypeWriterEffect
        // in the scene.
        tEffect = FindObjectOfType<TypeWriterEffect>();
        // Levels 1 through 12 each repeat the same steps with index level minus one. Any other
        // value, including the 0 that GetInt returns when "Level" was never saved, leaves levels,
        // camera, car position and Timer as set in the scene.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // Points the camera at the same vehicle that was just activated, so it follows the
            // chosen car.
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[0].gameObject.SetActive(true);
            
            // Moves whichever car RCC_CarControllerV3.Instance refers to, not Vehicles[vehicle]
            // directly.
            RCC_CarControllerV3.Instance.transform.position = Pos[0].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[0].transform.rotation;
            // Each FindObjectOfType call searches the scene again and returns the first active
            // Timer.
            FindObjectOfType<Timer>().minutes = timer[0].x;
            FindObjectOfType<Timer>().seconds = timer[0].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 2)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[1].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[1].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[1].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[1].x;
            FindObjectOfType<Timer>().seconds = timer[1].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 3)
        {
            Rain.SetActive(true);
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[2].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[2].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[2].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[2].x;
            FindObjectOfType<Timer>().seconds = timer[2].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 4)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[3].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[3].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[3].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[3].x;
            FindObjectOfType<Timer>().seconds = timer[3].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 5)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Rain.SetActive(true);
            Levels[4].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[4].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[4].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[4].x;
            FindObjectOfType<Timer>().seconds = timer[4].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 6)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[5].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[5].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[5].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[5].x;
            FindObjectOfType<Timer>().seconds = timer[5].y;
        }
        else if(PlayerPrefs.GetInt("Level") == 7)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Rain.SetActive(true);
            Levels[6].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[6].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[6].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[6].x;
            FindObjectOfType<Timer>().seconds = timer[6].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[7].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[7].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[7].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[7].x;
            FindObjectOfType<Timer>().seconds = timer[7].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[8].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[8].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[8].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[8].x;
            FindObjectOfType<Timer>().seconds = timer[8].y;
        }
        else if(PlayerPrefs.GetInt("Level") ==10)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Rain.SetActive(true);
            Levels[9].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[9].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[9].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[9].x;
            FindObjectOfType<Timer>().seconds = timer[9].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Levels[10].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[10].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[10].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[10].x;
            FindObjectOfType<Timer>().seconds = timer[10].y;
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            Cameramain.GetComponent<RCC_Camera>().playerCar = Vehicles[vehicle].transform;
            Rain.SetActive(true);
            Levels[11].gameObject.SetActive(true);
            RCC_CarControllerV3.Instance.transform.position = Pos[11].transform.position;
            RCC_CarControllerV3.Instance.transform.rotation = Pos[11].transform.rotation;
            FindObjectOfType<Timer>().minutes = timer[11].x;
            FindObjectOfType<Timer>().seconds = timer[11].y;
        }
        
        // Mobile input is set for every level, whatever the level value. The "Controls" preference
        // saved by the main menu then picks the steering input.
        RCC_Settings.instance.controllerType = RCC_Settings.ControllerType.Mobile;
        // An unset or unrecognised value matches no branch, so both steering flags keep whatever
        // RCC_Settings already held.
        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if(PlayerPrefs.GetString("Controls") == "Steering")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = true;
            RCC_Settings.instance.useAccelerometerForSteering = false;
        }
        else if(PlayerPrefs.GetString("Controls") == "Tilt")
        {
            RCC_Settings.instance.useSteeringWheelForSteering = false;
            RCC_Settings.instance.useAccelerometerForSteering = true;
        }
    }

    /// <summary>
    /// Shows the goal for the stored level. Levels 1 to 3 ask for the drift bar, 4 and 5 add
    /// obstacles, 6 to 8 ask for 5, 7 and 10 checkpoints, and 9 to 12 ask to reach the destination.
    /// Levels outside 1 to 12 show nothing and leave the panel up.
    /// </summary>
    private void Start()
    {
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            tEffect.ShowText("Complete drift bar within time to finish the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            // Invoke delay in seconds. Levels 4 and 6 keep the panel for 10 seconds, every other
            // level for 8.
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            tEffect.ShowText("Complete drift bar within time to finish the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            tEffect.ShowText("Complete drift bar within time to finish the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            tEffect.ShowText("Complete drift bar within time and avoid obstacles to finish the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 10);
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            tEffect.ShowText("Complete drift bar within time and avoid obstacles to finish the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            // This checkpoint count is fixed text. The count the player actually clears comes from
            // chkpointval in DriftScriptForCheckpoint, and nothing in code links the two.
            tEffect.ShowText("Clear 5 checkpoints with drifts within time to complete the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 10);
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            tEffect.ShowText("Clear 7 checkpoints with drifts within time to complete the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            tEffect.ShowText("Clear 10 checkpoints with drifts within time to complete the level.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            tEffect.ShowText("Reach the destination and complete drift bar within time.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            tEffect.ShowText("Reach the destination and complete drift bar within time.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            tEffect.ShowText("Reach the destination and complete drift bar within time.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            tEffect.ShowText("Reach the destination and complete drift bar within time.  ", nText.GetComponent<UnityEngine.UI.Text>());
            Invoke("offText", 8);
        }
    }

    /// <summary>
    /// Public and called by name through Invoke. It only hides notifyImage and leaves the typed
    /// text in nText as it is.
    /// </summary>
    public void offText()
    {
        notifyImage.SetActive(false);
    }
}
