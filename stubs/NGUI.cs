// Stand-in for the NGUI widgets the scripts read and write: a label, a slider, a popup list and
// the HUD text, which shows its text by printing it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    float mValue;
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIPopupList : MonoBehaviour
{
    // The chosen item's label.
    public string value;
}

public class HUDText : MonoBehaviour
{
    public void Add(object text, Color color, float stayDuration)
    {
        Debug.Log("HUDText: " + text);
    }
}
