/*
 * Wanders an AI character between random targets taken from BolaPG.RandomPlaces. Update picks a
 * new target every 8.35 seconds and sometimes pauses until the next pick. Otherwise it moves
 * toward the target through CharacterMotor. FixedUpdate applies deceleration, the speed limit and
 * rotation on every physics step. The DistanceToTarget animator float is 0 while paused and 1
 * while moving.
 */
using UnityEngine;

public class BrasileiroAI : MonoBehaviour
{
    public Animator animatorController;

    PlayerMove playerMove;
    CharacterMotor characterMotor;

    public GameObject target;
    public PulaProGol BolaPG;

    public float acceleration = 35;
    public float deceleration = 8;
    public float rotateSpeed = 1.7f;
    public float speedLimit = 10;
    public float pushForce = 10;
    public float pushHeight = 7;
    public int attackDmg = 1;
    public bool chase = true;
    bool ignoreY = true;

    float timeOfDecision;
    bool ParadoCone;

    void Start()
    {
        characterMotor = GetComponent<CharacterMotor>();
        animatorController.SetBool("Grounded", true);
        timeOfDecision = Time.time;
        PickNewPosition ();
    }

    void Update()
    {

        if (timeOfDecision + 8.35f < Time.time) {
			ParadoCone = false;
            timeOfDecision = Time.time;
            PickNewPosition ();

			// About one decision in five (Random.value below 0.2) stands still, although a new
			// target was still chosen.
			if (Random.value < 0.2) {
				ParadoCone = true;
			}
        }


		if (ParadoCone) {
			if (animatorController)
				animatorController.SetFloat ("DistanceToTarget", 0);

			return;
		}

        characterMotor.MoveTo(target.transform.position, acceleration, 1.1f, ignoreY);

		if (animatorController)
			animatorController.SetFloat ("DistanceToTarget", 1);
    }

    void PickNewPosition()
    {
        // Integer Random.Range excludes its upper bound, so indices 0 to Length-1 are possible.
        target = BolaPG.RandomPlaces[Random.Range(0, BolaPG.RandomPlaces.Length)];
    }

    void FixedUpdate()
    {
        characterMotor.ManageSpeed(deceleration, speedLimit, ignoreY);
        characterMotor.RotateToVelocity(rotateSpeed, ignoreY);
    }
}
