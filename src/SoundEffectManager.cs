/*
 * Plays match sound effects through one scene-level instance. Awake keeps the first instance and
 * destroys later copies. Start stops the background music and starts the crowd loop. Each play
 * method runs only when the sound setting is on, while the stop methods always stop.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {

	public AudioSource crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	public AudioSource heartBeatSound; 
	public AudioClip bellSoundClip;
	public AudioClip[] deathSoundClip;

	// singletone variable / instance
	private static SoundEffectManager mInstance= null;

	public static SoundEffectManager instance {
		get
		{
			return mInstance;
		}
	}

	public void Awake()
	{
		// The first instance wins. Any later copy destroys its whole GameObject.
		if (mInstance == null) {

				mInstance = this;

		}

		else {
			Debug.Log("DESTROY");
			Destroy (gameObject);
		}


	}

	void Start () {
		BackgroundMusicController.instance.stop ();
		playCrowdSoundBG ();
	}
	
	void Update () 
	{
		
	}

	public void playCrowdSoundBG()
	{
		if (ControllerScript.isSoundOn()) {
			crowdSoundBG.Play();
		}
	}


	public void stopCrowdSoundBG()
	{
		crowdSoundBG.Stop();
	}


	public void playBellSoundClip()
	{
		if (ControllerScript.isSoundOn()) {
			// One-shot clips go through this object's own AudioSource, so they can overlap the
			// dedicated looping sources.
			GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
		}
	}

	public void playCrowdCheeringVictory()
	{
		if (ControllerScript.isSoundOn()) {
			crowdCheeringVictory.Play ();
		}
	}

	public void playHeartBeatSound()
	{
		if (ControllerScript.isSoundOn()) {
			heartBeatSound.Play();
		}
	}

	public void stopHeartBeatSound()
	{
		heartBeatSound.Stop();
	}

	public void playPlayerDeathSound()
	{
		if (ControllerScript.isSoundOn()) {
			playCrowdCheeringSound ();
			// The int Random.Range excludes Length, so with three clips the index is 0, 1 or 2.
			int randomNumber = Random.Range(0, deathSoundClip.Length);
			GetComponent<AudioSource>().PlayOneShot(deathSoundClip[randomNumber]);
		}
	}

	void playCrowdCheeringSound()
	{
		if (ControllerScript.isSoundOn()) {

			crowdCheeringVictory.Play();
		}
	}
}
