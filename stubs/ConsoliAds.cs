// ConsoliAds ad SDK, a plain stand-in: it shows no ad. A rewarded video counts as watched to the end
// at once, and raises the completed event.
using System;

public class ConsoliAds {

	public static Action onRewardedVideoAdCompletedEvent;

	public static void ShowRewardedVideo () {
		if (onRewardedVideoAdCompletedEvent != null)
			onRewardedVideoAdCompletedEvent ();
	}
}
