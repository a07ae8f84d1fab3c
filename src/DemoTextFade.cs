using UnityEngine;

/// @file
/// @brief DemoTextFade.cs fades in and out the level text when the use moves into and out of the trigger


/// @brief DemoTextFade.cs fades in and out the level text when the use moves into and out of the trigger
public class DemoTextFade : MonoBehaviour {


	/// <summary>
	/// Every child needs a TextMesh. The text stays hidden until a collider tagged "Player" enters
	/// the trigger, and hides again when it exits.
	/// </summary>
	void Awake ()
	{
		foreach (Transform child in transform)
		{
			child.GetComponent<TextMesh>().renderer.enabled = false;
		}

	}


	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Player")
		{
			foreach (Transform child in transform)
			{
				child.GetComponent<TextMesh>().renderer.enabled = true;
			}

		}	

	}


	void OnTriggerExit(Collider other){
		if (other.transform.tag == "Player")
		{
			foreach (Transform child in transform)
			{
				child.GetComponent<TextMesh>().renderer.enabled = false;
			}

		}	

	}



}
