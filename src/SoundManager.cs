/*
 * Plays named sound effects through one AudioSource on an object that survives scene loads,
 * honouring a saved sounds setting. Each Play helper clears looping and the countdown flag before
 * calling PlaySound, which maps the name to a fixed SoundClip slot. The countdown instead loops
 * and starts only once until StopSound or another helper resets the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class SoundManager : MonoBehaviour {
	
	/// <summary>
	/// Slots are positional: 0 Button, 1 Loading, 2 Exit, 3 Bet, 4 WheelStart, 5 WheelStop, 6 Win,
	/// 7 lose, 8 Take, 9 Splash, 10 Countdown.
	/// </summary>
	public AudioClip[] SoundClip;
	AudioSource audio;
	public bool screenSize ;
	public static SoundManager mSoundManager;
	bool IsPlayingCountDown =false;

	void OnEnable(){
		// Reassigns the static instance and the AudioSource each time the object is enabled.
		DontDestroyOnLoad (gameObject);
		mSoundManager = this;
		audio = this.GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayVibrate(){
		Handheld.Vibrate();
	}

	public void PlaySplashSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("SplashSound");

	}

	public void PlayButtonSound(){
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("ButtonSound");

	}

	public void PlayLoadingSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("LoadingSound");

	}

	public void PlayExitSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("ExitSound");

	}

	public void PlayBetSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound  ("BetSound");

	}
	public void PlayWheelStartSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound  ("WheelStartSound");

	}

	public void PlayWheelStopSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("WheelStopSound");

	}

	public void PlayWinSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("WinSound");
	}

	public void PlayloseSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("loseSound");
	}

	public void PlayTakeSound()
	{
		audio.loop = false;
		IsPlayingCountDown = false;
		PlaySound ("TakeSound");
	}

	public void PlayCountdownSound()
	{
		// Repeated calls while the flag is set do nothing, so the looping clip is not restarted.
		if (!IsPlayingCountDown) {
			IsPlayingCountDown = true;
			PlaySound ("CountdownSound");
		}
	}

	public void PlaySound(string WhichSound)
	{
		// Plays only when the stored value is exactly "true"; any other stored value, or no stored
		// value, plays nothing.
		string soundValue = PlayerPrefs.GetString ("sounds");

		if (soundValue == "true") {
			try{
				// An unknown name matches no case and plays nothing, and calling PlaySound
				// directly leaves loop and the countdown flag unchanged. A SoundClip array too
				// short for a slot throws on indexing, which the catch logs.
				switch(WhichSound){
				
				case "ButtonSound":
						// The new clip replaces whatever this single source was playing.
						if(SoundClip[0] != null)
						{
							audio.clip = SoundClip[0];
							audio.Play();
						}
					break;

				case "LoadingSound":
						if(SoundClip[1] != null)
						{
							audio.clip = SoundClip[1];
							audio.Play();
						}
					break;

				case "ExitSound":
						if(SoundClip[2] != null)
						{
							audio.clip = SoundClip[2];
							audio.Play();
						}
					break;
				
				case "BetSound":
						if(SoundClip[3] != null)
						{
							audio.clip = SoundClip[3];
							audio.Play();
						}
					break;

				case "WheelStartSound":
						if(SoundClip[4] != null)
						{
							audio.clip = SoundClip[4];
							audio.Play();
						}
					break;

				case "WheelStopSound":
						if(SoundClip[5] != null)
						{
							audio.clip = SoundClip[5];
							audio.Play();
						}
					break;

				case "WinSound":
						if(SoundClip[6] != null)
						{
							audio.clip = SoundClip[6];
							audio.Play();
							
							
						}
					break;

				case "loseSound":
						if(SoundClip[7] != null)
						{
							audio.clip = SoundClip[7];
							audio.Play();
						}
					break;

				case "TakeSound":
						if(SoundClip[8] != null)
						{
							audio.clip = SoundClip[8];
							audio.Play();
						}
					break;
					
				case "SplashSound":
						if(SoundClip[9] != null)
						{
							audio.clip = SoundClip[9];
							audio.Play();
						}
					break;

				case "CountdownSound":
						if(SoundClip[10] != null)
					{
							
							audio.clip = SoundClip[10];
							audio.loop = true;
					audio.Play();
					}
					break;
				}	
			}catch(System.Exception){
					Debug.Log("Exception In sound manager sound was not loaded");
			}
		}
	}

	public void StopSound(){
		audio.loop = false;
		IsPlayingCountDown = false;
		if(audio.isPlaying){
		audio.Stop();
		}
	}
}
