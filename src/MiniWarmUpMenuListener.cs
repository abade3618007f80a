/*
 * Plays a short entry scene before a fight. Start hides the tagged controller buttons and wins
 * counter and then waits 0.3 seconds. The Delay coroutine spawns the current enemy model under
 * PlayerPosition and plays its entry animation. Five seconds later StartGame removes the model,
 * re-enables the hidden objects and destroys this menu's root.
 */
using UnityEngine;
using System.Collections;

public class MiniWarmUpMenuListener : MonoBehaviour
{
	public GameObject Player;
	public GameObject PlayerPosition;
	public GameObject ParticlePosition;
	public GameObject ParticleEffect;

	public static  MiniWarmUpMenuListener Share;
	private Camera mainCamera;
	// Kept for StartGame, as CFButtons is: a tag lookup finds no inactive object.
	private GameObject totalNOofWins;

	void Awake()
	{
	}

	void Start () {


		if(GameObject.FindGameObjectWithTag("GameController")!=null)
		{
			// The reference is stored before deactivation because the object is no longer found by
			// tag once inactive.
			GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
            GameConstants.CFButtons.SetActive(false);
        }

		totalNOofWins = GameObject.FindGameObjectWithTag("totalNOofWins");
		if(totalNOofWins!=null)
		{
			totalNOofWins.SetActive(false);
		}


		StartCoroutine(Delay());
	}

	void Update () 
	{
		
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.3f);
		// The prefab path is built from the enemy index, so index 3 loads "Players/3".
		Player= Instantiate(Resources.Load("Players/"+UFEBridgeScript.instance.enemyIndex)) as GameObject;
		Player.transform.parent = PlayerPosition.transform;
		Player.transform.localPosition = Vector3.zero;
		Player.transform.localRotation = Quaternion.Euler(0,-270,0);
		iTween.MoveTo(Player.gameObject,iTween.Hash("y",0f,"time",0.8f));
		Animator Anim = Player.GetComponent<Animator>();
	     
		// The model's animator controller is replaced, so the "Entry" state must exist in that
		// shared controller.
		Anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		Anim.Play("Entry");
	       
		// Invoke resolves StartGame by name, so renaming that method silently stops the hand-off.
		Invoke("StartGame",5);
	}

	void StartGame()
	{
		Destroy(Player);
		if(GameConstants.CFButtons!=null)
		{
			GameConstants.CFButtons.SetActive(true);
		}
		if(totalNOofWins!=null)
		{
			totalNOofWins.SetActive(true);
		}
		Destroy(transform.root.gameObject);

	}
}
