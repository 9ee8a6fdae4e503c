using UnityEngine;
using System.Collections;
using System.Resources;

/// <summary>
/// Rating dialog: 4 or 5 stars leads to the store prompt, 1 to 3 stars to a feedback form; the
/// rated flag is kept in PlayerPrefs so it persists across launches.
/// </summary>
public class RateUs : MonoBehaviour {

	public static 		RateUs instance;
	public 				string iTunesAppID;
	public 				string AndroidBundleID;
	public 				string AmazonBundleID;
	public 				bool   IsAmazon;
	public static		Transform[] buttons = new Transform[2];
	public				string Name = "Game Name";
	private static      bool   OpenOnCreate = false;
	private static		string Email = "feedback@reviews.example";
	private				Transform StarsBG;
	private				Transform MailBG;

	void Awake(){

		instance = this;
		StarsBG = transform.FindChild ("StarsBG");
		MailBG = transform.FindChild ("MailBG");
		StarsBG.gameObject.SetActive (true);
		MailBG.gameObject.SetActive (false);

		// A show request made before this object existed is honoured once here; otherwise the
		// dialog starts hidden.
		if (OpenOnCreate)
			OpenOnCreate = false;
		else
			gameObject.SetActive (false);
	}

	// Use this for initialization
	void Start () {

		// if it was already set
		if (IsRated ()) {
			// Once rated, the dialog stays hidden even if a show request was queued.
			OpenOnCreate = false;
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StarOnePressed(){
		StarPressed(1);
	}

	public void StarTwoPressed(){
		StarPressed(2);
	}

	public void StarThreePressed(){
		StarPressed(3);
	}

	public void StarFourPressed(){
		StarPressed(4);
	}

	public void StarFivePressed(){
		StarPressed(5);
	}

	void StarPressed(int star){
		
		StarsBG.gameObject.SetActive (false);
		// Only 4 and 5 count as high ratings; every lower value opens the mail form.
		if (star == 5 || star == 4) {
			OpenDialog ();
		} else {
			MailBG.gameObject.SetActive (true);
		}
		// Stored so Submit can put the star count into the mail subject.
		SetUserClickedStar (star);
	}

	public void Close(){
		CloseRateDialog ();
	}

	public void Show(){
		ShowRateDialog ();
	}

	/// <summary>
	/// Shows the rate dialog
	/// </summary>
	public static void ShowRateDialog(){

		// A player who already rated never sees the dialog again.
		if (IsRated ())
			return;

		if (instance != null && instance.gameObject != null) {
			instance.gameObject.SetActive (true);
		} else
			OpenOnCreate = true;
	}

	/// <summary>
	/// Closes the rate dialog
	/// </summary>
	public static void CloseRateDialog(){

		instance.gameObject.SetActive(false);
	}

	/// <summary>
	/// Submits the review mail
	/// </summary>
	public void Submit(){
		string Message = MailBG.FindChild ("TextBox").GetComponent<UIInput> ().label.text;
		int StarsValue = UserClickedStar ();
		string starsStr = " Stars";
		// Singular for 1, and also for 0 when no star was stored.
		if (StarsValue <= 1)
			starsStr = " Star";

		string subject = StarsValue.ToString () + starsStr;
		// Escaping Name in place means a second Submit escapes the already escaped text again.
		Name = WWW.EscapeURL (Name);
		subject = WWW.EscapeURL (subject);
		Message = WWW.EscapeURL (Message);
		string URL = "http://reviews.example/php/send-mail-review.php?Email=" + Email + "&Name=" 
					+ Name + "&Subject=" + subject + "&Message=" + Message;
		WWW www = new WWW (URL);
		StartCoroutine (WaitForRequest (www));
		// Marked rated as soon as the request is sent, without waiting for its result.
		SetIsRated (true);
		Close ();
	}

	/// <summary>
	/// Determines whether the game is rated or not
	/// </summary>
	/// <returns><c>true</c> if this instance is rated; otherwise, <c>false</c>.</returns>
	public static bool IsRated(){

		// Only the value 1 counts as rated; any other stored number reads as not rated.
		int Rated = PlayerPrefs.GetInt ("Rate_Us_Done", 0);
		if (Rated == 1)
			return true;
		return false;
	}

	/// <summary>
	/// If you close the dialog on your own you need to call this function
	/// </summary>
	/// <param name="Rated">If set to <c>true</c> this user rated the game.</param>
	public static void SetIsRated(bool Rated = true){

		int value = 1;
		if (!Rated) {
			value = 0;
			// Rate buttons are shown again when the flag is cleared and hidden when it is set;
			// needs a live instance.
			instance.EnableRateButtons (true);
		} else
			instance.EnableRateButtons (false);
		PlayerPrefs.SetInt ("Rate_Us_Done", value);
	}

	/// <summary>
	/// Gets the stars value the user clicked.
	/// </summary>
	/// <returns>The user clicked star.</returns>
	public static int UserClickedStar(){
		return PlayerPrefs.GetInt ("User_Clicked_Star_On_Rate", 0);
	}

	public static void SetUserClickedStar(int value){

		PlayerPrefs.SetInt ("User_Clicked_Star_On_Rate", value);
	}

	void OpenItunesRate(){
		if (GetIOSVersion () >= 7.0f)
			Application.OpenURL("itms-apps://itunes.apple.com/app/" + iTunesAppID);
		else
			Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id="+ iTunesAppID );
	}
	
	void OpenAndroidRate(){

		if (!IsAmazon)
			Application.OpenURL ("http://play.google.com/store/apps/details?id=" + AndroidBundleID + "&reviewId=0");
		else
			Application.OpenURL ("amzn://apps/android?p=" + AmazonBundleID);
	}

	float GetIOSVersion(){

		float result = -1;
		string osVersion = SystemInfo.operatingSystem;
		osVersion = osVersion.Replace("iPhone OS ", string.Empty);
		// Only the major version is parsed, so "10.2" yields 10; if parsing fails the result is 0.
		float.TryParse(osVersion.Split('.')[0], out result);

		return result;
	}

	IEnumerator WaitForRequest(WWW www){

		yield return www;

		// check for errors
		if (www.error == null) {
		}
	}

	void OpenDialog(){
		DialogManager.Instance.SetLabel ("Yes", "No thanks", "CLOSE");
		DialogManager.Instance.ShowSelectDialog("Rate us", "Please support us by rating the game in the store ?", delegate (bool result) {

			if (result){
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					OpenItunesRate();
				else
					OpenAndroidRate();
				Close ();
			}
			else
				Close ();
		});
		// Set before the player answers, so choosing "No thanks" still counts as rated.
		SetIsRated ();
	}

	void EnableRateButtons(bool enable){

		foreach (Transform button in buttons)
			if (button != null)
				button.gameObject.SetActive (enable);
	}
}
