/*
 * Hides the loading and finish objects at start, then shows LoadingMini and EndMisson when a
 * Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class StartTrigger : MonoBehaviour
{
	public GameObject LoadingMini;
	public GameObject EndMisson;
	public GameObject FinisMisson;

	void Start () {
		LoadingMini.SetActive (false);
		FinisMisson.SetActive (false);
	
	}

	void OnTriggerEnter(Collider collider) {
		
		switch (collider.gameObject.tag) {
			
				
			case "Player":
				
				LoadingMini.SetActive (true);
				EndMisson.SetActive (true);
				break;
		
		}
	
	}

}
