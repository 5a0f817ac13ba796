/*
 * Drives the settings screen: Start copies the stored master, music and sfx volumes into the
 * sliders, each slider handler writes its value back to GlobalVars, whose Update applies master
 * and music levels to the music sources, and the back button returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    private GlobalVars varManager;
    public Slider masterVolumeSlider;
    public Slider musicVolumeSlider;
    public Slider sfxVolumeSlider;

    // Start is called before the first frame update
    void Start()
    {
        varManager = GameObject.FindGameObjectWithTag("Global").GetComponent<GlobalVars>();
        masterVolumeSlider.value = varManager.masterVolume;
        musicVolumeSlider.value = varManager.musicVolume;
        sfxVolumeSlider.value = varManager.sfxVolume;
    }

    public void BackButtonPressed()
    {
        SceneManager.LoadScene("Menu");
    }

    public void MasterVolumeSliderChanged(float value)
    {
        varManager.masterVolume = value;
    }
    public void MusicVolumeSliderChanged(float value)
    {
        varManager.musicVolume = value;
    }
    public void SFXVolumeSliderChanged(float value)
    {
        varManager.sfxVolume = value;
    }
}
