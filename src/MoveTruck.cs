/*
 * Drives the object along its local forward axis at 3 units per second for a random time. It then
 * stops for good, freezes the three tyre animators, halts any AudioSource and enables
 * RandomSpawner on fpsPlayer.
 */
using UnityEngine;

public class MoveTruck : MonoBehaviour {
	public float timer;
	public bool stop;
	public GameObject[] tyre;
	Animator anim;
	Animator anim1;
	Animator anim2;
	public GameObject fpsPlayer;
	// Use this for initialization
	void Start () {
		// The integer overload leaves out the upper bound, so the run lasts 9, 10 or 11 seconds.
		timer = Random.Range (9, 12);
		// tyre must hold at least three entries; indices 0 to 2 are each read once here.
		anim = tyre[1].GetComponent<Animator>();
		anim1 = tyre[0].GetComponent<Animator>();
		anim2 = tyre[2].GetComponent<Animator>();

	
	}
	
	// Update is called once per frame
	void Update () {
		if (!stop) {

			timer -= Time.deltaTime;
			if (timer <= 0) {
			
				stop = true;
			
				anim.speed = 0;
				anim1.speed = 0;
				anim2.speed = 0;
				fpsPlayer.GetComponent<RandomSpawner>().enabled = true;
                if (GetComponent<AudioSource>()){GetComponent<AudioSource>().Stop ();}                
			}		
		}
		if (!stop) {
		
			transform.Translate (Vector3.forward * 3 * Time.deltaTime);
		
		}
	}
}
