/*
 * Represents one purchasable pack in the chip list; BuyChips fills its plan, coin and price
 * fields, and a click raises the static InAppItemSelected event with this item when anyone
 * listens.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppItem : MonoBehaviour
{
	public delegate void ItemSelected(InAppItem SelectedItem);
	public static event ItemSelected InAppItemSelected;

	public string PlanId;
	public string Coins;
	public string Price;

	public Text TextChips;
	public Text TextMoney;

	// Use this for initialization
	void Start () {
		GetComponent<Button> ().onClick.AddListener (() => {
			if (InAppItemSelected != null) {
				InAppItemSelected (this);
			}
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
