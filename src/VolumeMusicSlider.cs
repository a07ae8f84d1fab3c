/*
 * Links an NGUI slider to the music or sound-effects volume, chosen by isMusic, and keeps
 * PlayerPrefs and SoundManager in step.
 */
using UnityEngine;

public class VolumeMusicSlider : MonoBehaviour
{
    private UISlider uisl;
    float SFX;
    float Music;
    public bool isMusic;

     void Start()
    {
        uisl = GetComponent<UISlider>();

        if(isMusic)
        {
            // A missing key reads as 0, so the slider starts at zero.
            uisl.value = PlayerPrefs.GetFloat("Music");
        }
        else
        {
            uisl.value = PlayerPrefs.GetFloat("SFX");
        }
    }

    public void UpdatePPrefs()
    {
        // Does nothing if Start has not yet cached the slider.
        if(uisl)
        {
            if(isMusic)
            {
                PlayerPrefs.SetFloat("Music", uisl.value);
                SoundManager.SetVolumeMusic(uisl.value);
            }
            else
            {
                PlayerPrefs.SetFloat("SFX", uisl.value);
                SoundManager.SetVolumeSFX(uisl.value);
            }
            PlayerPrefs.Save(); 
        }

       
    }
}
