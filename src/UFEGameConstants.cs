using UnityEngine;

/// <summary>
/// Knockout ladder progress: the number of rivals already knocked out.
/// </summary>
public class UFEGameConstants {

	public static int getKnockoutMatchNumber()
	{
		return PlayerPrefs.GetInt ("KnockoutMatchNumber", 0);
	}

	public static void setKnockoutMatchNumber(int matchNumber)
	{
		PlayerPrefs.SetInt ("KnockoutMatchNumber", matchNumber);
		PlayerPrefs.Save ();
	}
}
