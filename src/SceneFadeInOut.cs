using System.Collections;
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour {
    public float fadeSpeed = 1.5f; // Speed that the screen fades to and from black.

    private bool sceneStarting = false; // Whether or not the scene is still fading in.
    private bool SceneClearing = false;
    private bool SceneBlacking = false;
    private bool StartingJogo = false;

    public bool ComecaPreto = false;

    // Use this for initialization
    private void Awake() {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        if (!ComecaPreto)
            {
                guiTexture.color = Color.clear;
                // Disabled so the clear overlay does not cover the screen.
                guiTexture.enabled = false;
                sceneStarting = false;
            }

        else
            {

                sceneStarting = true;
            }

    }

    // Update is called once per frame
    private void Update() {
        // If the scene is starting...
        if (sceneStarting) {
            // ... call the StartScene function.
            StartScene();
        }

        if(SceneBlacking) {
            EndScene();
        }

        if (SceneClearing) {
            FadeToClear();
        }
        if (StartingJogo) {
            StartJogo();
        }
    }

    private void FadeToClear() {
        // Lerp the colour of the texture between itself and transparent.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    private void FadeToBlack() {
        // Lerp the colour of the texture between itself and black.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
    }
    private void FadeToBlackQ() {
        // Lerp the colour of the texture between itself and black.
        guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * 8 * Time.deltaTime);
    }

    /// <summary>
    /// The Lerp only approaches clear and never reaches it, so the 0.05 cutoff is what ends the
    /// fade. At fadeSpeed 1.5 and 60 fps, alpha shrinks by 0.975 each frame, so going from 1 to
    /// 0.05 takes about 118 frames, roughly 2 seconds.
    /// </summary>
    private void StartScene() {
        // Fade the texture to clear.
        FadeToClear();

        // If the texture is almost clear...
        if (guiTexture.color.a <= 0.05f) {
            // ... set the colour to clear and disable the GUITexture.
            guiTexture.color = Color.clear;
            guiTexture.enabled = false;

            // The scene is no longer starting.
            sceneStarting = false;
        }
    }

    public void GolDaAlemanha() {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        SceneBlacking = true;
        // A fade-in still running stops, so the two fades do not pull against each other.
        sceneStarting = false;
        // A finished fade-in disables the texture, so it is enabled again here.
        guiTexture.enabled = true;
        // After the one-second wait at 60 fps, the black fade has only reached about 1 - 0.975^60
        // = 0.78 alpha before the fade back in starts.
        StartCoroutine(RestartBola(1));
    }


    private IEnumerator RestartBola(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        // Blacking must stop before starting resumes, or both fades would pull the colour in
        // opposite directions every frame.
        SceneBlacking = false;
        sceneStarting = true;
    }



    public void EndScene() {
        guiTexture.enabled = true;
        FadeToBlack();
    }


    public void StartJogo() {
        SMGameEnvironment.Instance.SceneManager.LoadLevel("HinoAlemanha");
    }
    public void StartArgentina()
    {
        SMGameEnvironment.Instance.SceneManager.LoadLevel("GameArgentina");
    }
    public void StartCoop()
    {

        SMGameEnvironment.Instance.SceneManager.LoadLevel("CoopGame");

    }
    public void StartVS()
    {

        SMGameEnvironment.Instance.SceneManager.LoadLevel("VsGame");

    }
    public void VaiAchievements() {
        SMGameEnvironment.Instance.SceneManager.LoadScreen("Achievements");
    }

    public void VoltaMenu()
    {
        SMGameEnvironment.Instance.SceneManager.LoadScreen("MainMenu");
        narracao.inst.jogando = false;
    }

    public void Ragequit()
    {
        Application.Quit();
    }

}
