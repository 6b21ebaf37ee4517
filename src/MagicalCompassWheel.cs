/*
 * Holds the wheel's Animation component behind a static instance and restarts it with a named clip
 * on request.
 */
using UnityEngine;

public class MagicalCompassWheel : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable, so it refers to the most recently enabled wheel.
    /// </summary>
    public static MagicalCompassWheel mMagicalCompassWheel;
    public Animation WheelAnnimation;

    private void OnEnable()
    {
        mMagicalCompassWheel = this;
    }
    // Use this for initialization
    void Start ()
    {
				
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public bool isWheelPLaying
    {
        get
        {
            return WheelAnnimation.isPlaying;
        }
    }
    /// <summary>
    /// Stops any running clip first, then plays the clip with the given name, such as "newww" or a
    /// single result digit.
    /// </summary>
    public void PlayAnimation(string animationName)
    {
        if(WheelAnnimation.isPlaying)
        {
            WheelAnnimation.Stop();

        }
        WheelAnnimation.Play(animationName);
    }
}
