/*
 * Orbits the object around the world origin while the left mouse button is held, and moves it
 * toward or away from the origin with the scroll wheel. Horizontal drag turns it around world up,
 * and vertical drag tilts it around its own right axis within a pitch window.
 */
using UnityEngine;

public class camera_rotate : MonoBehaviour {
	
	public bool down = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			down = true;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			down = false;
		}

		if (down == true)
		{
			float y_direc = 2f * Input.GetAxis("Mouse Y"); // - ccw
			float x_direc = 2f * Input.GetAxis("Mouse X"); // + ccw
		
			// Clearing roll each frame keeps the horizon level after tilts.
			transform.localEulerAngles = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y,0);


			transform.RotateAround (Vector3.zero, Vector3.up, x_direc);
			if (y_direc < 0)
			{
				// The windows differ by three degrees: at pitch 86, this direction stops while the
				// other still turns back.
				if (transform.rotation.eulerAngles.x < 85 || transform.rotation.eulerAngles.x > 272)
				{
					transform.RotateAround(Vector3.zero, transform.right, -y_direc);
				}
			}

			if (y_direc >= 0 )
			{
				if (transform.rotation.eulerAngles.x < 88 || transform.rotation.eulerAngles.x > 275 )
				{
				transform.RotateAround(Vector3.zero, transform.right, -y_direc);
				}
			}



		}

		// Scaling about the origin changes only distance: one notch takes (0,0,10) to (0,0,11) or
		// about (0,0,9.09).
		float scaler = 1.1f;

		if (Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			Vector3 p = transform.position;
			transform.position = new Vector3(scaler * p.x, scaler * p.y, scaler * p.z);
		}
		if (Input.GetAxis ("Mouse ScrollWheel") > 0)
		{
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x / scaler, p.y / scaler, p.z / scaler);
		}

	}
}
