using UnityEngine;

public class Level : MonoBehaviour {
	public float LevelTime;
	/// <summary>
	/// Gets or sets the spawning point.
	/// </summary>
	/// <value>The spawning point.</value>
	public Transform playerSpawningPoint{get;set;}
	/// <summary>
	/// Gets or sets the number of remaining enemies.
	/// </summary>
	/// <value>The number of remaining enemies.</value>
	public int RemainingEnemies
	{
		get{return _remainingEnemies;}
		set
		{
			
			_remainingEnemies = value;
			// Any assignment of zero or less starts completion, including at Awake when the level
			// has no enemies.
			if(_remainingEnemies <= 0)
			{
				StartCoroutine (GameManager.CONTROLLER.CompleteLevel());
				
			}
		}
	}
	
	private int _remainingEnemies;
	/// <summary>
	/// Gets or sets the number of total enemies.
	/// </summary>
	/// <value>The number of total enemies.</value>
	
	public int TotalEnemies{get;set;}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake () 
	{
		// Relies on children named exactly "PlayerSpawningPoint" and "Enemies"; a missing one
		// gives null or an exception.
		playerSpawningPoint = transform.Find ("PlayerSpawningPoint");
		TotalEnemies = transform.Find ("Enemies").childCount;
		RemainingEnemies = TotalEnemies;

	}

    public void Update()
    {
        // Level 3 only: the enemy child count is checked every frame and, while playing, the game
        // ends with the game over screen once one remains.
        if (Singleton<GameManager>.Instance.currentLevel == 3)
        {
            TotalEnemies = transform.Find("Enemies").childCount;
            if (TotalEnemies == 1 && Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.GAME_PLAY)
            {
                Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.GAME_OVER;
                GameManager.UI.Show(SCREEN_NAME.GAME_OVER);
            }
        }
    }
}
