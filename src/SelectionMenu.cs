using UnityEngine;

public class SelectionMenu : MonoBehaviour {

	private static readonly string[] gunKeys = {AppConstants.IS_LOCKED_GUN1, AppConstants.IS_LOCKED_GUN2, AppConstants.IS_LOCKED_GUN3,
		AppConstants.IS_LOCKED_GUN4, AppConstants.IS_LOCKED_GUN5};

	/// <summary>
	/// A rewarded video watched in the shop unlocks the selected gun (true is open).
	/// </summary>
	public void OnRewardedVideoCompletedShop ()
	{
		PlayerPrefsX.SetBool (gunKeys[Singleton<GameManager>.Instance.selectedGun - 1], true);
	}
}
