/*
 * Runs one level of the gameplay scene from the static levelNo and carIndex chosen in the menu.
 * Start enables that level's objects, places the player at its spawn transform and runs per-level
 * setup, some of it as timed coroutines. The static flags are reset in Start; once one turns true,
 * Update shows the matching result dialog a single time per scene, and on completion it pays 500
 * coins and unlocks the next level. Task panels and pausing hold the game through Time.timeScale,
 * and functionName dispatches the names sent by the HUD and dialog buttons.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;



	public class gamePlayController : MonoBehaviour {

	public GameObject[] opponentFlyingCars;


	/// <summary>
	/// Static, so their values outlive a scene load; Start resets them to false for each level.
	/// </summary>
	public static bool isLevelComplete;
	public static bool isGameOver;
	public static bool isNext;
	public GameObject gameOverDg;
	public GameObject levelCompleteDg;
	public GameObject[] levelObjects;
	public GameObject pauseDg;
	public GameObject player;
	public Transform[] playerTransform;
	
	public GameObject taskPanel;
	public GameObject timePanel;
	public Text taskPanelText;
	
	private bool isPaused;
	/// <summary>
	/// Guards the result branches in Update so coins, the unlock and the ad calls fire once per
	/// scene.
	/// </summary>
	private bool ftAd;
	public GameObject[] aeroplaneUI;
	public GameObject gunShooter;
	public Image FadeInOutImage;
	public Camera actionCamForL7;
	public Text gameOverReasonText;
	public  static bool isTaskComplete;
	private GameObject c130;
	public GameObject camPivot;
	private Scrollbar sb;
	/// <summary>
	/// Only levels 2 and 5 set totalRingsToPass and only level 4 sets noOfCars here; being static,
	/// they otherwise carry over between loads.
	/// </summary>
	public static int noOfCars=10;
	public static int totalRingsToPass = 100;
	/// <summary>
	/// Seconds left on the countdown used by levels 2 and 6.
	/// </summary>
	private int timer=0;
	public Text timerText;
	AeroplaneController aeroplaneControls;
	string timeString;
	private TimeSpan t;
	public GameObject[] allUI;
	private GameObject arrow;
	public GameObject[] playerSelectedCar;
	public Camera actionCam;
	void Start () {

		foreach (GameObject g in allUI) {
			g.SetActive(true);
		}
		// Levels 1, 2 and 5 hide the second aeroplane UI element; resume repeats this rule.
		if (MenuController.levelNo == 1 || MenuController.levelNo == 2 || MenuController.levelNo == 5) {
			aeroplaneUI [1].SetActive (false);
		}
		// carIndex comes from the menu's vehicle list, so playerSelectedCar needs at least as many
		// entries.
		playerSelectedCar [MenuController.carIndex].SetActive (true);
		arrow = GameObject.Find ("3darrow");
		// Only levels 7 and 8 look up the Throttle scrollbar; both later set it to 0.7.
		if (MenuController.levelNo == 7|| MenuController.levelNo == 8) {
			sb = GameObject.Find ("Throttle").GetComponent<Scrollbar>();
		}
		c130 = GameObject.Find ("c130");
		// GameObject.Find only sees active objects, so c130 is fetched before being hidden; only
		// level 7 shows it again.
		c130.SetActive (false);
		isTaskComplete = false;
		Time.timeScale = 1;
		if (MenuController.levelNo == 2) {
			aeroplaneUI[1].SetActive(false);
			// 121 drops to 120 on the immediate call, showing 02:00. InvokeRepeating runs on
			// scaled time, so with timeScale 0 the countdown waits until taskResume restores it.
			timer=121;
			startTimer();
			totalRingsToPass = 3;
			taskPanel.SetActive(true);
			arrow.SetActive (false);
			Time.timeScale =0;
			if(!isGameOver || !isLevelComplete)
				InvokeRepeating("startTimer",1.0f,1.0f);
			
		}
		isNext = false;
		isPaused = false;
		ftAd=true;
		isLevelComplete = false;
		isGameOver = false;
		gameOverDg.SetActive(false);
		levelCompleteDg.SetActive(false);
		pauseDg.SetActive(false);
		// Level 1 enables its objects inside enableLevel1; every other level enables
		// levelObjects[levelNo - 1] directly.
		if (MenuController.levelNo == 1) {
			StartCoroutine("enableLevel1");
		} else {
			
			levelObjects[MenuController.levelNo - 1].SetActive(true);
		}
		if (MenuController.levelNo == 5) {
			enableLevel5();
		}
		if (MenuController.levelNo == 4) {
			StartCoroutine("enableLevel4");
		}
		if (MenuController.levelNo == 6) {
			// Starts at 149 after the direct call and counts down each second with no task panel
			// to hold it.
			timer = 150;
			startTimer();
			InvokeRepeating("startTimer",1.0f,1.0f);
		}
		if (MenuController.levelNo == 7) {
			c130.SetActive (true);
			actionCamForL7.GetComponent<SmoothLookAt>().enabled = false;
			FadeInOutImage.enabled = false;
			StartCoroutine("enableLevel7");
		}
		if (MenuController.levelNo == 8) {
			camPivot.transform.localPosition = new Vector3(-4,104,-283);
			player.SetActive(false);
			sb.value = 0.7f;
		}

		// Spawn points are indexed by levelNo - 1, matching levelObjects.
		player.transform.position = playerTransform [MenuController.levelNo - 1].transform.position;
		player.transform.rotation = playerTransform [MenuController.levelNo - 1].transform.rotation;
		// These are the levels the menu loads as build index 2; they copy the saved control choice
		// into the accelerometer steering setting.
		if (MenuController.levelNo == 3 || MenuController.levelNo == 6 || MenuController.levelNo == 9) {
			if(PlayerPrefs.GetString("controls","buttons")=="buttons"){
				RCC_Settings.instance.useAccelerometerForSteering = false;
			}
			else{
				RCC_Settings.instance.useAccelerometerForSteering = true;}
		}
		AdsManager.Instance.hideBanner();
	}

	/// <summary>
	/// Hides both aeroplane UI elements for a five second intro, then restores the first, destroys
	/// the intro camera and, one second later, sets every opponent's maximum engine power to 25.
	/// </summary>
	IEnumerator enableLevel1(){
		aeroplaneUI[0].SetActive(false);
		aeroplaneUI[1].SetActive(false);
		levelObjects[0].SetActive(true);
		yield return new WaitForSeconds(5);
		aeroplaneUI[0].SetActive(true);
		Destroy (actionCam.gameObject);
		yield return new WaitForSeconds(1);
		foreach (GameObject flyingCar in opponentFlyingCars) {
			flyingCar.GetComponent<AeroplaneController>().m_MaxEnginePower=25;
			
		}
		
		
	}

	/// <summary>
	/// Runs once directly and then every second; it counts down to 0 and only sets isGameOver on
	/// the next tick, so from 1 it shows 00:00 and the following call ends the game. Only minutes
	/// and seconds are shown, so 75 seconds reads 01:15.
	/// </summary>
	void startTimer(){
		timePanel.SetActive(true);
		if (timer>0) {
			timer-=1;
			
		} else {
			isGameOver=true;
		}
		
		
		t = TimeSpan.FromSeconds (timer);
		
		timeString = string.Format ("{1:D2}:{2:D2}",t.Hours,t.Minutes,t.Seconds,t.Milliseconds);
		timerText.text = timeString;
	}
	/// <summary>
	/// Gun stays off through the intro; after six seconds the task panel appears and time freezes.
	/// The second wait is in scaled time, so the gun returns six seconds after taskResume restores
	/// timeScale.
	/// </summary>
	IEnumerator enableLevel4(){
		
		arrow.SetActive (false);
		noOfCars = 3;
		gunShooter.GetComponent<WeaponLauncher> ().enabled = false;
		aeroplaneUI[1].SetActive(false);
		yield return new WaitForSeconds(6);
		taskPanel.SetActive(true);
		taskPanelText.text="Shoot down all enemies FlyingCars";
		foreach (GameObject UI in aeroplaneUI){
			UI.SetActive(true);
			
			
		}
		Time.timeScale=0;
		yield return new WaitForSeconds(6);
		gunShooter.GetComponent<WeaponLauncher> ().enabled = true;
		
		
		
	}
	/// <summary>
	/// Freezes time behind the task panel until taskResume, with three rings to pass.
	/// </summary>
	void enableLevel5(){
		aeroplaneUI [1].SetActive (false);
		totalRingsToPass = 3;
		Time.timeScale=0;
		taskPanel.SetActive(true);
		taskPanelText.text = "Pass Three Rings and land In C130 reach before opponents \nHint: Follow Arrow For Landing in C130";	
	}
	/// <summary>
	/// Scripted intro: the player rides the c130 frozen while fades cover the driver replacing the
	/// walking character, then is released under AI control at throttle 0.7, and after a last fade
	/// gets manual control, the arrow and the gun while the intro camera rig is destroyed.
	/// </summary>
	IEnumerator enableLevel7(){
		FadeInOutImage.enabled = true;
		GameObject walkingChar = GameObject.Find ("walkingChar");
		GameObject driver = GameObject.Find ("driver");
		GameObject trail = GameObject.Find ("Trails");
		driver.SetActive (false);
		player.transform.parent = c130.transform;
		arrow.SetActive (false);
		trail.SetActive (false);
		player.GetComponent<Rigidbody>().constraints =RigidbodyConstraints.FreezeAll;
		// Duration 0 makes the image transparent at once; the later pairs fade to opaque and back
		// over one second each.
		FadeInOutImage.CrossFadeAlpha (0, 0, false);
		yield return new WaitForSeconds(3);
		FadeInOutImage.CrossFadeAlpha (1, 1, false);
		yield return new WaitForSeconds(1);
		actionCamForL7.GetComponent<SmoothLookAt>().enabled = true;
		Destroy(walkingChar.gameObject);
		driver.SetActive (true);
		yield return new WaitForSeconds(2);
		FadeInOutImage.CrossFadeAlpha (0, 1, false);
		actionCamForL7.transform.localPosition = new Vector3 (actionCamForL7.transform.localPosition.x,actionCamForL7.transform.localPosition.y - 1.1f,actionCamForL7.transform.localPosition.z);
		yield return new WaitForSeconds(4);
		FadeInOutImage.CrossFadeAlpha (1, 1, false);
		yield return new WaitForSeconds(1);
		FadeInOutImage.CrossFadeAlpha (0, 1, false);
		SmoothLookAt camTarget = actionCamForL7.GetComponent<SmoothLookAt>();
		camTarget.target = player.gameObject.transform;
		yield return new WaitForSeconds(1);
		// Frozen constraints kept the player riding the parent c130; they are lifted just before
		// unparenting.
		player.GetComponent<Rigidbody>().constraints =RigidbodyConstraints.None;
		sb.value = 0.7f;
		player.GetComponent<AeroplaneAiControl>().enabled = true;
		player.transform.parent = null;
		yield return new WaitForSeconds(3);
		FadeInOutImage.CrossFadeAlpha (1, 1, false);
		yield return new WaitForSeconds(1);
		FadeInOutImage.CrossFadeAlpha (0, 1, false);
		trail.SetActive (true);
		arrow.SetActive (true);
		player.GetComponent<AeroplaneAiControl>().enabled = false;
		Destroy (actionCamForL7.transform.parent.gameObject);
		gunShooter.GetComponent<WeaponLauncher> ().enabled = true;
		
	}
	void Update () {
		print (totalRingsToPass);
		
		if (Input.GetKeyDown (KeyCode.I)) {
			FadeInOutImage.CrossFadeAlpha (0, 1, false);
		}
		if (Input.GetKeyDown (KeyCode.O)) {
			FadeInOutImage.CrossFadeAlpha (1, 1, false);
		}
		
		// Escape toggles pause only while no result dialog is due.
		if(Input.GetKeyDown(KeyCode.Escape)  && !isGameOver && !isLevelComplete){
			isPaused = !isPaused;
			if(isPaused){
				functionName("pause");
			}else{
				functionName("resume");
			}
		}
		// Each branch requires the other flag to be false, so if both are set neither result is
		// shown.
		if (isLevelComplete && ftAd && !isGameOver) {
			PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+500);
			ftAd = false;
			levelCompleteDg.SetActive (true);
			Time.timeScale = 0;
			// Unlocks the next level only when the newest level is finished; completing level 2
			// with levelComplete 4 leaves it at 4.
			if(MenuController.levelNo == PlayerPrefs.GetInt("levelComplete",1)){
				PlayerPrefs.SetInt("levelComplete",MenuController.levelNo+1);
			}
			foreach(GameObject g in allUI){
				g.SetActive(false);
			}

			AdsManager.Instance.Levelcomplete();
			AdsManager.Instance.showBanner ();


		} else if (isGameOver && ftAd && !isLevelComplete) {
			ftAd=false;
			gameOverDg.SetActive (true);
			Time.timeScale =0;
			// Picks the fail reason shown: time still left, or no timer shown at all, means the
			// task failed, otherwise time ran out.
			if(!isTaskComplete && (timer>0 || !timePanel.activeSelf)){
				gameOverReasonText.text = "Task Incomplete";
			}
			else{
				gameOverReasonText.text = "Time Is Over";
			}

			foreach(GameObject g in allUI){
				g.SetActive(false);
			}

			AdsManager.Instance.levelfailed();
			AdsManager.Instance.showBanner();


		}
		
	}
	/// <summary>
	/// Flips the saved scheme and the accelerometer setting together; a saved value other than
	/// buttons or tilt changes nothing.
	/// </summary>
	public void changeController(){
		if (PlayerPrefs.GetString ("controls", "buttons") == "buttons") {

			RCC_Settings.instance.useAccelerometerForSteering = true;
			PlayerPrefs.SetString("controls","tilt");
		}
		else if(PlayerPrefs.GetString ("controls", "buttons") == "tilt"){
			PlayerPrefs.SetString("controls","buttons");
			RCC_Settings.instance.useAccelerometerForSteering = false;
		}
	}
	
	
	
	
	/// <summary>
	/// Each name has its own if, so only an exact match runs.
	/// </summary>
	public void functionName(string name){
		if(name == "home"){
			
			AdsManager.Instance.ShowInterstitail();
			Application.LoadLevel(0);
		}
		if(name == "restart"){
			Application.LoadLevel(Application.loadedLevel);
		}
		if (name == "resume") {
			foreach(GameObject g in allUI){
				g.SetActive(true);
			}
			if (MenuController.levelNo == 1 || MenuController.levelNo == 2 || MenuController.levelNo == 5) {
				aeroplaneUI [1].SetActive (false);
			}


			Time.timeScale = 1;
			isPaused = false;
			pauseDg.SetActive(false);
			AdsManager.Instance.hideBanner();
		}
		
		// Closes the task panel and restores timeScale, letting the held timer and scaled
		// coroutine waits run again.
		if (name == "taskResume") {
			Time.timeScale=1;
			taskPanel.SetActive(false);
			AdsManager.Instance.hideBanner();
			
		}
		if(name == "next")
        {
			// isNext is static, so it is still set after scene 0 loads.
			isNext=true;
			Application.LoadLevel(0);
		}
		if(name == "pause")
		{
			// Pause is refused only once the level is complete and the game is not over.
			if(!isLevelComplete || isGameOver ){
				Time.timeScale = 0;
				pauseDg.SetActive(true);
				isPaused = true;
				
				
				foreach(GameObject g in allUI){
					g.SetActive(false);
				}
				AdsManager.Instance.Levelpaused();
				AdsManager.Instance.showBanner ();

			}
		}
		if (name == "more") {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
		}
	}
	public void promotionLink(string link){
		
		Application.OpenURL (link);
	}
}
