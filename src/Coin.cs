using UnityEngine;
using UnityEngine.UI;
public class Coin : MonoBehaviour
{
	public Text CoinText;
	// Use this for initialization
	void OnEnable()
	{
		// Assumes the first child holds the Text label; fetched on every enable.
		CoinText = transform.GetChild(0).GetComponent<Text>();
	}
}
