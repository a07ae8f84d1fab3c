using UnityEngine;

/// <summary>
/// Sends the label text and the camera's goal count to the scene's leaderboard, then swaps the send
/// object for the sent one.
/// </summary>
public class nguidreamloSEND : MonoBehaviour {

	private dreamloLeaderBoard dl;
	private UILabel yourname;
	private CameraFollow cf;
	public GameObject Enviar;
	public GameObject Enviado;

	void Start () {
		cf = Camera.main.GetComponent<CameraFollow>();
		yourname = GetComponent<UILabel>();
		dl = dreamloLeaderBoard.GetSceneDreamloLeaderboard();
	}	


	public void SendScore(){
		int golDaAlemanhaTrue = (int) cf.GolsDaAlemanhaTrue;
		// Counts of 1000 or more are not sent, but the objects still swap.
		if(golDaAlemanhaTrue < 1000){
			dl.AddScore(yourname.text, golDaAlemanhaTrue);
		}
		
		Enviado.SetActive(true);
		Enviar.SetActive(false);
	}
}
