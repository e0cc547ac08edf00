/*
 * Plays background music chosen by scene build index and one-shot event sounds for a level,
 * polling flags on the timer, end-of-level, swipe and character scripts each frame. Awake
 * publishes Instance and snapshots every AudioSource in the scene. Start picks the music and reads
 * the joystick preference. In levels, Update plays the success, start and eruption sounds once
 * each. Under swipe control, it starts footsteps on a swipe while grounded and pauses them
 * otherwise. Other scripts call WaterSound, WinnerSound, JumpSound and EruptionSound directly.
 */
using UnityEngine;

public class musicSwitcher : MonoBehaviour {
	public AudioClip menuMusic;
	public AudioClip desertMusic;
	public AudioClip hedgeMusic;
	public AudioClip rainyMusic;
	public AudioClip circleMusic;
	public AudioClip volcanoMusic;
	public AudioClip footsteps;
	public AudioClip footstepsSideWalk;
	public AudioClip footstepsGrass;
	public AudioClip success;
	public AudioClip start;
	public AudioClip jump;
	public AudioClip volcanoBlow;
	public AudioClip winner;
	public AudioClip lake_water;
	public AudioSource water;
	public AudioSource mainAudioSource;
	public AudioSource FootstepsAudioSource;
	AudioSource[] allAudioSources;
	/// <summary>
	/// Build index of the active scene, read in Start; 0 is treated as the menu and 5 as the
	/// volcano level.
	/// </summary>
	int LevelIndex;
	public bool waterBool;
	/// <summary>
	/// Each Stop flag stays true until its sound has played once; the constructor and Start both
	/// set them so they begin armed.
	/// </summary>
	bool successStop;
	bool startStop;
	bool jumpStop;
	bool volcanoStop;
	bool testerSwitch;
	public CameraRelativeControl PlayerRelativeControlScript;
	public EndTimer2 EndTimer2Script;
	public timer timerScript;
	public SwipeManager SwipeManagerScript;
	public bool isJoystickControl; 
	public bool movedCanPlayJumpSound = false; 
	public bool audio2done;



	/// <summary>
	/// Points to whichever instance ran Awake last.
	/// </summary>
	public static musicSwitcher Instance;
	
	// Use this for initialization
	
	public musicSwitcher ()
	{
		//constructor
		successStop = true;
		startStop = true;
		jumpStop = true;
		volcanoStop = true;
	}
	
	public virtual void Start () {
		successStop = true;
		startStop = true;
		jumpStop = true;
		volcanoStop = true;
		LevelIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
		if (PlayerPrefs.HasKey ("Controls_Joystick")) {
			isJoystickControl = true;
		}

		// Only indexes 0 and 5 get a music clip assigned here.
		if(LevelIndex == 0) {
			GetComponent<AudioSource>().clip = menuMusic;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}

		if(LevelIndex == 5)
		{
			GetComponent<AudioSource>().clip = volcanoMusic;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		}
	}
	
	public virtual void Awake()
	{
		Instance = this; 
		// The snapshot is taken once, in Awake, so sources that appear later are not stopped by
		// StopAllAudio.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
	}
	
	public virtual void StopAllAudio()
	{
		foreach(AudioSource playingAudio in allAudioSources)
		{
			playingAudio.Stop();
		}
	}

	public virtual void Update() {
		
		// Outside the menu, Update reads EndTimer2Script, timerScript, SwipeManagerScript and
		// PlayerRelativeControlScript without checks, so they must be assigned in every level
		// scene.
		if (LevelIndex !=0) {
			// Index 5 is excluded from the normal success sound, but EndOfLevelRandom plays it in
			// any level. Both paths share successStop, so at most one success sound plays.
			if (EndTimer2Script.EndOfLevel && LevelIndex != 5 && successStop) {
				GetComponent<AudioSource>().PlayOneShot (success);
				successStop = false;
			}
			
			if (EndTimer2Script.EndOfLevelRandom && successStop) {
				GetComponent<AudioSource>().PlayOneShot (success);
				successStop = false;
			}
			
			if (timerScript.timerStart && startStop) {
				GetComponent<AudioSource>().PlayOneShot (start);
				startStop = false;
			}
			
			if (timerScript.eruption && volcanoStop) {
				// This also stops the music on this object's own source, since it is in the
				// snapshot, before the blast plays on it.
				StopAllAudio ();
				GetComponent<AudioSource>().PlayOneShot (volcanoBlow);
				volcanoStop = false;
			}
			
			if (isJoystickControl == false) {
				if (SwipeManager.swipeDirection == Swipe.Up ||
				    SwipeManager.swipeDirection == Swipe.Down ||
				    SwipeManager.swipeDirection == Swipe.Left ||
				    SwipeManager.swipeDirection == Swipe.Right)
				{
					// The isPlaying check keeps the clip from restarting every frame during a
					// swipe, and the return skips the pause check below for that frame.
					if (!FootstepsAudioSource.isPlaying && PlayerRelativeControlScript.character.isGrounded==true)
					{
						PlayFootsteps();
						movedCanPlayJumpSound = true; 
						return;
					}
				}
				if (SwipeManagerScript.itsTap == true || PlayerRelativeControlScript.character.isGrounded == false || PlayerRelativeControlScript.moveForward ==false ) {
					// footsteps holds the last surface clip chosen by PlayFootsteps; Pause keeps
					// the playback position.
					FootstepsAudioSource.clip = footsteps;
					FootstepsAudioSource.Pause();
				}
			}
		}
	}
	

	
	public virtual void PlayFootsteps()
	{
		if (PlayerRelativeControlScript.sidewalkSound == false) {
			// The footsteps field is overwritten with the surface clip, so its inspector value is
			// replaced on the first step.
			footsteps = footstepsGrass;
		}
		if (PlayerRelativeControlScript.sidewalkSound == true){
			footsteps = footstepsSideWalk;
		}
		FootstepsAudioSource.clip = footsteps;
		FootstepsAudioSource.Play();
	}

	public virtual void WaterSound()
	{
		water.enabled = true;
		// Setting itsTap makes Update's pause check stop the footsteps.
		SwipeManagerScript.itsTap = true; 
	}
	
	public virtual void EruptionSound()
	{
		GetComponent<AudioSource>().PlayOneShot(volcanoBlow);
	}
	
	public virtual void WinnerSound()
	{
		GetComponent<AudioSource>().PlayOneShot(winner);
		water.enabled = false;
	}
	
	public virtual void cutEnd()
	{
		GetComponent<AudioSource>().Stop();
	}

	public virtual void JumpSound()
	{
		// The jump sound plays only under swipe control.
		if (!isJoystickControl) { 
			mainAudioSource.PlayOneShot (jump);
		}
	}
}
