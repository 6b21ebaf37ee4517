/*
 * Animates a logo: Start launches one coroutine that spins the wheel image every frame and another
 * that sets every dot image to the same Resources sprite whenever a counter passes 0.5,
 * alternating between two sprites. Both loops poll private flags that the public stop methods set,
 * and stopping the wheel also ends the dot loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AppLogoMain : MonoBehaviour
{
	public Image ImageWheel;
	public Image[] ArrImageDot;

	private float ElapsedTimeDot;

	private int ImageIndex;

	private bool IsStopDotAnimated;
	private bool IsStopWheelAnimated;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (RotateWheel ());
		StartCoroutine (AnimateDot ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator RotateWheel()
	{
		while (!IsStopWheelAnimated) {
			ImageWheel.transform.Rotate (new Vector3 (0, 0, -10));

			yield return null;
		}
	}

	IEnumerator AnimateDot()
	{
		// Checks both flags, so StopWheelAnimation ends this loop too; no code clears the flags,
		// so a stopped loop stays stopped.
		while (!IsStopWheelAnimated && !IsStopDotAnimated) {
			if (ElapsedTimeDot > 0.5f) {
				ElapsedTimeDot = 0;

				string ImagePath;
				// ImageIndex starts at 0, so the first swap loads the glow sprite and later swaps
				// alternate with the single-bulb sprite.
				if (ImageIndex == 0) {
					ImageIndex = 1;
					ImagePath = "1-Texture/Resources_new/light_glow";
				} else {
					ImageIndex = 0;
					ImagePath = "1-Texture/Resources_new/bulg_single";
				}

				for (int i = 0; i < ArrImageDot.Length; i++) {
					ArrImageDot [i].sprite = Resources.Load<Sprite> (ImagePath);
				}
			}

			// The counter grows by the fixed timestep once per rendered frame, so a swap comes
			// after a set number of frames.
			ElapsedTimeDot += Time.fixedDeltaTime;
			yield return null;
		}
	}

	public void StopDotAnimation()
	{
		IsStopDotAnimated = true;
	}

	public void StopWheelAnimation()
	{
		IsStopWheelAnimated = true;
	}
}
