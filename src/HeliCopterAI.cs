/*
 * Flies a helicopter around a loop of three waypoints, spawns a pair of enemies at each visit to
 * point[2], and removes the helicopter after a set number of loops in certain scenes. Update does
 * three things in order: the removal check, the waypoint checks (skipped while the pause timer
 * runs), and then the move and turn toward currentPoint. The flags point1, togglePosition and once
 * keep track of which leg is under way from one frame to the next.
 */
using UnityEngine;

public class HeliCopterAI : MonoBehaviour {
	public Transform[] point;
	Transform currentPoint;
	public bool point1;
	public bool togglePosition;
	public bool stop;
	public float timer;
	public GameObject[] enemy;
	public GameObject[] spawner;
	bool once;
	int count = 0;
	void Start ()
	{
		


	}
	
	void Update ()
	{
		if (Application.loadedLevelName == "Level-04" || Application.loadedLevelName == "Level-08") {
			// count becomes 1 on the opening leg and goes up by one on each return to point[1].
			// The path runs start (1), spawn, return (2), spawn, return (3), so these scenes allow
			// two spawn waves and the next group allows three.
			if (count == 3) {
			
				Destroy (gameObject);
			
			}
		}
		if(Application.loadedLevelName == "Level-05" || Application.loadedLevelName == "Level-09" || Application.loadedLevelName == "Level-10")
		{
			if (count == 4) {
				
				Destroy (gameObject);
				
			}
		}

		// While stop is set the waypoint checks are skipped, but the movement at the end still
		// runs, so the helicopter flies to its new target and hovers there until the timer ends.
		if (stop) {

			timer -= Time.deltaTime;
			if (timer <= 0) {
				stop = false;
			}		}

		if (!stop) {
		
			if (point1 == false) {
			
				// This runs once, because nothing here clears point1.
				if (Mathf.RoundToInt (transform.position.x) != Mathf.RoundToInt (point [0].position.x)) {
					
					if (Mathf.RoundToInt (transform.position.z) != Mathf.RoundToInt (point [0].position.z)) {
						
						count = count + 1;
						currentPoint = point [0];						
				
						point1 = true;
					}
				}
			}
		if (Mathf.RoundToInt (transform.position.x) == Mathf.RoundToInt (point [0].position.x)) {
			
			if (Mathf.RoundToInt (transform.position.z) == Mathf.RoundToInt (point [0].position.z)) {
				currentPoint = point [1];
				togglePosition = false;
				once = false;
				}
			}

		if (Mathf.RoundToInt (transform.position.x) == Mathf.RoundToInt (point [1].position.x)) {

			if (Mathf.RoundToInt (transform.position.z) == Mathf.RoundToInt (point [1].position.z)) {


			
					// togglePosition marks the outbound pass (10 s pause, then on to point[2])
					// apart from the return pass (15 s pause, count goes up, then back to
					// point[0]).
					if (togglePosition == false) {
						stop = true;
						timer = 10;
						currentPoint = point [2];
					} 
					if (togglePosition) {
						stop = true;
						timer = 15;
						count = count + 1;

						currentPoint = point [0];
					}
				

			}
		}


			if (Mathf.RoundToInt (transform.position.x) == Mathf.RoundToInt (point [2].position.x)) {
			
				if (Mathf.RoundToInt (transform.position.z) == Mathf.RoundToInt (point [2].position.z)) {
				currentPoint = point [1];
				togglePosition = true;
				
					// once is reset only at point[0], so each loop spawns a single pair even if
					// the helicopter stays at point[2] for many frames.
					if (once == false) {
						Instantiate (enemy [0], spawner [0].transform.position, Quaternion.identity);
						Instantiate (enemy [1], spawner [1].transform.position, Quaternion.identity);
						once = true;

					}		
				}
			}
		}
		transform.position = Vector3.MoveTowards (transform.position, currentPoint.position, 8 * Time.deltaTime);	


		// Setting the target to the helicopter's own height makes it turn only about the vertical
		// axis.
		var targetRotation= Quaternion.LookRotation(new Vector3(currentPoint.position.x,transform.position.y,currentPoint.position.z) - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime);
	}
}
