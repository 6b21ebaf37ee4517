/*
 * Posts form-encoded requests to a backend and reports the outcome through callbacks. Each public
 * method builds a WWWForm, makes a WWW request against BaseUrl plus an optional relative path, and
 * hands it to the WaitForRequest coroutine. That coroutine waits for completion, then calls either
 * the success delegate with the response text or the failure delegate with the error string. The
 * component keeps itself alive across scene loads and exposes the last enabled instance through a
 * static field.
 */
using Purchase;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RestClient : MonoBehaviour
{
    public delegate void OnApiSuccess(string response);
    public delegate void OnApiFailure(string message);
    public static RestClient mRestClient;

    /// <summary>
    /// Relative paths are appended directly with no separator, so BaseUrl needs its trailing slash.
    /// </summary>
    public string BaseUrl = "https://game-backend.example/frontend/";
    private string UrlBuyPlan = "index.php/welcome/buy_plan";

    private string UrlClaimReferral = "referral_Add/";

	void OnEnable ()
    {
        DontDestroyOnLoad(this.gameObject);

        // Each enable overwrites the static reference, so the most recently enabled instance is
        // the one other code reaches.
        mRestClient = this;
	}

    public void GetInAppListing(string DeviceType ,OnApiSuccess Success, OnApiFailure Failure)
    {
        Debug.Log("DeviceType" + DeviceType);

        WWWForm form = new WWWForm();
        form.AddField("plan_type", DeviceType);

        WWW request = new WWW(BaseUrl, form);

        StartCoroutine(WaitForRequest(request, Success, Failure));
    }

    public void UpdatePurchasedProduct(string plan_for , string plan_id , string user_id , string coin , string amount , string reciept, OnApiSuccess Success, OnApiFailure Failure)
    {

        WWWForm form = new WWWForm();
        form.AddField("plan_for", plan_for);
        form.AddField("plan_id", plan_id);
        form.AddField("user_id",user_id);
        form.AddField("amount",amount);
        form.AddField("reciept", reciept);

        WWW request = new WWW(BaseUrl+UrlBuyPlan, form);

        StartCoroutine(WaitForRequest(request, Success, Failure));
    }

    public void ClaimReferral(string user_id, string referral_uid, string referral_code, OnApiSuccess Success, OnApiFailure Failure)
    {

        WWWForm form = new WWWForm();
        form.AddField("user_id", user_id);
        form.AddField("referral_uid", referral_uid);
        form.AddField("referral_code", referral_code);

        WWW request = new WWW(BaseUrl+ UrlClaimReferral, form);

        StartCoroutine(WaitForRequest(request, Success, Failure));
    }

    private IEnumerator WaitForRequest(WWW www, OnApiSuccess SuccessDelegate, OnApiFailure FailureDelegate)
    {
        Debug.Log(www.url);
        // Suspends the coroutine until the request finishes, so error and text are read only after
        // completion.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            string sResponse = www.text;
            Debug.Log("Response" + sResponse);
            SuccessDelegate(sResponse);
        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            FailureDelegate(www.error);
        }
        www.Dispose();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
