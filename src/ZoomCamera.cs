/*
 * Orbits the camera around target using touch drags, so it needs a touch at index
 * SmoothTouchRotate.FingerID on every frame. Update adds the drag to yaw x and pitch y, clamps the
 * pitch, and linecasts from the target to pull the camera in front of walls, then eases toward the
 * new pose. Start and Fixed take the starting angles from the current rotation and set the zoom
 * limit from distance.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour
{
	public Transform target;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20;
	public float yMaxLimit = 80;
	
	[HideInInspector]
	public float distanceMax = 5.0f;
	
	public float distance;
	private float x;
	private float y;
	
	public LayerMask layerMask;
	
	void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		distanceMax = distance;
	}
	
	/// <summary>
	/// Reloads x and y from the current rotation so the next Update continues from it. It also
	/// copies distance into distanceMax, so calling it while a wall has pulled the camera in lowers
	/// the limit.
	/// </summary>
	public void Fixed ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distanceMax = distance;
	}
	
	void Update ()
	{	
		// GetTouch takes an index into the current touches. Example: a 10-pixel horizontal drag
		// with xSpeed 250 gives 10 × 250 × 0.002 = 5 degrees of yaw.
		x += Input.GetTouch (SmoothTouchRotate.FingerID).deltaPosition.x * xSpeed *0.002f;
		y -= Input.GetTouch (SmoothTouchRotate.FingerID).deltaPosition.y * ySpeed * 0.002f;
				

		y = ClampAngle(y, yMinLimit, yMaxLimit);
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		
		Vector3 farthestPosition = rotation * new Vector3(0.0f, 0.0f, -distanceMax) + target.position;
		RaycastHit wallHit;
		
		// A wall hit at 3 units places the camera at 2.5, half a unit in front of the wall.
		if(Physics.Linecast(target.position, farthestPosition, out wallHit, layerMask))
			distance = wallHit.distance - 0.5f;
		else
			distance = distanceMax;
		
		Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
		RaycastHit unitControllerRaycast;
		
		Vector3 unitControllerRaycastDirection = new Vector3(0,-1,0);
		float unitControllerRaycastDistance = 0.15f;	//Some distance so, position won't jitter if we use Vector3.Lerp.
		
		// When ground lies within 0.15 below the camera, the target position rises by 0.01.
		if(Physics.Raycast(transform.position, unitControllerRaycastDirection, out unitControllerRaycast, unitControllerRaycastDistance, layerMask))
		{
			position += new Vector3(0,0.01f,0);
		}
		
		// At 60 frames per second, 15 × deltaTime is 0.25, so the camera closes a quarter of the
		// remaining gap each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 15.0f);
		transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * 15.0f);
		
		
	}
	
	/// <summary>
	/// Wraps the angle by only one turn before clamping: -370 becomes -10 and stays inside -20..80,
	/// while 400 becomes 40.
	/// </summary>
	static float ClampAngle (float angle, float min, float max)
	{
		if (angle < -360)
		{
			angle += 360;
		}
		if (angle > 360)
		{
			angle -= 360;
		}
		return Mathf.Clamp (angle, min, max);
	}
}
