/*
 * Runs a destination goal. While the car drifts a slider fills each frame. When the Truck-tagged
 * object enters this trigger, it schedules level complete two seconds later if the bar is already
 * full, or game over if it is not. With damage on, car damage above 100 also schedules game over;
 * below that, damage drives a fill image.
 */
using UnityEngine;
using UnityEngine.UI;
public class DestinationScript : MonoBehaviour
{
    public Slider slider;
    public float maxval;
    /// <summary>
    /// Latches the damage game over so it is scheduled only once.
    /// </summary>
    public bool once;
    public bool once1;
    public Image damageImage;
    public bool damage;
    public static DestinationScript destinationScript;


    private void Start()
    {
        slider.value = 0;
        slider.maxValue = maxval;
        RCC_CarControllerV3.carDamage = 0f;
        destinationScript = this;
    }
    private void Update()
    {
        if(RCC_CarControllerV3.driftAngle != 0)
        {
            // Grows by 0.05 per frame, not per second. At 60 frames a second, a maxval of 100
            // takes 2000 frames, about 33 seconds of drifting.
            slider.value = slider.value + 0.05f;
            if (slider.value >= slider.maxValue && !once1)
            {
                // Stays true for the rest of the scene, so leaving the trigger and returning later
                // still counts as a finish.
                once1 = true;
            }
        }
        if (damage)
        {
            if (RCC_CarControllerV3.carDamage > 100 && !once)
            {
                Invoke("CallGameover", 2f);
                once = true;
            }
            else
            {
                // Damage is rounded to a whole number before scaling, so 42.6 becomes 43 and fills
                // 0.43.
                damageImage.fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Truck")
        {
            // A repeat entry while a call is pending schedules no second one.
            if (once1)
            {
                if (!IsInvoking("CallLevelComplete"))
                    Invoke("CallLevelComplete", 2f);
            }
            else if (!IsInvoking("CallGameover"))
            {
                Invoke("CallGameover", 2f);
            }
        }
    }

    void CallLevelComplete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }

    void CallGameover()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
