using UnityEngine;

public class FirstInit : MonoBehaviour
{

    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install takes this branch.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
            //Here for first time play!
            PlayerPrefs.SetInt("FirstTime", 1);
            // The flag is saved before defaults are written, so an interrupted first run is not
            // repeated.
            PlayerPrefs.Save();

            myFirstInit();
        }
        else
        {
            //We've played before, load previous config
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality"), true);
        }

    }

    void myFirstInit()
    {
        //Aqui definimos as opcoes iniciais
        PlayerPrefs.SetFloat("Music", 1f);
        PlayerPrefs.SetFloat("SFX", 1f);
        PlayerPrefs.SetInt("Quality", 3);

        PlayerPrefs.Save();

        //-> Quality
        QualitySettings.SetQualityLevel(3, true);
    }
}
