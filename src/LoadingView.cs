using UnityEngine;
using UnityEngine.UI;

public class LoadingView : MonoBehaviour
{
	public Text loadingText;
	public Image loadingImage;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate()
	{
		// A lerp factor of 1 jumps straight to the target, so this turns the image 10 degrees each
		// fixed step.
		loadingImage.transform.rotation = Quaternion.Lerp (loadingImage.transform.rotation, Quaternion.Euler (0, 0, loadingImage.transform.rotation.eulerAngles.z - 10), 1);
	}
}
