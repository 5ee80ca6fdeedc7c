using UnityEngine;

/*
* ButtonScript is a script to handle the Fire, SwitchWeapon and Zoom buttons' functions used in game.
* Fire button fires weapon, SwitchWeapon changes weapon and Zoom button zooms in and out.
* 
* Sprites needing to be changed can be done simply by assigning it the GUITexture's componenets in the Inspector panel.
* 
*/
public class ButtonScript : MonoBehaviour {

	//Which type of button is this
	//All should not be checked at a given time
	//None can be checked as well for a 'non-functional' button
	public bool FireButton = false;
	public bool SwitchWeaponButton = false;
	public bool ZoomButton = false;

	bool onlyOnce = true;

	void Start(){
		// Every ButtonScript instance runs this, so adsOnce is zeroed whenever any button in the
		// scene starts.
		switcher.adsOnce = 0;
	}
	
	/*****************************************
	 * U P D A T E    F U N C T I O N 
	 *****************************************
	 * 
	 * https://docs.unity3d.com/ScriptReference/Touch.html
	 * 
	 * Relies on a structure Touch to consist of:
	 * 		1) Fingerid
	 * 		2) Position
	 * 		3) Deltaposition
	 * 		4) rawPosition
	 * 		5) Phase
	 * 		6) Tapcount
	 *  */
	void Update(){
		//FIREBUTTON
		if (FireButton == true) {
			foreach(Touch touch in Input.touches){
				// Began and Ended each happen once per finger, so the flag keeps its value through
				// the frames between. Touches that start or end outside the button leave it
				// unchanged.
				if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Began){
					switcher.fire = true;
				}else if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Ended){
					switcher.fire = false;
				}
			}
		} 
		//SWITCHWPN BUTTON
		else if (SwitchWeaponButton == true) {
			// Reached only when FireButton is false, so with several types ticked only the first
			// in this chain acts. With none ticked, no flag is touched.
			foreach(Touch touch in Input.touches){
				if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Began){
					switcher.switch_Weapon = true;
				}else if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Ended){
					switcher.switch_Weapon = false;
				}
			}
		} 
		//ZOOMBUTTON
		else if (ZoomButton == true) {
			foreach(Touch touch in Input.touches){
				if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Began){
					switcher.zoom = true;
				}else if(GetComponent<GUITexture>().HitTest(touch.position) && touch.phase == TouchPhase.Ended){
					switcher.zoom = false;
				}
			}
			
		}
	}

	//Switches weapon
	void CallFunc(){
		switcher.switch_Weapon = true;
		switcher.switch_Weapon = false;
		print("WeaponSwitched");
	}
}
