using UnityEngine;

public class ShootBall : MonoBehaviour {

	// Where a German passes the ball to the player.
	public GameObject grabBox;

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Pickup") {
			PulaProGol bola = other.GetComponent<PulaProGol>();
			bola.UltimoTocadoBrasileiro = true;
			bola.UltimoBrasileiroTocado = gameObject;
			// The first touch since the kick-off sets the Germans going.
			if (!bola.BrasilTocou) {
				bola.BrasilTocouAgora();
			}
		}
	}
}
