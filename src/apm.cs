/*
 * Holds one global flag that every scene can read; it starts false.
 */
using UnityEngine;

public class apm: MonoBehaviour {

	public static bool Narracao = false;
}
