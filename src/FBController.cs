/*
 * Wraps the Facebook SDK for login. init starts the SDK or reactivates it, and StartFacebookLogin
 * stores a success callback and a failure callback before it requests read permissions. After
 * login, AuthCallback asks the Graph API for the user's id, names and email, and FBAPICallback
 * packs them into a dictionary that it hands to the success callback. Failures and cancellations
 * reach the failure callback with a short message. The callbacks live in instance fields, so each
 * new login call replaces the pair that the previous call set.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using Facebook.Unity;

public class FBController {
  
    private FacebookSuccessDelegate FBSuccessDelegate = null;
	private FacebookFailureDelegate FBFailureDelegate = null;

	public FBController() {}

    public void init()	{
		// FB.Init runs only while the SDK is uninitialized; later calls just log another app
		// activation.
		if(!FB.IsInitialized)
			FB.Init(InitCallback, OnHideUnity);
		else
			FB.ActivateApp();
	}

	private void InitCallback () {
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	/// <summary>
	/// Setting Time.timeScale to zero freezes time-scaled updates while the SDK overlay covers the
	/// game, and setting it to 1 restores normal speed.
	/// </summary>
	private void OnHideUnity (bool isGameShown) {
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

    //Method Start For Library
    private void AuthCallback(ILoginResult result) {
        // Any result without a logged-in user, including an error result, is reported as a
        // cancellation.
        if (FB.IsLoggedIn) {
            // AccessToken class will have session details
            var aToken = AccessToken.CurrentAccessToken;
			FB.API("/me?fields=id,first_name,last_name,email", HttpMethod.GET, FBAPICallback);
        } else {
            Debug.Log("User cancelled login");
			if(FBFailureDelegate != null){
				FBFailureDelegate("facebook login cancelled.");
			}
        }
    }
	
    private void FBAPICallback(IGraphResult result)	{
        // A Graph error returns here, so the success callback never receives partial data.
        if (!string.IsNullOrEmpty(result.Error)) {
			if(FBFailureDelegate != null){
				FBFailureDelegate("Error occurred in facebook login.");
			}
            return;
        }
        string fb_id = result.ResultDictionary.GetValueOrDefault<string>("id", false);
        string first_name = result.ResultDictionary.GetValueOrDefault<string>("first_name", false);
        string last_name = result.ResultDictionary.GetValueOrDefault<string>("last_name", false);
		string email  = result.ResultDictionary.GetValueOrDefault<string>("email", false);

        string imageUrl = string.Empty;
        // Without an id there is no picture URL, and profilePicURL is sent as an empty string.
        if (!string.IsNullOrEmpty(fb_id)) {
            imageUrl = "https://graph.facebook.com/" + fb_id + "/picture?type=large&return_ssl_resources=1";
        }

        if(FBSuccessDelegate != null){
            Dictionary<string, string> dicUserData = new Dictionary<string, string>();
            // These keys match the GameModel constants KEY_userName, KEY_facebookID,
            // KEY_profilePicURL, KEY_email and KEY_userType.
            dicUserData.Add("userName", first_name +" "+ last_name);
            dicUserData.Add("facebookID", fb_id);
            dicUserData.Add("profilePicURL", imageUrl);
            dicUserData.Add("email", email);
            dicUserData.Add("userType", "Facebook");
            FBSuccessDelegate(dicUserData);
        }
    }

    private void FacebookLogin() {
        var perms = new List<string>() { "public_profile", "email", "user_friends" };
        FB.LogInWithReadPermissions(perms, AuthCallback);
    }

    public void StartFacebookLogin(FacebookSuccessDelegate SuccessDelegate, FacebookFailureDelegate FailureDelegate) {
        FBSuccessDelegate = SuccessDelegate;
        FBFailureDelegate = FailureDelegate;
        FacebookLogin();
    }
    //Method Finished For Library

    public delegate void FacebookSuccessDelegate(System.Collections.IDictionary DicUserData);
    public delegate void FacebookFailureDelegate(string message);

    public static void FbShare(string Url, string Title, string description) {
        FB.Mobile.AppInvite(new Uri("https://play.google.com/store/apps/details?id=com.melrotec.byteaway"));
    }
}
