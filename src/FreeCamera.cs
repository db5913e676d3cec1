/*
 * Moves the object each frame along its own forward and right axes from input, doubled while Left
 * Shift is held.
 */
using UnityEngine;

public class FreeCamera : MonoBehaviour
{
	public float Speed = 10;
	
	void Start ()
	{

	
	}
	
	void Update ()
	{
		float run_speed = 1f;
		
		if (Input.GetKey (KeyCode.LeftShift))
		{
			run_speed = 2f;
		}
		
		transform.position += (transform.forward * Input.GetAxis ("Vertical") + transform.right * Input.GetAxis ("Horizontal")) * Speed * run_speed * Time.deltaTime;
	}
}
