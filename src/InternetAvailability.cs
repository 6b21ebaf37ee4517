/*
 * Checks whether a web page can be reached by running a WWW request in a coroutine, and records
 * the result in isInternet. OnEnable publishes the instance as mInternetAvailability and keeps it
 * across scene loads.
 */
using System.Collections;
using UnityEngine;
using System;

public class InternetAvailability : MonoBehaviour {
    private bool isInternet = true;
    public static InternetAvailability mInternetAvailability;

    private void OnEnable() {
        DontDestroyOnLoad(gameObject);
        mInternetAvailability = this;
    }
    public bool IsInternetAvailable {
        get {
            return true;
        }
    }
    public void InternetCheck() {
        try {
            WWW www = new WWW("https://www.google.com");
            StartCoroutine(CheckConnection(www));
        }
        catch (Exception) {
            isInternet = false;
        }
    }
    public IEnumerator CheckConnection(WWW www) {
        // Yielding the request waits until it finishes, so the error check sees the final result.
        yield return www;
        if (www.error != null) {
            isInternet = false;

        }
        else {
            isInternet = true;
        }
    }
}
