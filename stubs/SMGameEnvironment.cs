// Stand-in for the scene-manager library: both of its loads go through Application.LoadLevel.
using UnityEngine;

public class SMGameEnvironment
{
    public static readonly SMGameEnvironment Instance = new SMGameEnvironment();
    public readonly SMSceneManager SceneManager = new SMSceneManager();
}

public class SMSceneManager
{
    public void LoadLevel(string levelName) { Application.LoadLevel(levelName); }
    public void LoadScreen(string screenName) { Application.LoadLevel(screenName); }
}
