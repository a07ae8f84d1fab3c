/*
 * Drives the ball. Every 0.35 seconds it finds the nearest German player who is not boleiro, and
 * in an Argentina match the nearest Argentine who is not boleiroArgentino, and promotes that
 * player if they are closer than the current holder. Kicks and back passes set lobHeight and
 * lobTime, then start a coroutine that switches physics off, arcs InsideObject while OutsideObject
 * slides to the target, and switches physics back on after lobTime. The goal aimed at is GolAlemao
 * when UltimaAITocada is Argentine, otherwise GolDoBrasil.
 */
using UnityEngine;
using System.Collections;

public class PulaProGol : MonoBehaviour {


	//----------------------
	public GameObject OutsideObject;
	public GameObject InsideObject;
	/// <summary>
	/// Peak height and total flight time of the next lob; PassaPraTras(GameObject) or Pula writes
	/// them before the coroutine reads them.
	/// </summary>
	private float lobHeight;
	private float lobTime;
	//----------------------
	public GameObject GolDoBrasil;
	public GameObject GolAlemao;
	private Rigidbody rb;
	//----------------------
	public GameObject TempTarget;
	public AlemaoAI boleiro;
	public AlemaoAI[] Alemaes;
	public AlemaoAI[] Argentinos;
	public AlemaoAI TocaPra;
	public AlemaoAI TocaPraArgentina;
	public GameObject[] RandomPlaces;
	public GameObject[] SpotsPraAtacantes;

	/// <summary>
	/// Time of the last nearest-player search; Update compares it with Time.time so searches run at
	/// most once per 0.35 s.
	/// </summary>
	private float timeAlemaoSearch;
	[HideInInspector]
	public bool BrasilTocou;
	public bool PartidaArgentina;

	public AlemaoAI boleiroArgentino;
	public AlemaoAI UltimaAITocada;
	public GameObject UltimoBrasileiroTocado;


	public bool UltimoTocadoBrasileiro;


	//----------------------
	private CameraFollow cf;
	//----------------------
	// Use this for initialization
	void Start () {
		cf = Camera.main.GetComponent<CameraFollow>();
		timeAlemaoSearch = Time.time;
		BrasilTocou = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Grab")){
		}

		if(timeAlemaoSearch + 0.35f < Time.time){
			if(PartidaArgentina){
				AchaArgentino();
			}
			AchaAlemao();

			timeAlemaoSearch = Time.time;
		}
	}

	/// <summary>
	/// Records Brazil's touch, hides the waiting barrier and calls HalfSpeed on each German whose
	/// speedLimit is exactly 0.
	/// </summary>
	public void BrasilTocouAgora(){
		cf.BarreiraEsperaChuteBrasil.SetActive(false);
		BrasilTocou = true;
		foreach(AlemaoAI ai in Alemaes){
			if(ai.speedLimit == 0){
				ai.HalfSpeed();
			}
		}
	}

	public void AchaAlemao(){
		// Starting at 10000 means a player at that distance or beyond is never picked; if Alemaes
		// is empty or holds only boleiro, TocaPra becomes null and ChecaCandidatoMelhor does
		// nothing.
		float distance = 10000;
		AlemaoAI Target = null;
		foreach ( AlemaoAI Alemao in Alemaes){
			if(Alemao != boleiro){
				if(distance > Vector3.Distance(transform.position,Alemao.gameObject.transform.position)){
					Target = Alemao;
					distance = Vector3.Distance(transform.position,Alemao.gameObject.transform.position);
				}
			}
		}
		TocaPra = Target;
		
		ChecaCandidatoMelhor();
	}


	
	public void AchaArgentino(){
		float distance = 10000;
		AlemaoAI Target = null;
		foreach ( AlemaoAI Argentino in Argentinos){
			if(Argentino != boleiroArgentino){
				if(distance > Vector3.Distance(transform.position,Argentino.gameObject.transform.position)){
					Target = Argentino;
					distance = Vector3.Distance(transform.position,Argentino.gameObject.transform.position);
				}
			}
		}
		TocaPraArgentina = Target;
		
		ChecaCandidatoMelhorArgentina();
	}

	public void ChecaCandidatoMelhorArgentina(){
		if(boleiroArgentino && TocaPraArgentina){
			float Dist1 = Vector3.Distance(transform.position, boleiroArgentino.gameObject.transform.position);
			float Dist2 = Vector3.Distance(transform.position, TocaPraArgentina.gameObject.transform.position);
			if(Dist1 > Dist2){
				TocaPraArgentina.ViraBoleiroArgentina();
			}
		}
	}


	public void ChecaCandidatoMelhor(){
		if(boleiro && TocaPra){
			float Dist1 = Vector3.Distance(transform.position, boleiro.gameObject.transform.position);
			float Dist2 = Vector3.Distance(transform.position, TocaPra.gameObject.transform.position);
			// The switch happens only when the candidate is strictly closer than the holder; at
			// equal distances the current holder stays.
			if(Dist1 > Dist2){
				TocaPra.ViraBoleiro();
			}
		}
	}

	/// <summary>
	/// Fixes a 4-unit, 0.5 s lob, then starts the coroutine, which reads TempTarget and these
	/// values.
	/// </summary>
	public void PassaPraTras(GameObject tgt){
		TempTarget = tgt;
		lobHeight = 4;
		lobTime = 0.5f;
		StartCoroutine(PassaPraTras());
	}

	public void DistanceBasedPula(){
		float distance = Vector3.Distance(transform.position,(UltimaAITocada && UltimaAITocada.argentina ? GolAlemao : GolDoBrasil).transform.position);
		// Kicks only from within 15 units, so Pula always takes its shortest lob, 2 high over 0.5
		// s.
		if(distance < 15f){
			Pula();
		}
	}

	public void Pula(){
		float distance = Vector3.Distance(transform.position,(UltimaAITocada && UltimaAITocada.argentina ? GolAlemao : GolDoBrasil).transform.position);
		narracao.inst.TocaNarracao("NarChute");
		lobHeight = 8;
		lobTime = 1;
		// Example: at 40 units from the target goal the lob peaks at 7 over 1.6 s. The defaults of 8
		// and 1 are always replaced.
		if(distance < 18f){
			lobHeight = 2f;
			lobTime = 0.5f;
		}else if(distance < 30f){
			lobHeight = 2f;
			lobTime = 1.2f;
		}else if(distance < 55f){
			lobHeight = 7f;
			lobTime = 1.6f;
		}else if(distance < 70f){
			lobHeight = 12f;
			lobTime = 1.8f;
		}else{
			lobHeight = 16;
			lobTime = 2f;
		}
		StartCoroutine(JumpToPlace());
	}
	
	IEnumerator PassaPraTras(){
		rb = rigidbody;
		// Kinematic with no gravity, so during flight the tweens move the ball instead of the
		// physics engine.
		rb.isKinematic = true;
		rb.useGravity = false;
		yield return new WaitForSeconds(0.05f);
		collider.enabled = false;
		
		Vector3 EndPosition = TempTarget.transform.position;
		
		// The arc is split into halves: with lobTime 0.5, InsideObject rises to local height 4 in
		// 0.25 s, the delayed tween drops it to 0 in the next 0.25 s, and OutsideObject covers the
		// whole distance linearly in 0.5 s.
		iTween.MoveTo(InsideObject,iTween.Hash("y",lobHeight,"islocal",true,"time", lobTime/2,"easeType",iTween.EaseType.easeOutQuad,"onComplete","ValidMove"));
		iTween.MoveTo(InsideObject,iTween.Hash("y",0,"islocal",true,"time", lobTime/2,"delay",lobTime/2,"easeType",iTween.EaseType.easeInCubic));
		iTween.MoveTo(OutsideObject,iTween.Hash("position",EndPosition,"time",lobTime,"easeType",iTween.EaseType.linear,"onComplete","CompletedMove"));
		
		// Collider and physics come back only after the full flight, so nothing hits the ball
		// mid-air.
		yield return new WaitForSeconds(lobTime);
		collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;

		SanityCheck();
	}

	IEnumerator JumpToPlace(){
		rb = rigidbody;
		rb.isKinematic = true;
		rb.useGravity = false;
		yield return new WaitForSeconds(0.1f);
		collider.enabled = false;
		
		Vector3 EndPosition = Vector3.zero;

		if(UltimaAITocada.argentina){
			EndPosition = GolAlemao.transform.position;
		}else{
			EndPosition = GolDoBrasil.transform.position;
		}

		iTween.MoveTo(InsideObject,iTween.Hash("y",lobHeight,"islocal",true,"time", lobTime/2,"easeType",iTween.EaseType.easeOutQuad,"onComplete","ValidMove"));
		iTween.MoveTo(InsideObject,iTween.Hash("y",0,"islocal",true,"time", lobTime/2,"delay",lobTime/2,"easeType",iTween.EaseType.easeInCubic));
		iTween.MoveTo(OutsideObject,iTween.Hash("position",EndPosition,"time",lobTime,"easeType",iTween.EaseType.linear,"onComplete","CompletedMove"));
		
		yield return new WaitForSeconds(lobTime);
		collider.enabled = true;
		rb.isKinematic = false;
		rb.useGravity = true;
		SanityCheck();
	}

	private void SanityCheck(){
		// Below a height of 1.5 the ball counts as landed and is left alone.
		if(transform.position.y < 1.5f){
			return;
		}
		// Setting y to 1 after normalizing adds lift: a flat direction (1,0,0) becomes (1,1,0)
		// times 7, a velocity change of (7,7,0) toward Brazil's goal.
		Vector3 dir = (GolDoBrasil.transform.position - transform.position).normalized;
		dir.y = 1.0f;
		rb.AddForce(dir*7f,ForceMode.VelocityChange);
	}
}
