/*
 * Runs the warm-up cut-scene between the versus screen and the fight. Awake removes any existing
 * stage. Start spawns a stage, poses both tagged fighters, points the cut-scene camera at player
 * 1's head and plays a warm-up animation. After five seconds WarmupPlayer2 does the same for
 * player 2, and five seconds after that StartGame restores the camera, starts the fight or story
 * opening, and destroys the menu and both fighter models.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarmUpPlayersMenuListener : MonoBehaviour
{
	public GameObject player1;
	public GameObject player2;
	public GameObject playerStage;


	public Text player1Name;
	public Text player2Name;
	private Camera mainCamera;

	public static WarmUpPlayersMenuListener Share;


	void Awake()
	{
		Share = this;


		// Removing the old stage prevents two stages from stacking when a new one is instantiated.
		GameObject stage = GameObject.FindGameObjectWithTag ("Stage");
		if (stage != null) {
			Destroy (stage);
		}

	}

	void Start () {
		UFE.PlayMusic ();
		player1 = GameObject.FindGameObjectWithTag("Player1");
		player2 = GameObject.FindGameObjectWithTag("Player2");
		
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		UFEBridgeScript.instance.HeaderMenu.SetActive (false);

		if (GameConstants.MapLevelNo < 10) {
			// Levels 0 to 9 map two per stage to stages 1 to 5, so level 7 uses stage 4. Later
			// levels draw a stage from 1 to 5, because 6 is excluded.
			int stageNumber = GameConstants.MapLevelNo / 2 + 1;
			playerStage = Instantiate (Resources.Load ("Patch/Stage" + stageNumber)) as GameObject;
		} else {
			int stageNumber =Random.Range (1, 6);
			playerStage = Instantiate (Resources.Load ("Patch/Stage" +stageNumber)) as GameObject;

		}
		// The fighters are enlarged three times and placed 14 units apart, facing each other for
		// the cut-scene.
		player1.transform.localScale = Vector3.one * 3;
		player1.transform.localPosition = new Vector3(-7,0,-7);
		player1.transform.localRotation = Quaternion.Euler(0,90,0);

		player2.transform.localScale = Vector3.one * 3;
		player2.transform.localPosition = new Vector3(7,0,-7);
		player2.transform.localRotation = Quaternion.Euler(0,180,0);

		player1Name.text = GameConstants.getTempPlayerName();

		player1Name.gameObject.transform.parent.gameObject.SetActive(true);
		player2Name.gameObject.transform.parent.gameObject.SetActive(false);

		// Renaming the found bone means a later search for that name on this hierarchy no longer
		// finds it.
		Transform head = SearchHierarchyForBone(player1.transform,"mixamorig:HeadTop_End");
		if(head!=null)
		{
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
			head.name = "used";
		}
		else
		{
			Debug.Log("bone not found.  ");
		}
		// The camera is switched to a close framing. StartGame sets field of view and near clip
		// back to 20 and 10.
		mainCamera.GetComponent<CutSceneCamera>().enabled = true;
		mainCamera.fieldOfView = 45;
		mainCamera.nearClipPlane = 0.01f;

		Animator anim = player1.GetComponent<Animator>();
		if(anim==null)
		{
			anim = player1.AddComponent<Animator>();
		}
		// The int Random.Range gives a blend value from 3 to 8.
		anim.SetFloat("Blend", Random.Range(3,9));
		anim.Play("WarmupAnimation");
		// Invoke is resolved by name, so the two warm-ups and the fight start are chained five
		// seconds apart.
		Invoke("WarmupPlayer2",5);
	}

	void WarmupPlayer2()
	{
		player1Name.gameObject.transform.parent.gameObject.SetActive(false);
		player2Name.gameObject.transform.parent.gameObject.SetActive(true);
		
		player2Name.text = UFEBridgeScript.instance.enemyName;
		Transform head = SearchHierarchyForBone(player2.transform,"mixamorig:HeadTop_End");
		if(head!=null)
		{
			mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
		}
		else
		{
			Debug.Log(" bones not found. ");
		}
		Animator anim = player2.GetComponent<Animator>();
		if(anim==null)
		{
			anim = player2.AddComponent<Animator>();
		}
		anim.SetFloat("Blend", Random.Range(3,9));
		anim.Play("WarmupAnimation");

		Invoke("StartGame",5);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}


	public void StartGame()
	{
		// The match banner is hidden only when the ad flag is 1.
		if(AdConstants.shouldBannerShowInMatch == 1)
		{
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
		}
		GameObject newUI = GameObject.FindGameObjectWithTag("UI");

		// Story mode opens its own opening screen. Every other mode selects the enemy and calls
		// the fight menu.
		if(UFE.gameMode != GameMode.StoryMode)
		{
			UFEBridgeScript.instance.selectEnemy();
			UFEBridgeScript.instance.fightMenuCalled();
		}else{
			UFE.StartStoryModeOpeningScreen();
		}

		mainCamera.GetComponent<CutSceneCamera>().enabled = false;
		mainCamera.fieldOfView = 20;
		mainCamera.nearClipPlane = 10;
		Destroy(transform.root.gameObject);
		Destroy (player1);
		Destroy (player2);
	}

	/// <summary>
	/// Depth-first search that returns the first transform with a matching name, checking the node
	/// itself before its children, and null when none matches.
	/// </summary>
	Transform SearchHierarchyForBone(Transform current, string name)
	{
		if (current.name == name)
			return current;
		
		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			
			if (found != null)
				return found;
		}
		return null;
	}

}
