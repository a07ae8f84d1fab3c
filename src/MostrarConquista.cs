/*
 * Shows tem if the PlayerPrefs integer under the Conquista key is nonzero, otherwise naotem; a key
 * never saved reads as 0.
 */
using UnityEngine;

public class MostrarConquista : MonoBehaviour {
	public string Conquista;

	public GameObject tem;
	public GameObject naotem;
	// Use this for initialization
	void Start () {
		int tenho=PlayerPrefs.GetInt(Conquista);
		if(tenho==0){
			naotem.SetActive(true);
			tem.SetActive(false);
		}
		else{
			tem.SetActive(true);
			naotem.SetActive(false);
		}
	}
}
