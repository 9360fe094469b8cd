/*
 * Handles main-menu buttons: starting play, rating, quitting, and showing the exit popup when
 * Escape is pressed.
 */
using UnityEngine;
using UnityAndroid;

public class MainUImanager : MonoBehaviour {	
	
	MobilecoreAndroid mMobilecoreAndroid;
	
	void Awake () {
	}
	
	void Start () {
		
	}
	
	public void download(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp");
	}
	
	public GameObject PopupWindow;
	public void Quit(){

		Application.Quit();
	}
	
	private void AlertButtonClicked()
	{
		PopupWindow.SetActive(true);	
	}
	
	void Update()
	{
		// Escape does not quit directly. It opens the popup, whose button can call Quit.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AlertButtonClicked();
		}
	}

	void OnPlay()
    {
		audio.Play();	
		// Loads the scene at build index 1, then shows an interstitial ad.
		Application.LoadLevel(1);
		GoogleMobileAdsDemoScript.instance.ShowInterstitial();
	}
	
	void OnRemoveAdds()
    {
		audio.Play();	
	}
	
	void OnRestore()
    {
		audio.Play();	
	}
	
	void OnShare()
    {
        Debug.Log("Shares");
	}
	
	void OnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.thisapp");
        Debug.Log("rate me");
	}
	
}
