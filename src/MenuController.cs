/*
 * Drives the main menu scene: it switches dialogs and the main menu buttons, cycles vehicle
 * previews, sells cars for coins and picks which gameplay scene to load. Progress lives in
 * PlayerPrefs: "levelComplete" holds the highest reached level, "totalCoins" the balance, and
 * "carNo" plus an index marks an owned car with "unlock". The static carIndex and levelNo carry
 * the chosen car and level into gamePlayController after the scene load. Back navigation goes
 * through onBack, which closes the coin warning first, then steps from level selection back to
 * vehicle selection, and otherwise closes every dialog.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;





public class MenuController : MonoBehaviour {

   
	public static string RewardToGive = string.Empty;
	public GameObject[] mainMenuButtons;
	public GameObject[] sounds;
	public GameObject[] vehicles;
	public int[] carSpeed;
	public int[] carbrake;
	public int[] carSteer;
	public Image tick;
	public GameObject[] socialMediaRewardButtons;
	public Image[] dashBoardFillBars;
	/// <summary>
	/// Static so the choice outlives the scene load; the same index is used for vehicles, carsPrice
	/// and the "carNo" keys, so those must line up entry by entry.
	/// </summary>
	public  static int carIndex;
	public GameObject vehicleSelectionDg;
	public GameObject settingDg;
	public GameObject quitDg;
	public GameObject socialMediaDg;
	public GameObject levelSelectionDg;
	public GameObject fb;
	public Text timerText;

	private TimeSpan timer;
	public GameObject notEnoughCoins;
	public Slider valume;
	private bool isQuit;
	public GameObject[] levelLockButtons;
	/// <summary>
	/// One-based level number; levelObjective and levelLockButtons are read at levelNo - 1.
	/// </summary>
	public static int levelNo;
	/// <summary>
	/// Static so the static updateTotalCoins can reach it; it is only assigned in Start, so Start
	/// must run before updateTotalCoins writes to it.
	/// </summary>
	public static Text totalCoinsText;
	public  GameObject[] levelObjective;
	public GameObject buyButton;
	public int[] carsPrice;
	public Text carsPriceText;
	public GameObject levelSelectButton;
	public GameObject rewardButton;
	public GameObject loadingImage;

	/// <summary>
	/// Static, so it keeps its value across scene loads in one run; only the first menu load shows
	/// the loading screen and its timed interstitial.
	/// </summary>
	static bool splashAd = true;



	void Start () {
		// The gameplay scene pauses by setting timeScale to 0 and can return here while paused;
		// WaitForSeconds in loading would never finish at scale 0.
		Time.timeScale = 1;
		if (splashAd==true) {
			loadingImage.SetActive (true);
			StartCoroutine ("loading");
			splashAd = false;
		} else {
			loadingImage.SetActive (false);
		
		}
		levelSelectButton.SetActive (true);
		foreach (GameObject o in levelObjective) {
			o.SetActive(false);
		
		}
		// A fresh install reads 1, so levelObjective[0] is shown.
		levelNo = PlayerPrefs.GetInt ("levelComplete", 1);
		levelObjective [levelNo - 1].SetActive (true);
		totalCoinsText = GameObject.Find ("totalCoinsText").GetComponent<Text>();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Car 0 is marked owned on every start, so it can always be selected without buying.
		PlayerPrefs.SetString ("carNo0", "unlock");
		
		valume.value =  PlayerPrefs.GetFloat("volume",1);
		isQuit = false;
		buyButton.SetActive (false);
		updateTotalCoins ();
		dashBoardUpdate ();
		foreach (GameObject g in vehicles) {
			g.SetActive(false);
		}
		// Reapplies the saved scheme through menuButtons so the tick moves to match; a saved
		// "buttons" maps to the joystick option.
		if (PlayerPrefs.GetString ("controls", "buttons") == "buttons") {
			menuButtons ("joystick");
		}
		else {
			menuButtons ("tilt");
		}
		print (PlayerPrefs.GetString ("controls"));
		print (PlayerPrefs.GetInt ("levelComplete",1));
		// Hides the lock on each reached level: with levelComplete 3 it clears indexes 0, 1 and 2.
		for (int i=0; i<=PlayerPrefs.GetInt ("levelComplete",1)-1; i++) {
			levelLockButtons[i].SetActive(false);
		}
		AdsManager.Instance.showBanner ();
	



	}

	/// <summary>
	/// Keeps the loading image up for five seconds, shows an interstitial, then removes the image
	/// one second later.
	/// </summary>
	IEnumerator loading()
	{
		yield return new WaitForSeconds (5);
		AdsManager.Instance.ShowInterstitail();
		yield return new WaitForSeconds (1);
		loadingImage.SetActive (false);



	}
	


	void Update () {
	
		// Volume is applied and saved every frame, so slider changes persist without a separate
		// save step.
		AudioListener.volume = valume.value;
		PlayerPrefs.SetFloat("volume",valume.value);
	
		// Escape first closes an open dialog; with none open it toggles the quit dialog, and
		// isQuit tracks whether that dialog is showing.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(notEnoughCoins.activeSelf || levelSelectionDg.activeSelf || settingDg.activeSelf || vehicleSelectionDg.activeSelf || socialMediaDg.activeSelf){
				onBack();
			}
			
			
			else
			{
				
				isQuit = !isQuit;
				if(isQuit){
					AdsManager.Instance.Levelquit();
					quitDg.SetActive(true);
					hideMainMenuButtons();
				}
				else{
					onBack();
				}
				
			}
		}
	}
	/// <summary>
	/// Wraps carIndex around the vehicle list: with 4 vehicles, right from 3 gives 0 and left from
	/// 0 gives 3. Any other name keeps the index but still redraws the current car.
	/// </summary>
	public void leftRightButton(string buttonName){
		foreach (GameObject g in vehicles) {
			g.SetActive(false);
		}
		
		if (buttonName=="right") {

			if(carIndex<vehicles.Length-1){
				carIndex++;
			}
			else{
				carIndex = 0;
			}
			carsPriceText.text = carsPrice [carIndex].ToString ();

		}
		if (buttonName == "left") {
			if(carIndex>0){
				carIndex--;
			}
			else{
				carIndex = vehicles.Length-1;
			}
					
			carsPriceText.text = carsPrice [carIndex].ToString ();

		
						
		}
		// The select button's interactability and the buy button then follow the ownership flag of
		// the newly shown car.
		vehicles [carIndex].SetActive (true);
		dashBoardUpdate ();
		carUnlockUpdate ();
		checkBuyButton ();
		if(AdsManager.Instance.isRewardedVideoReady()){
			
			rewardButton.SetActive(true);
		}
		else{
			rewardButton.SetActive(false);
			
		}


	}
	/// <summary>
	/// Each name is tested by its own if, so only an exact match runs and an unknown name does
	/// nothing.
	/// </summary>
	public void menuButtons(string ButtonName){
		// Also reached from onBack when leaving level selection, which is why it hides that
		// dialog.
		if (ButtonName == "play") {
			vehicleSelectionDg.SetActive(true);
			hideMainMenuButtons();
			vehicles[carIndex].SetActive(true);
			levelSelectionDg.SetActive(false);
		
			dashBoardUpdate ();
			notEnoughCoins.SetActive (false);
			if(AdsManager.Instance.isRewardedVideoReady()){
				
				rewardButton.SetActive(true);
			}
			else{
				rewardButton.SetActive(false);
				
			}

			AdsManager.Instance.showBanner();
		}
		// Moves from vehicle selection to level selection.
		if (ButtonName == "carSelect") {
			vehicleSelectionDg.SetActive (false);
			hideMainMenuButtons ();
			levelSelectionDg.SetActive (true);
			if(AdsManager.Instance.isRewardedVideoReady()){
				
				rewardButton.SetActive(true);
			}
			else{
				rewardButton.SetActive(false);
				
			}
			AdsManager.Instance.hideBanner ();
		}
		if (ButtonName == "setting") {

			settingDg.SetActive(true);
			hideMainMenuButtons();
			AdsManager.Instance.showBanner();
		}
		if (ButtonName == "more") {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en");
		}
		if (ButtonName == "rateUs") {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}

		if (ButtonName == "quit") {
			quitDg.SetActive(true);
			hideMainMenuButtons();
			isQuit = true;
			AdsManager.Instance.Levelquit();
			AdsManager.Instance.showBanner();
		
		}
		
		if (ButtonName == "getCoins") {
			socialMediaDg.SetActive(true);
			hideMainMenuButtons();
		}
		// The tick's x marks the chosen control, -131 for buttons and 20 for tilt, while y and z
		// stay as they are.
		if (ButtonName == "joystick") {
			PlayerPrefs.SetString("controls","buttons");
			tick.rectTransform.localPosition = new Vector3(-131,tick.rectTransform.localPosition.y,tick.rectTransform.localPosition.z);
			
		}
		
		if (ButtonName == "tilt") {
			PlayerPrefs.SetString("controls","tilt");
			tick.rectTransform.localPosition = new Vector3(20,tick.rectTransform.localPosition.y,tick.rectTransform.localPosition.z);
		}
		if(ButtonName == "rewardButton"){
			if(AdsManager.Instance.isRewardedVideoReady()){
				AdsManager.Instance.ShowRewardedUnityADS();
			}
				
			
		}
		
		if (ButtonName == "carUnlock") {
			
		}
		if (ButtonName == "dailyReward") {
			
		}
		// These three names share the same back path that Escape uses.
		if (ButtonName == "no" || ButtonName == "back" ||ButtonName =="ok") {
			onBack();
			
		}
		if (ButtonName == "yes") {
			
			Application.Quit();
			
		}


		if (ButtonName == "select") {
			

		}

	}
	private void onBack(){
		if(notEnoughCoins.activeSelf){
			notEnoughCoins.SetActive(false);
		}
		else if(levelSelectionDg.activeSelf){
			menuButtons ("play");
		}
		else{
			isQuit=false;
			quitDg.SetActive(false);
			quitDg.SetActive(false);
			vehicleSelectionDg.SetActive(false);
			levelSelectionDg.SetActive(false);
		 	showMainMenuButton();
			foreach (GameObject g in vehicles) {
				g.SetActive(false);
			}
			settingDg.SetActive(false);
			socialMediaDg.SetActive(false);
			showMainMenuButton();
			AdsManager.Instance.showBanner();
		}
		
	}
	/// <summary>
	/// Levels 3, 6 and 9 load build index 2 and every other level loads index 1; the loading image
	/// goes up first so it covers the load.
	/// </summary>
	public void selectScene(){
		loadingImage.SetActive(true);
		AdsManager.Instance.levelfailed ();
			
		
		

		
		
		if (levelNo == 3 || levelNo == 6 || levelNo == 9) {
			Application.LoadLevel (2);
		} else {
			Application.LoadLevel (1);
		}
		
		AdsManager.Instance.hideBanner();

	}

	public void promotionLink(string link){
		
		Application.OpenURL (link);
	}
	/// <summary>
	/// Shows the tapped level's objective and enables the select button only for a reached level;
	/// picking level 4 with levelComplete 3 hides it.
	/// </summary>
	public void levelSelection(int level){
		foreach (GameObject g in levelObjective) {
			g.SetActive(false);
		}
		levelNo = level;
		levelObjective [levelNo - 1].SetActive (true);
		if (levelNo <= PlayerPrefs.GetInt ("levelComplete", 1)) {
			levelSelectButton.SetActive (true);		
		} else {
			levelSelectButton.SetActive (false);
		}

		
	}

	private void showMainMenuButton(){
		
		
		foreach (GameObject g in mainMenuButtons) {
			g.SetActive(true);
			
			
			
		}
		
	}
	private void hideMainMenuButtons(){
		
		
		foreach (GameObject g in mainMenuButtons) {
			g.SetActive(false);
			
			
			
		}
		
	}
	void dashBoardUpdate(){

	}
	/// <summary>
	/// Deducts the price and marks the car owned only when the saved balance covers it, so a
	/// balance of 1200 and a price of 1000 leaves 200; otherwise the not-enough-coins dialog opens,
	/// which onBack closes first.
	/// </summary>
	public void buyCar(){
		if (PlayerPrefs.GetInt ("totalCoins") >= carsPrice [carIndex]) {
			PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins") - carsPrice[carIndex]);
			PlayerPrefs.SetString("carNo"+carIndex,"unlock");
			updateTotalCoins();
			carUnlockUpdate();
			checkBuyButton ();
		}
		else{
			notEnoughCoins.SetActive(true);
		}
	}
	
	/// <summary>
	/// Writes only while build index 0 is loaded, so calls from other scenes do nothing.
	/// </summary>
	public static void updateTotalCoins(){
		
		if (Application.loadedLevel == 0) {
			totalCoinsText.text = string.Empty + PlayerPrefs.GetInt ("totalCoins");
		}
	}
	/// <summary>
	/// Finds the object named "select" on each call and lets it be pressed only for an owned car;
	/// it reads the static carIndex, so no instance is needed.
	/// </summary>
	public static void carUnlockUpdate(){
		
		Button buyButton = GameObject.Find ("select").GetComponent<Button> ();
		

		if (PlayerPrefs.GetString ("carNo" + carIndex, "locked") == "unlock") {
			
			buyButton.interactable = true;
		} else {

			buyButton.interactable = false;
		}

	}
	/// <summary>
	/// The buy button shows exactly when the select button is disabled, both decided by the same
	/// "carNo" flag.
	/// </summary>
	void checkBuyButton(){
		if (PlayerPrefs.GetString ("carNo" + carIndex, "locked") == "unlock") {
			
			buyButton.SetActive(false);
		} else {
			buyButton.SetActive(true);
		}

	}




}
