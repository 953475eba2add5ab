using UnityEngine;
using UnityEngine.Advertisements;

public class myUnityAds : MonoBehaviour {

	public static myUnityAds oo;

	void Awake ()
	{
		oo = this;
	}

	public void ShowRewardedVideo ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult (ShowResult result)
	{
		// Content is unlocked only for a video watched to the end.
		if (result == ShowResult.Finished)
		{
			gpControl.oo.unlockedContent();
		}
	}
}
