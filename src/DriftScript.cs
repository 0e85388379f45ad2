/*
 * Fills a slider while the car drifts and schedules level complete one second after it is full.
 * With damage on, car damage above 100 schedules game over after two seconds; otherwise the damage
 * sets a fill image.
 */
using UnityEngine;
using UnityEngine.UI;
public class DriftScript : MonoBehaviour
{
    public Slider slider;
    public float maxval;
    public bool once;
    public Image damageImage;
    public bool damage;
    public static DriftScript driftScript;
    // Start is called before the first frame update
    void Start()
    {
        slider.value = 0;
        slider.maxValue = maxval;
        RCC_CarControllerV3.carDamage = 0f;
        driftScript = this;
    }

    // Update is called once per frame
    void Update()
    {
        if(RCC_CarControllerV3.driftAngle != 0)
        {
            // Frame-based step: a maxval of 50 fills after 1000 drifting frames.
            slider.value = slider.value + 0.05f;
            if (slider.value >= slider.maxValue && !once)
            {
                // This one flag guards both outcomes, so whichever is scheduled first stops the
                // other from being scheduled.
                once = true;
                Invoke("CallLevelComplete", 1f);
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
                // For example, damage 57.4 rounds to 57 and fills 0.57.
                damageImage.fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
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
