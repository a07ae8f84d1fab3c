/*
 * Holds UI callbacks that each open one fixed web address in the system browser.
 */
using UnityEngine;
public class OpenWebsite : MonoBehaviour
{
    public void OpenMelteRen()
    {
        Application.OpenURL("http://www.sound-studio.example/");
    }
    public void OpenIxriZo()
    {
        Application.OpenURL("http://www.portfolio.example/");
    }
}
