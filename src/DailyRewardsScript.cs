/*
 * Gates a once-a-day reward button on a timestamp kept in PlayerPrefs. Start disables the button
 * and calls dayCheck, which loads PlayDate and NextDate into fields. LateUpdate then compares the
 * current time with them every frame, either enabling the button or showing a countdown. Claiming
 * the reward saves the last frame's time as the new PlayDate and reloads, and clearing deletes
 * both keys so the next load starts a fresh day.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class DailyRewardsScript : MonoBehaviour {
	public GameObject dailyChallengeButton;
	bool challengeAccepted;
	string stringDate;
	string stringNextDate;
	DateTime nextDate;
	DateTime oldDate;
	DateTime newDate;
	public Text remainingTime;
	// Use this for initialization
	void Start () {
		dailyChallengeButton.GetComponent<Button>().enabled =false;
		
		dayCheck();
	}
	public void dayCheck(){
		// With no saved PlayDate the current time is used and saved, so a first run waits a day
		// from then. NextDate defaults to PlayDate plus one day.
		stringDate = PlayerPrefs.GetString("PlayDate", DateTime.Now.ToString());
		PlayerPrefs.SetString("PlayDate", stringDate);
		stringNextDate=PlayerPrefs.GetString("NextDate", DateTime.Parse(stringDate).AddDays(1).ToString());
		nextDate = DateTime.Parse(stringNextDate);
		oldDate = DateTime.Parse(stringDate);
	}
	public void LateUpdate(){
		newDate = DateTime.Now;
		// Days counts whole days only, so 23h59m since PlayDate gives 0 and keeps the countdown,
		// while 24h gives 1.
		if (newDate.Subtract(oldDate).Days >= 1){
			dailyChallengeButton.GetComponent<Button>().enabled =true;
			dailyChallengeButton.GetComponent<Image>().color = Color.white;
			remainingTime.text = "Reward Available" ;
		}
		else{
			TimeSpan ts = nextDate.Subtract(System.DateTime.Now);
			dailyChallengeButton.GetComponent<Button>().enabled =false;
			dailyChallengeButton.GetComponent<Image>().color = Color.grey;
			// For example, NextDate Tue 10:00 and now Tue 08:30 shows "Time : 1 : 30 : 0", with no
			// zero padding.
			remainingTime.text = "Time : "+ ts.Hours.ToString("f0") +" : "+ts.Minutes.ToString("f0") +" : "+ts.Seconds.ToString("f0");
		}
	}
	public void playDailyChallengeButton(){
		Debug.Log("Challenge Accepted : " + challengeAccepted);
		Dictionary<string,object> CustomParams = new Dictionary<string, object>();
		CustomParams.Add("DailyBonus_"," Given");
		Analytics.CustomEvent("DailyBonus", CustomParams);
		challengeAccepted = true;
		if(challengeAccepted){
			// newDate holds the time from the last LateUpdate, so the next day is counted from the
			// claim.
			PlayerPrefs.SetString("PlayDate", System.Convert.ToString(newDate));
		}
		dayCheck();
	}
	public void clearAllRewardsData(){
		PlayerPrefs.DeleteKey("PlayDate");
		PlayerPrefs.DeleteKey("NextDate");
		dayCheck();
	}
}
