/*
 * Keeps a UIPopupList in sync with Unity's quality level. Start shows the label for the current
 * level 0–3, and UpdateQuality maps the chosen label back to its level, applies it and stores it
 * under "Quality".
 */
using UnityEngine;

public class SelectQuality : MonoBehaviour 
{
	UIPopupList uipl;
			
	void Start()
	{
		uipl = GetComponent<UIPopupList>();
		
		int qualityLevel = QualitySettings.GetQualityLevel();
		
		// Levels outside 0–3 leave the popup's value as it was.
		if(qualityLevel == 0)
			uipl.value = "Jogando na torradeira";
			
		if(qualityLevel == 1)
			uipl.value = "Jogando na calculadora";

		if(qualityLevel == 2)
			uipl.value = "Jogando num computador";

		if(qualityLevel == 3)
			uipl.value = "Jogando num foguete!";
	}
	
	public void UpdateQuality()
	{
		// Guards against Start not having run yet or finding no UIPopupList.
		if(!uipl)
			return;
	
		string value = uipl.value;
		
		if(value == "Jogando na torradeira")
		{
			QualitySettings.SetQualityLevel(0, true);
			PlayerPrefs.SetInt("Quality", 0);
		}

		if(value == "Jogando na calculadora")
		{
			QualitySettings.SetQualityLevel(1, true);
			PlayerPrefs.SetInt("Quality", 1);
		}

		if(value == "Jogando num computador")
		{
			QualitySettings.SetQualityLevel(2, true);
			PlayerPrefs.SetInt("Quality", 2);
		}

		if(value == "Jogando num foguete!")
		{
			QualitySettings.SetQualityLevel(3, true);
			PlayerPrefs.SetInt("Quality", 3);
		}

		// Runs even when no label matched, so nothing changes in that case.
		PlayerPrefs.Save();
	}
}
