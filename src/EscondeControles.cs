using UnityEngine;
using System.Collections;

public class EscondeControles : MonoBehaviour {

    public float Clareiafloat = 8f;
    private SpriteRenderer sr;
    private bool SceneClearing;

    void Start() {
        sr = GetComponent<SpriteRenderer>();

        StartCoroutine(Clareia());
    }

    IEnumerator Clareia() {
        yield return new WaitForSeconds(Clareiafloat);
        SceneClearing = true;
    }

    void Update() {
        if (SceneClearing) FadeToClear();
    }

    void FadeToClear() {
        // Lerp by 4*deltaTime only approaches clear and never reaches it, so the alpha threshold
        // below is needed to end the fade.
        sr.color = Color.Lerp(sr.color, Color.clear, 4f * Time.deltaTime);

        // Stop SceneClearing if the fade is very near complete.
        if (sr.color.a <= 0.01f) {
            // Set the color to clear.
            sr.color = Color.clear;
            // Hiding the renderer and dropping the flag stops per-frame work once the hint is
            // gone.
            sr.enabled = false;

            // Reset the clear flag.
            SceneClearing = false;
        }
    }

}
