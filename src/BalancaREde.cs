/*
 * Plays RedeAnimator's "Gol" state whenever a Pickup-tagged collider enters this trigger.
 */
using UnityEngine;

public class BalancaREde : MonoBehaviour
{

	public Animator RedeAnimator;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Pickup")
		{
			RedeAnimator.Play ("Gol", 0);
		}

	}
}
