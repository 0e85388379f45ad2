/*
 * Sets up a checkpoint level by hiding the drift slider, showing the checkpoint box and writing
 * chkpointval into the count label. It then watches car damage and schedules game over two seconds
 * after damage passes 100.
 */
using UnityEngine;
using UnityEngine.UI;
public class DriftScriptForCheckpoint : MonoBehaviour
{
    public GameObject slider;
    public bool once;
    public Image damageImage;
    public bool damage;
    public GameObject checkpointBox;
    public Text checkpointCount;
    public int chkpointval;
    public static DriftScriptForCheckpoint driftScriptForCheckpoint;
    private void Awake()
    {
        slider.SetActive(false);
        checkpointBox.SetActive(true);
        // Written in Awake so the label already holds the count when CheckpointScript parses it in
        // Start.
        checkpointCount.text = chkpointval.ToString();
    }
    // Start is called before the first frame update
    void Start()
    {
        RCC_CarControllerV3.carDamage = 0f;
        driftScriptForCheckpoint = this;
    }

    // Update is called once per frame
    void Update()
    {
       
        if (damage)
        {
            if (RCC_CarControllerV3.carDamage > 100 && !once)
            {
                Invoke("CallGameover", 2f);
                once = true;
            }
            else
            {
                // Still runs after game over is scheduled, because the condition above also fails
                // once the flag is set.
                damageImage.fillAmount = Mathf.RoundToInt(RCC_CarControllerV3.carDamage) / 100f;
            }
        }
    }

    void CallGameover()
    {
        GameManagerScript.Instance.GameOverFunc();
    }
}
