// Stand-in for the dreamlo online leaderboard; its server is not rebuilt: scores are kept and printed.
using System.Collections.Generic;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
    public readonly List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

    public static dreamloLeaderBoard GetSceneDreamloLeaderboard()
    {
        return FindObjectOfType<dreamloLeaderBoard>();
    }

    public void AddScore(string playerName, int totalScore)
    {
        scores.Add(new KeyValuePair<string, int>(playerName, totalScore));
        Debug.Log("dreamlo score: " + playerName + " " + totalScore);
    }
}
