/*
 * On a collision with an object tagged "Pickup", this unlocks the "TocaProCone" achievement once,
 * but only if the camera's CameraFollow reports through BolaPG that a Brazilian touched the ball
 * last. Start reads the saved PlayerPrefs flag and turns the component off if the achievement was
 * already earned.
 */
using UnityEngine;

public class ConeConquista : MonoBehaviour {

    private bool JaConsegui;
    private HUDText ct;
    private CameraFollow cf;

    void Start() {
        cf = Camera.main.GetComponent<CameraFollow>();
        var gotxt = GameObject.FindWithTag("HUDTEXT");
        // If no object is tagged HUDTEXT, ct stays null, and the later Add call checks for that.
        if (gotxt) ct = gotxt.GetComponent<HUDText>();

        //If already received, disable
        if (PlayerPrefs.GetInt("TocaProCone") == 0) JaConsegui = false;
        else {
            JaConsegui = true;
            this.enabled = false;
        }
    }

    void OnCollisionEnter(Collision collision) {
        // Unity still sends collision messages to disabled behaviours, so this flag is what stops
        // repeat unlocks.
        if (JaConsegui) return;

        //Se bateu com a bola E a última bola foi tocada por um brasileiro
        if (collision.gameObject.tag == "Pickup") {
            if (cf.BolaPG.UltimoTocadoBrasileiro) {

                if (ct) ct.Add("Conquista!! TOCA PRO CONE!", Color.white, 1f);
                Achievements.inst.Unlock("TocaProCone");

                JaConsegui = true;
                this.enabled = false;
            }
        }
    }

}
