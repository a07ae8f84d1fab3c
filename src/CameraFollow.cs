using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

	public GameObject Player;
	public PulaProGol BolaPG;
	public GameObject BarreiraEsperaChuteBrasil;

	[HideInInspector]
	public bool TaNoGol;
	[HideInInspector]
	public bool GolBrasil;
	[HideInInspector]
	public float GolsDaAlemanhaTrue;
	[HideInInspector]
	public int GolsDoBrasil;

	private Vector3 InicioBola;

	void Start () {
		// The kick-off spot, where the ball goes back after each goal.
		InicioBola = BolaPG.transform.position;
		// The match is on: the narrator's random lines play until the menu is back.
		narracao.inst.jogando = true;
	}

	public void GolDaAlemanha () {
		GolsDaAlemanhaTrue++;
		Comemora(false);
		FindObjectOfType<SceneFadeInOut>().GolDaAlemanha();
		narracao.inst.TocaImportante("NarGolAlemanha");
	}

	public void GolDoBrasil () {
		GolsDoBrasil++;
		Comemora(true);
		narracao.inst.TocaImportante("NarGolBrasil");
	}

	void Comemora (bool brasil) {
		TaNoGol = true;
		GolBrasil = brasil;
		StartCoroutine(RecomecaJogo());
	}

	// Waits as long as the fade's RestartBola, then play waits for Brazil's touch again.
	IEnumerator RecomecaJogo () {
		yield return new WaitForSeconds(1);
		BolaPG.rigidbody.velocity = Vector3.zero;
		BolaPG.transform.position = InicioBola;
		BolaPG.BrasilTocou = false;
		BarreiraEsperaChuteBrasil.SetActive(true);
		TaNoGol = false;
	}
}
