using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseLok : MonoBehaviour
{

	public GameObject FireButton;
		public GameObject ZoomButton;
		public GameObject SwitchButton;
		public Transform target;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public float distanceMin = .5f;
	public float distanceMax = 15f;
	
	private Rigidbody rigidbody;
	
	float x = 0.0f;
	float y = 0.0f;
	
	

	// Use this for initialization
	void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
	
		rigidbody = GetComponent<Rigidbody>();
		
		// Make the rigid body not change rotation
		if (rigidbody != null)
		{
			rigidbody.freezeRotation = true;
		}

	}
	
	void LateUpdate ()
	{
		// Orbit input is ignored while the pointer is over any of the three buttons, so tapping
		// them does not turn the camera. All three need a GUITexture.
		if(!FireButton.GetComponent<GUITexture>().HitTest(Input.mousePosition) && !ZoomButton.GetComponent<GUITexture>().HitTest(Input.mousePosition) && !SwitchButton.GetComponent<GUITexture>().HitTest(Input.mousePosition) )
		{	
		    if (target)
			{
	
				// Yaw is scaled by distance. For example, an axis of 1 with xSpeed 120 and
				// distance 5 gives 12° in one frame.
				x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
				y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;			
				
				y = ClampAngle(y, yMinLimit, yMaxLimit);
			
				Quaternion rotation = Quaternion.Euler(y, x, 0);
			
				distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
				
				RaycastHit hit;
				// An obstruction pulls the camera in to it, after the clamp and stored in the field.
				// It can go below distanceMin, and the next frame starts from the shortened value.
				if (Physics.Linecast (target.position, transform.position, out hit)) 
				{
					distance =  hit.distance;
				}
				Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
				Vector3 position = rotation * negDistance + target.position;
			
				transform.rotation = rotation;
				transform.position = position;
			}
		}
	}
	
	/// <summary>
	/// Wraps the angle by at most one full turn, then clamps it.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
}
