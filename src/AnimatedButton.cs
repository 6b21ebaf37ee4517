using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spins the wheel image and, once started, flips the title button every second.
/// </summary>
public class AnimatedButton : MonoBehaviour
{
	public Image ImageWheel;
	public Button ButtonTitle;

	private bool IsStopWheelAnimated;
	private bool IsStopTextFlipAnimation;

	private float ElapsedTimeTextFlipLoop = 3f;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (RotateWheel ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	IEnumerator RotateWheel ()
	{
		while (!IsStopWheelAnimated) {
			// Rotation is per frame, so the spin speed follows the frame rate.
			ImageWheel.transform.Rotate (new Vector3 (0, 0, -10));

			yield return null;
		}
	}

	public void StopWheelAnimation()
	{
		IsStopWheelAnimated = true;
	}

	public void StartTextFlipAnim()
	{
		StartCoroutine (LoopTextFlip ());
	}

	public void StopTextFlipAnim()
	{
		IsStopTextFlipAnimation = true;
	}

	IEnumerator LoopTextFlip()
	{
		while (!IsStopTextFlipAnimation) {
			// Starts at 3 so the first flip fires on the very first pass.
			if (ElapsedTimeTextFlipLoop > 1f) {
				ElapsedTimeTextFlipLoop = 0;
				StartCoroutine (FlipText ());
			}

			// Counts frame time, so a flip comes every second at any frame rate.
			ElapsedTimeTextFlipLoop += Time.deltaTime;
			yield return null;
		}
	}

	IEnumerator FlipText()
	{
		Quaternion fromAngle = ButtonTitle.transform.rotation;
		Quaternion toAngle = Quaternion.Euler (ButtonTitle.transform.eulerAngles + new Vector3 (180, 0, 0));
		// A flip lasts 0.3 s and ends exactly on the target angle.
		for (float t = 0f; t < 1f; t += Time.deltaTime / .3f) {
			ButtonTitle.transform.rotation = Quaternion.Lerp (fromAngle, toAngle, t);

			yield return null;
		}
		ButtonTitle.transform.rotation = toAngle;
	}
}
