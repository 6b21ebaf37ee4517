/*
 * Fills a scrolling list of chip packs: ShowItems clears the content view, builds one In-app-Item
 * prefab per Purchase.Data entry, copies its store key, coin count and price into the InAppItem
 * component and its labels, then hides the loading text. The close button only hides the popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BuyChips : MonoBehaviour
{
	public Button ButtonClose;
	public Text TextLoading;

	public int PurchaseType;

	public GameObject ScrollContentView;

	public ArrayList ArrItems = new ArrayList();

	// Use this for initialization
	void Start ()	{
		ButtonClose.onClick.AddListener (() =>
		{
			SoundManager.mSoundManager.PlayButtonSound();
			gameObject.SetActive (false);
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ShowItems(ArrayList ArrInAppItems)
	{
		// The old items are destroyed, and unparented at once so the new list starts empty.
		foreach (Transform OldItem in ScrollContentView.transform)
			Destroy (OldItem.gameObject);
		ScrollContentView.transform.DetachChildren ();

		// Keeps the caller's list itself; every element must be a Purchase.Data, since the as-cast
		// result is read without a check.
		ArrItems = ArrInAppItems;
		for (int i = 0; i < ArrItems.Count; ++i) {
			Purchase.Data MyData = ArrItems [i] as Purchase.Data;
			string PlanId = MyData.store_key;
			string Coins = MyData.coins;
			string Price = MyData.plan_price;

			GameObject InAppItem = Instantiate (Resources.Load ("2-Prefabs/InAppItem/In-app-Item")) as GameObject;
			// Assigning parent keeps the world transform, so local scale is then set explicitly to
			// 0.8.
			InAppItem.transform.parent = ScrollContentView.transform;
			InAppItem.transform.localScale = new Vector3 (0.8f, 0.8f, 1);

			InAppItem MyInAppItem = InAppItem.GetComponent<InAppItem> ();
			MyInAppItem.PlanId = PlanId;
			MyInAppItem.Coins = Coins;
			MyInAppItem.Price = Price;
			MyInAppItem.TextChips.text = Coins;
			MyInAppItem.TextMoney.text = "Rs. " + Price;
		}

		TextLoading.gameObject.SetActive (false);
	}
}
