/*
 * Summary pop-up: its label shows the static descriptionText set before the prefab loads, and OK
 * destroys its whole root.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnockoutSummaryManager : MonoBehaviour
{
	
	public Text descriptionLabel;
	public static string descriptionText;

	void Awake()
	{
		descriptionLabel.text = descriptionText;
	}
		
	public void closeButtonClicked()
	{
	}

	public void okButtonClicked()
	{
		Destroy(transform.root.gameObject);
	}

}
