// Stand-in for the iTween tweening library: MoveTo moves an object over the frames, eased, ends on
// the target and then sends its "onComplete" message to the object, which may have no receiver.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuad, easeInCubic }

    Hashtable args;
    float begin;
    bool moving;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        t.args = args;
        t.begin = Time.time + (args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0);
    }

    bool local { get { return args.Contains("islocal") && (bool)args["islocal"]; } }

    Vector3 Position
    {
        get { return local ? transform.localPosition : transform.position; }
        set { if (local) transform.localPosition = value; else transform.position = value; }
    }

    void Update()
    {
        if (Time.time < begin) return;
        if (!moving)
        {
            moving = true;
            from = Position;
            to = args.Contains("position") ? (Vector3)args["position"] : new Vector3(from.x, Convert.ToSingle(args["y"]), from.z);
        }
        float p = Mathf.Clamp01((Time.time - begin) / Convert.ToSingle(args["time"]));
        // Throws when the easeType key is missing, unlike iTween, which falls back to a default
        // ease.
        EaseType ease = (EaseType)args["easeType"];
        Position = from + (to - from) * (ease == EaseType.easeOutQuad ? p * (2 - p) : ease == EaseType.easeInCubic ? p * p * p : p);
        if (p < 1) return;
        Destroy(this);
        if (args.Contains("onComplete")) gameObject.SendMessage((string)args["onComplete"], null);
    }
}
