/*
 * Shows the Gas object while a Player-tagged collider is inside this trigger and hides it when
 * that collider leaves.
 */
using UnityEngine;

public class SpriteEnable : MonoBehaviour
{
	public GameObject Gas;

	// Use this for initialization
	void Start ()
	{
	}

	void OnTriggerEnter (Collider c)
	{
		if (c.tag == "Player")
		{
			Gas.SetActive(true);
		}

	}

	void OnTriggerExit (Collider c)
	{
		if( c.tag == "Player")
		{
			Gas.SetActive(false);
		}
	}

}
