/*
 * Starts the Facebook SDK on Awake, activating the app at once if it is already initialized or
 * from the Init callback otherwise. Share posts a store link with a title, text and image, and the
 * rate button opens the store page.
 */
using UnityEngine;
using Facebook.Unity;
using System;

public class RateButton : MonoBehaviour {

	//Initialize
	void Awake() {
		//Check active
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
			print("Active FB APP");
		}
		//Dont Active
		else
		{
			FB.Init(delegate ()
			{
				FB.ActivateApp();
				print("Active FB APP");
			});
		}
	}
	//Share
	public void Share(){

		Uri uri = new  Uri("https://play.google.com/store/apps/details?id=com.example.minigames");
		Uri photoUri = new Uri("https://cdn.example/share-icon.png");
		FB.ShareLink(
			uri, 
			"Mini 3D Games", 
			"Most popular gameplay in 1 game", 
			photoUri,
			callback:OnShare);


	}
	private void OnShare(IShareResult result)
	{
		// Cancel or error is checked first, so PostId is read only from a successful share.
		if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
		{
			Debug.Log("Share link error: " + result.Error);
		} 
		else if (!string.IsNullOrEmpty(result.PostId))
		{
			// Print post identifier of the shared content
			Debug.Log(result.PostId);
		} 
		else
		{
			// Share succeeded without postID
			Debug.Log("Share success");
		}
	}

	//Rate Apps
	public void OnRateButtonClick () {
		Application.OpenURL ("market://details?id=com.example.minigames");
	}

}
