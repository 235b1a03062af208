/*
 * Seeds saved preferences on first launch, then runs a one-time pass keyed by IS_UPDATED_1_4. The
 * first block runs when IS_FIRST_TIME reads false, sets the gun 1 and scope 1 flags true and the
 * other four of each false, and zeroes the counters. The second block rewrites most keys with the
 * values they already hold and resets the interstitial counter, so existing progress is kept; on a
 * fresh install both blocks run in the same Start.
 */
using UnityEngine;

public class InitPreferences : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		

		if(!PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME))
		{
			/// is first time 
			PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME,true);
			
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN1,true);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN2,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN3,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN4,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN5,false);
		
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_SCOPE1,true);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_SCOPE2,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_SCOPE3,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_SCOPE4,false);
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_SCOPE5,false);
			
			PlayerPrefs.SetInt(AppConstants.INTERSTITIAL_AD,0);
			PlayerPrefs.SetInt(AppConstants.LEVEL,1);
			PlayerPrefs.SetInt(AppConstants.SCORES,0);
			PlayerPrefs.SetInt(AppConstants.TOTAL_STARS,0);
			// Per-level keys are the base key with the level number appended, e.g. LEVEL_STARS +
			// 3, for levels 1 to 10.
			for(int i = 1;i <= 10; i++)
			{
				PlayerPrefs.SetInt(AppConstants.LEVEL_STARS+i,0);
				PlayerPrefs.SetInt(AppConstants.LEVEL_REMAINING_TIME+i,0);
			}

			Debug.Log("Init Prefs");



		}

		if(!PlayerPrefsX.GetBool(AppConstants.IS_UPDATED_1_4))
		{
			PlayerPrefsX.SetBool(AppConstants.IS_UPDATED_1_4,true);

			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN1,PlayerPrefsX.GetBool(AppConstants.IS_LOCKED_GUN1));
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN2,PlayerPrefsX.GetBool(AppConstants.IS_LOCKED_GUN2));
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN3,PlayerPrefsX.GetBool(AppConstants.IS_LOCKED_GUN3));
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN4,PlayerPrefsX.GetBool(AppConstants.IS_LOCKED_GUN4));
			PlayerPrefsX.SetBool(AppConstants.IS_LOCKED_GUN5,PlayerPrefsX.GetBool(AppConstants.IS_LOCKED_GUN5));
			
			PlayerPrefs.SetInt(AppConstants.INTERSTITIAL_AD,0);
			// PlayerPrefs.GetInt returns 0 for a missing key, so this pass also stores 0 for any
			// integer key not yet saved; scope flags are not touched here.
			PlayerPrefs.SetInt(AppConstants.LEVEL,PlayerPrefs.GetInt(AppConstants.LEVEL));
			PlayerPrefs.SetInt(AppConstants.SCORES,PlayerPrefs.GetInt(AppConstants.SCORES));
			PlayerPrefs.SetInt(AppConstants.TOTAL_STARS,PlayerPrefs.GetInt(AppConstants.TOTAL_STARS));
			for(int i = 1;i <= 10; i++)
			{
				PlayerPrefs.SetInt(AppConstants.LEVEL_STARS+i,PlayerPrefs.GetInt(AppConstants.LEVEL_STARS+i));
				PlayerPrefs.SetInt(AppConstants.LEVEL_REMAINING_TIME+i,PlayerPrefs.GetInt(AppConstants.LEVEL_REMAINING_TIME+i));
			}
			
			Debug.Log("Update Prefs");
			
			
			
		}

	}
}
