using UnityEngine;

public class SariLight : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The alpha follows |cos(4t)|, so it blinks with a period of about 0.785 seconds.
		GetComponent<Renderer>().material.color = new Color(2f,1f,1f,Mathf.Abs(Mathf.Cos(Time.time*4)));
	}
}
