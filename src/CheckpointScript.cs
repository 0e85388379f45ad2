using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One checkpoint in a chain. Passing it while drifting lowers the shared counter, and 2 seconds
/// later this checkpoint is hidden and the next one shown.
/// </summary>
public class CheckpointScript : MonoBehaviour
{
    [SerializeField] private bool once;
    #region Variables

    private int chkCount;
    public Text checkboxCount;
    public GameObject nextCheckpoint;
    #endregion


    #region CheckBox_Mechanism

    private void Start()
    {
        // The starting count comes from the label text, which DriftScriptForCheckpoint fills in
        // Awake; a non-numeric label throws here.
        chkCount = int.Parse(checkboxCount.text);
        print(checkboxCount.text);
    }
    private void OnTriggerEnter(Collider col)
    {
        // Each checkpoint keeps its own chkCount, read from the label when it starts, so the label
        // passes the count on from one checkpoint to the next.
        // once lets each checkpoint count a single time.
        if (col.gameObject.tag == "Truck" && RCC_CarControllerV3.driftAngle != 0 && !once)
        {
            once = true;
            chkCount--;
            checkboxCount.text = chkCount.ToString();
            if (chkCount == 0)
            {


                // Reached on the checkpoint where the shared label hits 0.
                Invoke("CallLevelComplete", 2f);
            }

            Invoke("OffCheckpoint", 2f);
        }
        else
        {
        }
    }

    void OffCheckpoint()
    {
        this.gameObject.SetActive(false);
        nextCheckpoint.SetActive(true);
    }

    void CallLevelComplete()
    {
        GameManagerScript.Instance.LevelCompleteFunc();
    }
    #endregion
}
