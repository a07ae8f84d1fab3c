/*
 * This is a goal trigger, and Brasil picks which side's goal it is. When a "Pickup" enters, it
 * tells CameraFollow to count the goal and then checks the goal achievements. A "Cone" entering
 * unlocks TrabalhaCone. Each achievement has its own flag, loaded from PlayerPrefs in Start and
 * set after unlocking, so it fires only once. Setting RealGame to false blocks every achievement
 * but still counts goals.
 */
using UnityEngine;

public class Gol : MonoBehaviour {

    CameraFollow cf;
    public bool  Brasil;

    //AUX variables that avoid spamming calls to achievements
    public bool RealGame = true;
    /// <summary>
    /// This flag guards TrabalhaCone, the achievement for the cone entering this trigger.
    /// </summary>
    private bool JaConsegui;
    private bool JaConseguiBrasil;
    private bool JaConseguiAINAO;
    private bool JaConseguiRealismo;

    private HUDText ct;

    void Start()
    {
        cf = Camera.main.GetComponent<CameraFollow>();
        var gotxt = GameObject.FindWithTag("HUDTEXT");
        if (gotxt) ct = gotxt.GetComponent<HUDText>();

        //If already received, mark as done
        if (PlayerPrefs.GetInt("TrabalhaCone") == 0) JaConsegui = false;
        else {
            JaConsegui = true;
        }

        if (PlayerPrefs.GetInt("Realismo") == 0) JaConseguiRealismo = false;
        else {
            JaConseguiRealismo = true;
        }

        if (PlayerPrefs.GetInt("AiNao") == 0) JaConseguiAINAO = false;
        else {
            JaConseguiAINAO = true;
        }

        if (PlayerPrefs.GetInt("GolBrasil") == 0) JaConseguiBrasil = false;
        else {
            JaConseguiBrasil = true;
        }
    }

    void UnlockRealismo() {
        if (JaConseguiRealismo || !RealGame) return;

        //Checa se contabiliza 7x1
        if ((int)cf.GolsDaAlemanhaTrue == 7 && cf.GolsDoBrasil == 1) {

            // This needs the score to be exactly 7 to 1 right after a goal is counted, so it fires
            // on the goal that reaches that score.
            if (ct) ct.Add("Conquista!! REALISMO!", Color.white, 1f);
            Achievements.inst.Unlock("Realismo");
            JaConseguiRealismo = true;
        }
    }

    void UnlockAiNao() {
        if (JaConseguiAINAO || !RealGame) return;

        Debug.Log("Gol Contra Test " + cf.BolaPG.UltimoTocadoBrasileiro);

        //Se o ultimo que tocou na bola nao brasileiro = gol contra = "pesado" Ai nao
        if (!cf.BolaPG.UltimoTocadoBrasileiro) return;

        // This point is reached only when BolaPG reports a Brazilian last touch. Otherwise the
        // method returns before setting the flag, so the check runs again on later goals.
        if (ct) ct.Add("Conquista!! AI NAO!!", Color.white, 1f);
        Achievements.inst.Unlock("AiNao");
        JaConseguiAINAO = true;
    }

    void UnlockGolBrasil() {
        if (JaConseguiBrasil || !RealGame) return;

        if (ct) ct.Add("Conquista!! GOL! ... Do Brasil?", Color.white, 1f);
        Achievements.inst.Unlock("GolBrasil");
        JaConseguiBrasil = true;
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Pickup") {
            if (!Brasil) {
                // The score update comes before UnlockRealismo, so that check sees the score
                // including this goal.
                cf.GolDaAlemanha();
                UnlockAiNao();
            }
            else {
                cf.GolDoBrasil();
                UnlockGolBrasil();
            }

            UnlockRealismo();
        }

        // This is a separate check rather than an else, so the cone test runs for every object
        // entering the trigger.
        if (other.tag == "Cone") {
            //Se ja tocou nele eh pq ja consegui, soh retorna
            if (JaConsegui || !RealGame) return;

            if (ct) ct.Add("Conquista!! TRABALHA CONE!", Color.white, 1f);
            Achievements.inst.Unlock("TrabalhaCone");
            JaConsegui = true;
        }
    }

}
