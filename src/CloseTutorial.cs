/*
 * Hides this object at once unless the FirstTimeGame PlayerPrefs flag is 0. On that first run it
 * sets the flag and hides after ten seconds.
 */
using UnityEngine;
using System.Collections;

public class CloseTutorial : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	    if (PlayerPrefs.GetInt("FirstTimeGame") == 0)
        {
            PlayerPrefs.SetInt("FirstTimeGame", 1);
            PlayerPrefs.Save();
            StartCoroutine("EsperaEFecha");
        }
        else
        {
            Fecha();
        }
	}
	
    public void Fecha()
    {
        // Cancels the pending ten-second close when Fecha is called early.
        StopCoroutine("EsperaEFecha");
        gameObject.SetActive(false);
    }

    IEnumerator EsperaEFecha()
    {
        yield return new WaitForSeconds(10);
        Fecha();
    }
}
