using UnityEngine;
using UnityEngine.UI;

public class NoVideoAlertDialogManager : MonoBehaviour {

	/// <summary>
	/// Static, so set it before instantiating the dialog; Start copies it to the label once.
	/// </summary>
	public static string descriptionText;
	
	public Text description;
	
	// Use this for initialization
	void Start () {
		
		description.text = descriptionText;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//called on clicking the ok button
	public void okButtonClicked(){
		Destroy (this.transform.root.gameObject);
	}
}
