/*
 * Runs the main menu. Start restores normal time, reopens the mode panel when the next-level flag
 * is set, and unlocks level buttons from saved PlayerPrefs flags. Panels are shown and hidden by
 * playing their TweenAlpha forward or in reverse. A level button stores its number in the static
 * level field and starts a coroutine that shows the loading panel, makes the ad calls, waits three
 * seconds and loads that level's scene. Escape fades in the quit panel, and YesNo then quits or
 * hides it.
 */
using UnityEngine;
using System.Collections;
using RAIN.Core;
using RAIN.BehaviorTrees;

public class Main : MonoBehaviour {
	public static int level;
	public GameObject prloader;
	public GameObject LoadingPanel;
	public UIPanel start;
	public UIPanel levelType;
	public UIPanel defend;
	public UIPanel  timetrial;
	public UIPanel  levelScreen;
	public UILabel lbltext;
	public UILabel lbl2txt;
	public UISprite[] buttons;
	public UIPanel quitpanel;

	float timer;

	int once;

	void Start () {
		
		Time.timeScale = 1;

		// The flag is cleared right after it is read, so the mode panel is forced open only on the
		// first menu load after it is set.
		if(switcher.IsNextLevelClick){
			switcher.IsNextLevelClick = false;
			levelType.alpha = 1;
		}
		timer = 20;
		level = 0;
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install every button stays
		// locked with its collider disabled.
		if(PlayerPrefs.GetInt("Level2Unlocked") == 1)
		{
			buttons[0].GetComponent <BoxCollider>(). enabled = true;
			buttons[0].spriteName = "BUttons_18";}
		if(PlayerPrefs.GetInt("Level3Unlocked") == 1)
		{	
			buttons[1].GetComponent <BoxCollider>().enabled = true;
			buttons[1].spriteName = "BUttons_20";}
		if(PlayerPrefs.GetInt("Level4Unlocked") == 1)
		{
			buttons[2].GetComponent <BoxCollider>().enabled = true;
			buttons[2].spriteName = "BUttons_22";}
		if(PlayerPrefs.GetInt("Level5Unlocked") == 1)
		{
			buttons[3].GetComponent <BoxCollider>().enabled = true;
			buttons[3].spriteName = "BUttons_36";}
		if(PlayerPrefs.GetInt("Level7Unlocked") == 1)
		{
			buttons[4].GetComponent <BoxCollider>().enabled = true;
			buttons[4].spriteName = "BUttons_18";}
		if(PlayerPrefs.GetInt("Level8Unlocked") == 1)
		{	
			buttons[5].GetComponent <BoxCollider>().enabled = true;
			buttons[5].spriteName = "BUttons_20";}
		if(PlayerPrefs.GetInt("Level9Unlocked") == 1)
		{
			buttons[6].GetComponent <BoxCollider>().enabled = true;
			buttons[6].spriteName = "BUttons_22";}
		if(PlayerPrefs.GetInt("Level10Unlocked") == 1)
		{
			buttons[7].GetComponent <BoxCollider>().enabled = true;
			buttons[7].spriteName = "BUttons_36";
		}
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			quitpanel.GetComponent<TweenAlpha>().PlayForward();
		}
	}
	

	/// <summary>
	/// The button's GameObject name selects the action, so renaming a button in the scene quietly
	/// disconnects it. Each coroutine name given as a string must match a method name below
	/// exactly.
	/// </summary>
	public void loadLevel(UISprite button)
	{
		if (button.name == "1") {
			 	StartCoroutine("LoadLevel1");
				
				// StartCoroutine runs the coroutine only up to its first yield, so level is set
				// well before the scene load three seconds later.
				level = 1;
				}
			
		if (button.name == "2") {
			
			StartCoroutine("LoadLevel2");
			
			level = 2;
				
			
		}
		if (button.name == "3") {
				StartCoroutine("LoadLevel3");

			level = 3;

			
		}
		if (button.name == "4") {
	
			StartCoroutine("LoadLevel4");
			
			level = 4;
			
		}
		if (button.name == "5") {
		
			StartCoroutine("LoadLevel5");
			
			level = 5;
			
		}	
		if (button.name == "6") {
				StartCoroutine("LoadLevel6");

			level = 6;

		}	
		if (button.name == "7") {
		
			StartCoroutine("LoadLevel7");
		
						level = 7;

		}	
		if (button.name == "8") {
		
			StartCoroutine("LoadLevel8");

			level = 8;
			
		}	
		if (button.name == "9") {
		
			StartCoroutine("LoadLevel9");

			level = 9;
			
		}	
		if (button.name == "10") {
		
			StartCoroutine("LoadLevel10");
			
			level = 10;
			
		}
		// Each mode panel is reversed only when its alpha is exactly 1, so a panel caught mid-fade
		// is left as it is.
		if (button.name == "back") {
			if(defend.alpha == 1){
			defend.GetComponent<TweenAlpha>().PlayReverse();		}
				if(timetrial.alpha == 1){
				timetrial.GetComponent<TweenAlpha>().PlayReverse();	}
			levelType.GetComponent<TweenAlpha>().PlayForward();
			AdsScript.ShowStartApp();
		}


		
	}
	/// <summary>
	/// Level n loads build index n + 1; for example, button "1" loads scene 2 and button "10" loads
	/// scene 11. The two waits give 1 s before the second ad call and 3 s in total before loading.
	/// </summary>
	IEnumerator LoadLevel1()
	{
		LoadingPanel.SetActive(true);	
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (2);
	}
	
	IEnumerator LoadLevel2()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (3);
		

	}
	
	
	IEnumerator LoadLevel3()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (4);
		
	}


	IEnumerator LoadLevel4()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (5);
		
	}
	
	
	IEnumerator LoadLevel5()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (6);
		
	}


	IEnumerator LoadLevel6()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (7);
		
	}
	IEnumerator LoadLevel7()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (8);
		
	}

	IEnumerator LoadLevel8()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (9);
		
	}

	IEnumerator LoadLevel9()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (10);
		
	}
	IEnumerator LoadLevel10()
	{
		LoadingPanel.SetActive(true);
		AdsScript.ShowBothBottomNativeAds();
		yield return new WaitForSeconds(1f);
		AdsScript.ShowAdmob();
		yield return new WaitForSeconds(2f);
		Application.LoadLevel (11);
		
	}


	/// <summary>
	/// Hiding the panel by setting alpha directly leaves its tween played forward, so the next
	/// Escape can play it forward again.
	/// </summary>
	public void YesNo(UISprite button)
	{
		if (button.name == "Yes") {

			Application.Quit();
		
		}
		if (button.name == "No") {
		
			quitpanel.alpha = 0;
		}
	}
	public void LevelTypeSelection()
	{
		start.alpha = 0;
		levelType.GetComponent<TweenAlpha>().PlayForward();
	}
	
		public void Morelink() {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	public void OnRateUsClick() {

		Application.OpenURL ("market://details?id=com.example.commando.war.killer.assassin.free");

	}

	/// <summary>
	/// The level type panel is hidden at once with no fade while the chosen mode panel fades in.
	/// Only TimeTrial rewrites the objective label.
	/// </summary>
	public void levelSelection(UISprite button)
	{		
		levelType.alpha  =  0;	
		if (button.name == "Defend") {
			defend.GetComponent<TweenAlpha>().PlayForward();

		}
		if (button.name == "TimeTrial") {
			lbl2txt.text = "Objective(s): Survive the enemy attack";
			timetrial.GetComponent<TweenAlpha>().PlayForward();
		}
	
	}	


	public void finished(){
	prloader.GetComponent<PreloadSceneProgressBar>().enabled = true;
				
		
	}
	
}
