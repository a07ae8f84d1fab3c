using UnityEngine;


public class UpdateMusicSettings : MonoBehaviour
{
	
	private void Start()
	{
		RefreshMusicalChoice ();
	}
	
	public void RefreshMusicalChoice()
	{
		// Unsaved volumes are applied as FirstInit's default of 1.
		float SFX = PlayerPrefs.GetFloat ("SFX", 1f);
		float Music = PlayerPrefs.GetFloat ("Music", 1f);
		SoundManager.SetVolumeSFX (SFX);
		SoundManager.SetVolumeMusic (Music);
	}
}
