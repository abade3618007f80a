/*
 * Shows a pop-up alert whose static fields are set before the prefab is created. Awake writes
 * descriptionText into the label, removes the close button unless enableCloseButton is set, and
 * bounce-scales the body in. OK raises the shared static event, then destroys the whole dialog
 * root.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour
{
	public static string coinText;
	public static bool enableCloseButton;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	public Text descriptionLabel;
	public static string descriptionText = null;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	public static bool shouldShowCoinWidget;

	void Awake()
	{
		if(!enableCloseButton)
		{
			Destroy(closeButton);
		}
		descriptionLabel.text = descriptionText;
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,"ignoretimescale",true,"EaseType","easeOutBounce"));
	}

	public void closeButtonClicked()
	{
		// Clearing the static event drops every subscriber, so a later dialog starts with no
		// confirm handlers left from this one.
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked()
	{
		Debug.Log("ok button taped on alertbox");
		if (AlertDialogConfirmButtonClicked != null) {
			AlertDialogConfirmButtonClicked();
		}
		Destroy(transform.root.gameObject);
	}
}
