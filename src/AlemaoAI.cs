/*
 * Runs a computer-controlled football player. Update picks a target, which is a random attacker
 * position or, once this player carries the ball, the ball itself. It moves toward that target
 * through CharacterMotor and shoots or passes when the ball enters the attack trigger or hits this
 * body. Speed changes only through acceleration and speedLimit, which MoveTo and FixedUpdate pass
 * to the motor. The shared PulaProGol object records each team's carrier and the last AI to touch
 * the ball.
 */
using UnityEngine;
using System.Collections;

public class AlemaoAI : MonoBehaviour {
	public GameObject attackBounds;
	public Animator animatorController;
	TriggerParent attackTrigger;
	PlayerMove playerMove;

	CharacterMotor characterMotor;

	public float TrueAceleration = 45;
	/// <summary>
	/// These are the live values the motor reads. TrueAceleration and TruespeedLimit are the
	/// full-speed values that TrueSpeed copies in.
	/// </summary>
	private float acceleration = 35;
	public float deceleration = 8;

	public float rotateSpeed = 1.7f;

	[HideInInspector]
	public float speedLimit = 10;
	public float TruespeedLimit = 13;
	public float pushForce = 10;
	public float pushHeight = 7;
	public int attackDmg = 1;
	public bool chase = true;
	public GameObject target;
	public GameObject Bola;
	public PulaProGol BolaPG;
	public GameObject AtrasJogador;
	public GameObject[] AtacantePositions;
	public GameObject[] ZagaPositions;
	
	private float timeOfThrow;
	private float timeOfDecision;
	public float kickspeed;
	public GameObject GolDoBrasil;
	private CameraFollow cf;
	private bool ParadoCone;

	// Defensor boleiro ignora Y
	private bool ignoreY = true;

	// Configurável para dificuldade
	public float ChanceDeGolAutomatico = .4f; 

	// Time scripts
	public bool boleiro;
	public bool argentina;

	[HideInInspector]
	public GameObject PlayerGrabObject;
	
	bool Cheering;
	

	void Awake () {
		cf = Camera.main.GetComponent<CameraFollow>();
		PlayerGrabObject = cf.Player.GetComponent<ShootBall>().grabBox;
		characterMotor = GetComponent<CharacterMotor>();
		if (attackBounds) {
			attackTrigger = attackBounds.GetComponent<TriggerParent>();
		}
		animatorController.SetBool("Grounded", true);
		timeOfThrow = Time.time;
		timeOfDecision = Time.time;

		// Pegar uma posição de atacante automaticamente
		if (!boleiro) {
			PickNewPosition();
		}

		// Começar parado meio tempo
		STAPH();
	}

	void TrueSpeed() {
		acceleration = TrueAceleration;
		speedLimit = TruespeedLimit;
	}

	void ParadoAi() {
		acceleration = 0f;
		speedLimit = 0f;
	}

	/// <summary>
	/// Stops the player. WaitToStart then calls HalfSpeed after 1.05 s, and HalfSpeed restores
	/// TrueSpeed 5 s later. With the defaults, speedLimit goes 0, then 6.5, then 13.
	/// </summary>
	void STAPH() {
		acceleration = 0f;
		speedLimit = 0f;
		StartCoroutine(WaitToStart());
	}

	IEnumerator WaitToStart() {
		yield return new WaitForSeconds(1.05f);
		HalfSpeed();
	}

	public void HalfSpeed() {
		acceleration = TrueAceleration / 2;
		speedLimit = TruespeedLimit / 2;
		StartCoroutine(BackToRegularSpeed());
	}

	IEnumerator BackToRegularSpeed() {
		yield return new WaitForSeconds(5f);
		TrueSpeed();
	}

	void PickNewPosition() {
			target = AtacantePositions[Random.Range(0, AtacantePositions.Length)];
	}

	public void ViraBoleiro() {
		// Clears the previous carrier's boleiro flag so its Update goes back to picking positions,
		// then makes this player the carrier chasing the ball.
		if (BolaPG.boleiro != this) {
			if (BolaPG.boleiro) {
				BolaPG.boleiro.boleiro = false;
			}
			boleiro = true;
			BolaPG.boleiro = this;
			target = BolaPG.gameObject;

		}
	}

	public void ViraBoleiroArgentina()
	{
		// Same handover, using the separate Argentina carrier slot.
		if (BolaPG.boleiroArgentino != this)
		{
			if (BolaPG.boleiroArgentino)
				BolaPG.boleiroArgentino.boleiro = false;
			boleiro = true;
			BolaPG.boleiroArgentino = this;
			target = BolaPG.gameObject;

		}
	}
	
	void Update () {

		// Until Brazil touches the ball, any positive speed limit is zeroed every frame,
		// overriding the coroutine speed ramp.
		if (!BolaPG.BrasilTocou && (speedLimit > 0))
		{
			ParadoAi();
		}

		if (!boleiro) {
			// Every 3.35 s a non-carrier picks a new position and rolls three independent chances:
			// 20% half speed, 10% full stop, and 10% standing still until the next decision.
			if (timeOfDecision + 3.35f < Time.time) {
				ParadoCone = false;
				timeOfDecision = Time.time;
				PickNewPosition();
				if (Random.value < .2f) {
					HalfSpeed();
				}
				if (Random.value < .1f) {
					STAPH();
				}
				if (Random.value < .1f) {
					ParadoCone = true;
				}


			}
		}

		// Standing still clears the target and skips chasing and ball handling.
		if (ParadoCone) {
			target = null;
			if (animatorController) {
				animatorController.SetFloat("DistanceToTarget", 0);
			}
			return;
		}
			
		// While a goal not scored by Brazil is shown, non-Argentina players cheer once and every
		// player skips the rest. Afterwards, cheering players stop and restart the speed ramp.
		if (cf.TaNoGol && !cf.GolBrasil) {
			if (!Cheering && !argentina) {
				animatorController.SetBool("Cheering", true);
				Cheering = true;
			}
			return;
		} else {
			if (Cheering) {
				animatorController.SetBool("Cheering", false);
				Cheering = false;
				STAPH();
			}
		}


		if (chase) {
			characterMotor.MoveTo(target.transform.position, acceleration, 0.1f, ignoreY);
			if (animatorController) {
				animatorController.SetFloat("DistanceToTarget", 1);
			}
		}
		else {
			if (animatorController) {
				animatorController.SetFloat("DistanceToTarget", 0);
			}
		}
		
		if (attackTrigger && attackTrigger.collided && attackTrigger.hitObject.tag == "Pickup") {
			if (argentina) {
				ViraBoleiroArgentina();
				// rotation is a Quaternion, so this tests its y component, not an angle in
				// degrees. Inside the range the player shoots; outside it, the player passes back.
				if (transform.rotation.y > -0.9 && transform.rotation.y < -0.1) {
						// timeOfThrow, reset in ShootBola, limits shots to one per 0.15 s.
						if (timeOfThrow + .15f < Time.time) {
							ShootBola(attackTrigger.hitObject);
							// With the default ChanceDeGolAutomatico of 0.4, rolls below 0.3 call
							// DistanceBasedPula, rolls from 0.3 to 0.4 call Pula, and the rest
							// call neither. A value at or below 0.3 means Pula is never called.
							float MudaEstrat = Random.value;
							if (MudaEstrat < .3f)
							{
								BolaPG.DistanceBasedPula();
							}
							else if (MudaEstrat < ChanceDeGolAutomatico)
							{
								BolaPG.Pula();
							}
							
						}
				} else {
					// Defender tem menos chaces
					if (Random.value < .5f)
					{
						BolaPG.PassaPraTras(PlayerGrabObject);
					}
					else
					{
						BolaPG.PassaPraTras(AtrasJogador);
			
					}
				}
				
			} else {
				ViraBoleiro();

				// For non-Argentina players the facing test is reversed: inside the range they
				// pass back.
				if (transform.rotation.y > -0.9 && transform.rotation.y < -0.1) {
						BolaPG.PassaPraTras(AtrasJogador);

				} else if (timeOfThrow + .15f < Time.time) {
							ShootBola(attackTrigger.hitObject);

							// Exibição de chute MAXX
							float MudaEstrat = Random.value;
							if (MudaEstrat < .3f)
							{
								BolaPG.DistanceBasedPula();
							}
							else if (MudaEstrat < ChanceDeGolAutomatico)
							{
								BolaPG.Pula();
							}
							
				}

			}
		}
	}

	void OnCollisionEnter(Collision collision) {

		// Ball contacts are ignored while a goal is being shown.
		if (cf.TaNoGol) {
			return;
		}

		if (collision.gameObject.tag == "Pickup") {
			BolaPG.UltimaAITocada = this;
			if (argentina) {
				if (transform.rotation.y > -0.9 && transform.rotation.y < -0.1) {
						if (timeOfThrow + .15f < Time.time) {
							ShootBola(collision.gameObject);
							BolaPG.DistanceBasedPula();
							
						}
				} else {
						BolaPG.PassaPraTras(AtrasJogador);


				}
				
			} else {


				if (transform.rotation.y > -0.9 && transform.rotation.y < -0.1) {
						BolaPG.PassaPraTras(AtrasJogador);
						
				} else
				if (timeOfThrow + .15f < Time.time) {
						ShootBola(collision.gameObject);
						BolaPG.DistanceBasedPula();
				}
			}

		}
	}

	void ShootBola(GameObject bola) {
		if (cf.TaNoGol) {
			return;
		}

		if (BolaPG.UltimoTocadoBrasileiro) {
			BolaPG.UltimoTocadoBrasileiro = false;
		}
		timeOfThrow = Time.time;
		BolaPG.UltimaAITocada = this;
		// y is overwritten after normalizing, so the vector is not unit length. A flat direction
		// (1,0,0) becomes (1,1,0), which gives an upward velocity change equal to kickspeed
		// regardless of the ball's mass.
		Vector3 direction = ((GolDoBrasil.transform.position - bola.transform.position).normalized);
		direction.y = 1f;
		Debug.Log("shootdirection" + direction);
		bola.rigidbody.AddForce(direction*kickspeed, ForceMode.VelocityChange);
	}

	void FixedUpdate () {
		characterMotor.ManageSpeed(deceleration, speedLimit, ignoreY);
		characterMotor.RotateToVelocity(rotateSpeed, ignoreY);
	}
}
