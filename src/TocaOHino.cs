/*
 * Plays the German or Brazilian anthem narration, then moves on when any key is pressed or the
 * fixed wait ends; the German anthem leads to the Brazilian one, which leads to Game.
 */
using UnityEngine;
using System.Collections;

public class TocaOHino : MonoBehaviour {

	private  bool skipped;
	private float tempopula;
	public bool Brasil=true;

	// Use this for initialization
	void Start () {
		SoundManager.StopSFX();
		StartCoroutine(TocaHino());
	}

	// Update is called once per frame
	void Update () {

		if(Input.anyKey){
			PulaIsso();
		}
	}

	public void PulaIsso(){
		skipped=true;
		if(!Brasil){
			SMGameEnvironment.Instance.SceneManager.LoadLevel("HinoBrasil");
		} else {
			Application.LoadLevel("Game");
		}
	}

	IEnumerator TocaHino(){
		yield return new WaitForSeconds(0.15f);
		if(Brasil){
			SoundManager.PlaySFX(SoundManager.LoadFromGroup("NarHinoBrasil"));
		}else{
			SoundManager.PlaySFX(SoundManager.LoadFromGroup("NarHinoAlemanha"));
		}
		yield return new WaitForSeconds(1);
		if(Brasil){
			tempopula= 62;
		}else{
			tempopula= 53;
		}
		// For Brasil the whole wait is 0.15 + 1 + 62 = 63.15 seconds.
		yield return new WaitForSeconds(tempopula);
		// Set by a key press, so the coroutine does not load the next scene a second time.
		if(!skipped){
			PulaIsso();
		}
	}
}
