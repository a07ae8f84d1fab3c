using UnityEngine;


public class UpdateMusicSettings : MonoBehaviour
{
	
	private void Start()
	{
		RefreshMusicalChoice ();
	}
	
	public void RefreshMusicalChoice()
	{
		// Missing keys read as 0, so unsaved volumes are applied as 0.
		float SFX = PlayerPrefs.GetFloat ("SFX");
		float Music = PlayerPrefs.GetFloat ("Music");
		SoundManager.SetVolumeSFX (SFX);
		SoundManager.SetVolumeMusic (Music);
	}
}
