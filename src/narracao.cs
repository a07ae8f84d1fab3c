/*
 * Plays narration clips one at a time through SoundManager from a single instance that persists
 * across scene loads. While jogando is set, FixedUpdate plays a random clip group whenever the
 * cooldown has run out and nothing is narrating. A request that arrives mid-clip goes into a
 * one-slot queue. When a clip ends, a short coroutine clears the busy flags and plays the queued
 * clip.
 */
using UnityEngine;
using System.Collections;

public class narracao : MonoBehaviour {
	
	
	static narracao _inst;
	bool narrando = false;
	bool narrandoImportante = false;
	
	public bool jogando = false;
	float cooldown;
	
	public bool Argentina = false;
	public float DelayNarracaoAleatoria = 10;
	
	string QueueNarra = "";
	
	
	public static narracao inst {
		get {
			if(_inst == null)
			{
				_inst = FindObjectOfType(typeof(narracao)) as narracao;
				DontDestroyOnLoad(_inst.gameObject);
			}
			
			return _inst;
		}
	}
	
	void Awake()
	{
		if(_inst == null)
		{
			_inst = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _inst)
			Destroy(this.gameObject);
		
		// Replaces any Inspector value, so the random gap starts at 9 seconds.
		DelayNarracaoAleatoria = 9;
	}
	
	
	void FixedUpdate()
	{
		if( cooldown > 0 )
			cooldown = Mathf.MoveTowards( cooldown, 0, Time.deltaTime );
		else if ( !narrando && jogando )
		{
			if( Argentina )
			{
			 	TocaNarracao("ArgentinaAleatorio");	
			}
			else
			{
				if( Random.value < 0.5f )
				{
					TocaNarracao("ComAleatorio");
				}
				else
				{
					TocaNarracao("NarAleatorio");	
				}
			}
				
		}
	}
	
	public void QueuePraTocar( string praTocar )
	{
		QueueNarra = praTocar;
	}
	
	public void TocaNarracao(string praTocar)
	{
		if( narrando )
		{
			// Only the first request while busy is kept, but QueuePraTocar overwrites it.
			if( QueueNarra == string.Empty )
				QueueNarra = praTocar;
			return;
		}
			
		
		narrando = true;
		cooldown = DelayNarracaoAleatoria;
		StopCoroutine("EsperaETocaQueue");
		SoundManager.PlaySFX( SoundManager.LoadFromGroup(praTocar), false, 0, 1, 1, Vector3.zero, ChecaSePodeLiberar, SoundDuckingSetting.DoNotDuck, 0, 1 );
	}
	
	public void TocaImportante(string praTocar)
	{
		SoundManager.StopSFX();
		// Stops a pending release from clearing the flags set below for the important clip.
		StopCoroutine("EsperaETocaQueue");
		
		narrando = true;
		narrandoImportante = true;
		cooldown = DelayNarracaoAleatoria;
		SoundManager.CrossIn( 0.1f, SoundManager.PlaySFX( SoundManager.LoadFromGroup(praTocar), false, 0, 1, 1, Vector3.zero, LiberaNarracao, SoundDuckingSetting.DoNotDuck, 0, 1 ), null );
	}
	
	void ChecaSePodeLiberar()
	{
		// While an important clip plays, only its own callback releases narration.
		if( !narrandoImportante )
			LiberaNarracao();
	}
	
	void LiberaNarracao()
	{
		StartCoroutine("EsperaETocaQueue");
	}
	
	IEnumerator EsperaETocaQueue()
	{
		yield return new WaitForSeconds( 0.15f );
		narrandoImportante = false;
		narrando = false;
		TocaQueue();
	}
	
	void TocaQueue()
	{
		if( QueueNarra != string.Empty )
		{
			TocaNarracao( QueueNarra );
			// TocaNarracao is not busy here, so the queued text plays instead of being re-queued.
			QueueNarra = string.Empty;
		}
	}
}
