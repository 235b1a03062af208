using UnityEngine;

public enum SCREEN_NAME
{
	SELECTION_MENU,
	GAME_PLAY,
	LEVEL_COMPLETE,
	GAME_OVER,
}

public class UIManager : MonoBehaviour {

	/// <summary>
	/// One screen object per SCREEN_NAME, in its order.
	/// </summary>
	public GameObject[] screens;

	void Awake () 
	{
		GameManager.UI = this;
	}

	/// <summary>
	/// Shows the named screen and hides the others.
	/// </summary>
	public void Show (SCREEN_NAME screenName)
	{
		for (int i = 0; i < screens.Length; i++)
			screens[i].SetActive (i == (int)screenName);
	}

	/// <summary>
	/// The behaviour of the named screen.
	/// </summary>
	public MonoBehaviour GetUI (SCREEN_NAME screenName)
	{
		return screens[(int)screenName].GetComponent<MonoBehaviour> ();
	}
}
