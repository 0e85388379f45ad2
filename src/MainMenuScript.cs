/*
 * Runs the main menu. Start restores the saved volume, control scheme, gearbox and graphics
 * quality into the settings controls, applies the quality level, and may open the level list
 * directly. The buttons swap which panel is visible. Each toggle handler saves its choice to
 * PlayerPrefs. StartLevelNo stores the chosen level, and LevelManager reads that level together
 * with the control scheme in the gameplay scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{
    public GameObject SettingPanel;
    public GameObject LevelPanel;
    public GameObject MainMenuPanel;
    public GameObject loadingPanel;
    /// <summary>
    /// Static, so it keeps its value across scene loads in the same session. When it is true, Start
    /// opens the level list instead of the main panel.
    /// </summary>
    public static bool LevelPanelOn;
    #region SettingVariables
    public Slider Music;
    public AudioSource MusicMain;
    public Toggle Steering_Toggle, Tilt_Toggle, Arrow_Toggle;
    public Toggle Automatic_Toggle, manual_Toggle;
    public Toggle Fasest_Toogle, Fast_Toogle, Good_Toogle, Beautiful_Toogle, Fantastic_Toogle;
    #endregion
    private void Start()
    {
        Music.maxValue = 1;
        // Falls back to 0.5 when no volume has been saved.
        Music.value = PlayerPrefs.GetFloat("Volume", 0.5f);
        // Saves the Arrows default, so the key is set before any later scene reads it. The gearbox
        // check below writes nothing, so an unset gearbox only shows Automatic selected.
        if (PlayerPrefs.GetString("Controls") == string.Empty)
        {
            PlayerPrefs.SetString("Controls", "Arrows");
        }
        if (PlayerPrefs.GetString("Gearbox") == string.Empty)
        {
            Automatic_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Gearbox") == "Automatic")
        {
            Automatic_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Gearbox") == "Manual")
        {
            manual_Toggle.isOn = true;
        }

        if (PlayerPrefs.GetString("Controls") == "Arrows")
        {
            Arrow_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Controls") == "Steering")
        {
            Steering_Toggle.isOn = true;
        }
        else if (PlayerPrefs.GetString("Controls") == "Tilt")
        {
            Tilt_Toggle.isOn = true;
        }

        // Quality names map to indices 0, 1, 3, 4 and 5; an unset or unknown name falls through to
        // Good at index 3. The true argument asks Unity to apply expensive changes immediately.
        if (PlayerPrefs.GetString("Quality") == "Fastest")
        {
            Fasest_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(0, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fast")
        {
            Fast_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(1, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Beautiful")
        {
            Beautiful_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(4, true);
        }
        else if (PlayerPrefs.GetString("Quality") == "Fantastic")
        {
            Fantastic_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(5, true);
        }
        else
        {
            Good_Toogle.isOn = true;
            QualitySettings.SetQualityLevel(3, true);
        }


        if (LevelPanelOn)
        {
            LevelPanel.SetActive(true);
            MainMenuPanel.SetActive(false);
        }
    }

    public void Back()
    {
        LevelPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);
    }

    private void Update()
    {
        // Copied every frame, so moving the slider changes the music at once. The volume is only
        // saved in CloseSettingPanel.
        MusicMain.volume = Music.value;
    }
    public void Play()
    {
        LevelPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }

    public void Settings()
    {
        SettingPanel.gameObject.SetActive(true);
        MainMenuPanel.gameObject.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void CloseSettingPanel()
    {
        SettingPanel.gameObject.SetActive(false);
        MainMenuPanel.gameObject.SetActive(true);
        PlayerPrefs.SetFloat("Volume", MusicMain.volume);
    }

    /// <summary>
    /// Only a true value writes the preference, so a call with false, as when this toggle is
    /// switched off, leaves the saved choice unchanged.
    /// </summary>
    public void TiltA(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Tilt");
        }
    }

    public void Steering(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Steering");
        }
    }

    public void Arrows(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Controls", "Arrows");
        }
    }

    public void AutomaticGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Automatic");
        }
    }
    public void ManualGear(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Gearbox", "Manual");
        }
    }

    /// <summary>
    /// Uses the same name-to-index mapping as Start, so the level chosen here is the one restored
    /// on the next Start.
    /// </summary>
    public void fastet(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fastest");
            QualitySettings.SetQualityLevel(0, true);
        }
    }
    public void Fast(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fast");
            QualitySettings.SetQualityLevel(1, true);
        }
    }
    public void Good(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Good");
            QualitySettings.SetQualityLevel(3, true);
        }
    }
    public void Beautiful(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Beautiful");
            QualitySettings.SetQualityLevel(4, true);
        }
    }
    public void Fantastic(bool value)
    {
        if (value)
        {
            PlayerPrefs.SetString("Quality", "Fantastic");
            QualitySettings.SetQualityLevel(5, true);
        }
    }

    /// <summary>
    /// Saves n as "Level", which LevelManager maps to array index n-1; values outside 1 to 12 set
    /// up no level there. Here the panels only switch to the loading panel.
    /// </summary>
    public void StartLevelNo(int n)
    {
        PlayerPrefs.SetInt("Level", n);
        LevelPanel.SetActive(false);
        loadingPanel.SetActive(true);
    }
}
