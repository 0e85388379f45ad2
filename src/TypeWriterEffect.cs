/*
 * Reveals a string one character at a time into a UI Text, waiting delay seconds per step. The
 * static Instance set in Awake lets other code call ShowText. A new call stops any reveal already
 * running, and an attached AudioSource is enabled while typing and disabled afterwards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypeWriterEffect : MonoBehaviour
{
	public string fullText;

    public Text Text;

    string currentText = string.Empty;
    
    IEnumerator coroutine;

    public float delay = 0.1f;

    public static TypeWriterEffect Instance;




    void Awake()
    {
        Instance = this;
    }




    public void ShowText(string text, Text TextObj)
    {
        

        Text = TextObj;
        coroutine = ShowTextFunc ();
        StopAllCoroutines ();
        fullText = string.Empty;
        currentText = string.Empty;
    fullText = text;


    if (GetComponent<AudioSource>()) 
    {
        GetComponent<AudioSource>().enabled = true;
    }
        StartCoroutine(coroutine);
    }

    IEnumerator ShowTextFunc()
    {
        int i;
        // Runs Length + 1 steps so that the last substring is the whole text; for example, "Hi"
        // shows "", then "H", then "Hi".
        for (i = 0; i < fullText.Length + 1; i++)
        {
            currentText = fullText.Substring(0, i);
            Text.text = currentText;
            yield return new WaitForSeconds(delay);
		}
			

        if (i >= fullText.Length && GetComponent<AudioSource>()) 
        {
            GetComponent<AudioSource>().enabled = false;
        }

    }
}
