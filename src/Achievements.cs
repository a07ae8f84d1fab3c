/*
 * Keeps one Achievements instance alive across scene loads. Unlock sets a named PlayerPrefs flag
 * to 1 and then checks whether all six achievement keys are 1. When they are, it sends a "Zerou"
 * analytics event and stores "Zerou" so the event is sent only once.
 */
using UnityEngine;

public class Achievements : MonoBehaviour
{
    private static Achievements _inst;
    private bool TocaProCone;
    private bool Realismo;
    private bool TrabalhaCone;
    private bool AiNao;
    private bool Campeao;
    private bool GolBrasil;


    public static Achievements inst
    {
        get
        {
            // Finds an instance in the scene when this getter runs before any Awake has set one.
            if (_inst == null)
            {
                _inst = FindObjectOfType<Achievements>();
                DontDestroyOnLoad(_inst.gameObject);
            }
            return _inst;
        }
    }

    void Awake()
    {
        // The first instance to wake is kept; any later copy destroys its own GameObject.
        if (_inst == null)
        {
            _inst = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _inst)
            {
                Destroy(this.gameObject);
            }
        }
    }
    public void Unlock(string achiev)
    {

        // A missing key reads as 0, so the log shows 0 on a first unlock.
        int n = PlayerPrefs.GetInt(achiev);
        Debug.Log("Achievemnet Unlocked " + n);
        if (n == 0)
        {
            PlayerPrefs.SetInt(achiev, 1);
            PlayerPrefs.Save();
        }
        CheckIfZerou();
 
    }

    public void CheckIfZerou()
    {
        // The stored "Zerou" flag stops the event from being sent again.
        if(PlayerPrefs.GetInt("Zerou")== 1){
            return;
        }
        if(PlayerPrefs.GetInt("TocaProCone") == 1 && 
        PlayerPrefs.GetInt("Realismo") == 1 &&
	    PlayerPrefs.GetInt("TrabalhaCone") == 1 &&
	    PlayerPrefs.GetInt("AiNao") == 1 &&
	    PlayerPrefs.GetInt("Campeao") == 1 &&
	    PlayerPrefs.GetInt("GolBrasil") == 1 )
        {
        Analytics.gua.sendEventHit("Zerou","Zerou",null,-1);
        PlayerPrefs.SetInt("Zerou",1);
        PlayerPrefs.Save();
        }
    

    }
}
