/*
 * Added to the chosen truck at runtime. Start finds three loads and their attachment-point objects
 * by name. While a trigger stays in contact, a collider tagged yük1, yük2 or yük3 attaches its
 * matching load, but only when the truck's speed is at most 1.
 */
using UnityEngine;

public class yükBaglama : MonoBehaviour {

	private GameObject yük1,yük2,yük3,yük1Col,yük2Col,yük3Col,düzgünBaglantıCol;

	/// <summary>
	/// The three tag checks run independently on every physics step that the contact lasts.
	/// </summary>
	void OnTriggerStay(Collider temas) {
		if (temas.gameObject.tag == "yük1" && gameObject.GetComponent<RCCCarControllerV2>().speed <= 1){
			// The load's joint now connects to the truck's Rigidbody, so the load follows the
			// truck.
			yük1.GetComponent<ConfigurableJoint>().connectedBody = gameObject.GetComponent<Rigidbody>();
			yük1.transform.parent = gameObject.transform;
			// Every attachment point and the alignment collider are hidden, not only the one used.
			yük1Col.SetActive(false);
			yük2Col.SetActive(false);
			yük3Col.SetActive(false);
			düzgünBaglantıCol.SetActive(false);
			yük1.GetComponent<Rigidbody>().useGravity = true;
			// Raises the load 0.3 units.
			yük1.transform.position = new Vector3 (yük1.transform.position.x, yük1.transform.position.y+0.3f, yük1.transform.position.z);
		}
		if (temas.gameObject.tag == "yük2" && gameObject.GetComponent<RCCCarControllerV2>().speed <= 1){
			yük2.GetComponent<ConfigurableJoint>().connectedBody = gameObject.GetComponent<Rigidbody>();
			yük2.transform.parent = gameObject.transform;
			yük1Col.SetActive(false);
			yük2Col.SetActive(false);
			yük3Col.SetActive(false);
			düzgünBaglantıCol.SetActive(false);
			yük2.GetComponent<Rigidbody>().useGravity = true;
			yük2.transform.position = new Vector3 (yük2.transform.position.x, yük2.transform.position.y+0.3f, yük2.transform.position.z);
		}
		if (temas.gameObject.tag == "yük3" && gameObject.GetComponent<RCCCarControllerV2>().speed <= 1){
			yük3.GetComponent<ConfigurableJoint>().connectedBody = gameObject.GetComponent<Rigidbody>();
			yük3.transform.parent = gameObject.transform;
			yük1Col.SetActive(false);
			yük2Col.SetActive(false);
			yük3Col.SetActive(false);
			düzgünBaglantıCol.SetActive(false);
			yük3.GetComponent<Rigidbody>().useGravity = true;
			yük3.transform.position = new Vector3 (yük3.transform.position.x, yük3.transform.position.y+0.3f, yük3.transform.position.z);
		}
	}

	/// <summary>
	/// GameObject.Find matches exact names and returns only active objects, so each named object
	/// must exist and be active when this runs, or the field stays null.
	/// </summary>
	void Start () {
		yük1 = GameObject.Find("Yük1");
		yük2 = GameObject.Find("Yük2");
		yük3 = GameObject.Find("Yük3");
		yük1Col = GameObject.Find("Yük1BaglantıNoktası");
		yük2Col = GameObject.Find("Yük2BaglantıNoktası");
		yük3Col = GameObject.Find("Yük3BaglantıNoktası");
		düzgünBaglantıCol = GameObject.Find("DüzgünBaglantıColliderı");
	}
}
