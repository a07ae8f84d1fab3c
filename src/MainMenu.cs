/*
 * Button handlers that switch scenes through the shared scene manager.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public void StartJogo () {
		SMGameEnvironment.Instance.SceneManager.LoadLevel("HinoAlemanha");

	}
	public void VoltaMenu() {
		SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
		// Returning to the menu also clears the narration singleton's playing flag.
		narracao.inst.jogando = false;
	}
	public void VaiOpcoes(){
		SMGameEnvironment.Instance.SceneManager.LoadScreen("Opcoes");
	}
	public void VaiCreditos(){
		SMGameEnvironment.Instance.SceneManager.LoadScreen("Creditos");
	}
}
