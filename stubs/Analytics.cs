// Stand-in for the analytics service, which is not rebuilt: event hits are kept and printed.
using System.Collections.Generic;
using UnityEngine;

public class Analytics
{
    public static readonly Analytics gua = new Analytics();
    public readonly List<string> hits = new List<string>();

    public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue)
    {
        string hit = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + eventValue;
        hits.Add(hit);
        Debug.Log("Analytics event " + hit);
    }
}
