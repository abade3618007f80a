/*
 * Runs a pull-out side menu. Opening it pauses the game through timeScale, darkens the screen and
 * slides the panel in. After the slide, the extra buttons scale in. Closing it restores timeScale,
 * hides the buttons and slides the panel out. In the Football_Match scene it also hides the tagged
 * joystick while the menu is open.
 */
using UnityEngine;


public class MoreGamesSlidingMenuManager : MonoBehaviour
{
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;
	private bool isMenuOpen;
	GameObject joystick;
	void Awake()
	{
		Debug.Log ("--->>> "+Application.loadedLevelName);
		// The joystick is looked up only in this scene, and every later use repeats the same scene
		// check so a null reference is never touched.
		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick = GameObject.FindGameObjectWithTag ("MobileJoystick");
		}

		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		// Awake starts with the menu closed, which also resets timeScale to 1.
		closeSlidingMenu(true);
	}

	void Start()
	{
		
	}
	public void knobArrowButtonClicked()
	{
		if (isMenuOpen)
		{
			closeSlidingMenu(true);
		}
		else
		{
			openSlidingMenu(true);
		}
	}

	public void facebookButtonClicked()
	{
	}

	public void rateusButtonClicked()
	{
		ControllerScript.userHasRatedApp ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvetor.play.real.basketball.games.league");
	}

	void openSlidingMenu(bool animated)
	{
		// The game is paused. The tweens pass ignoretimescale so they still animate while time is
		// stopped.
		Time.timeScale = 0.0f;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);
		float onCompleteTime = 0.7f;
		if (!animated)
		{
			// A zero duration makes the move finish at once.
			onCompleteTime = 0;
		}
		// oncomplete calls displayOtherButtons by name on this object once the slide ends, so the
		// buttons appear only after the panel is in place.
		iTween.MoveTo(slidingBackground, iTween.Hash("x" , 28.18f, "y",0, "z",0, "Time", onCompleteTime,"isLocal",true,"EaseType","easeOutBounce","oncomplete","displayOtherButtons","oncompletetarget", gameObject
			,"ignoretimescale",true));
		
		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick.SetActive(false);
		}
	}

	void closeSlidingMenu(bool animated)
	{
		Time.timeScale = 1.0f;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);

		// The buttons are hidden at once rather than animated out, so they never show over the
		// panel while it slides away.
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);

		float onCompleteTime = 0.7f;
		if (!animated)
		{
			onCompleteTime = 0;
		}
		iTween.MoveTo(slidingBackground, iTween.Hash("x" , -334.9f, "y",0, "z",0, "Time", onCompleteTime,"isLocal",true,"EaseType","easeOutBounce","ignoretimescale",true));

		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick.SetActive(true);
		}
	}

	void displayOtherButtons()
	{
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);

		iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal",true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal",true,"ignoretimescale",true));
	}

	void onDestroy(){
		if (Application.loadedLevelName.Equals ("Football_Match")) {
			joystick.SetActive(true);
		}
	}
}
