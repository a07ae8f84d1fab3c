/*
 * When a collider tagged Enemy enters the trigger, plays one of two death animations at random and
 * sets the PedeFalta animator flag, which a coroutine clears three seconds later.
 */
using System.Collections;
using UnityEngine;

public class PedeFalta : MonoBehaviour
{
    private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            // Random.value lies between 0 and 1, so each clip plays about half the time.
            if (Random.value < 0.5f)
            {
                anim.Play("Die1", 0);
            }
            else
            {
                anim.Play("Die2", 0);
            }
            anim.SetBool("PedeFalta", true);
            StartCoroutine(RestartBola(3f));
        }
    }

    private IEnumerator RestartBola(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        anim.SetBool("PedeFalta", false);
    }
}
