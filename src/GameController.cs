/*
 * Holds the patrol points that the patrol AI picks from, plus static delay coroutines that callers
 * must start on their own MonoBehaviour.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour 
{
	public GameObject[] patrolPoints;

	void Start()				
	{
	}


	void Update()				
	{
	}

	//method for game pausing
	public static IEnumerator StopGame(int scale ,float time)
	{
		// WaitForSeconds counts scaled time, so none of these delays end while Time.timeScale is
		// 0.
		yield return new WaitForSeconds (time);
		Time.timeScale = scale;
	}

	//method for scene reloading
	public static IEnumerator ReloadScene(float time)
	{
		yield return new WaitForSeconds (time);
		Application.LoadLevel(Application.loadedLevel);
	}

	//method for scene loading
	public static IEnumerator LoadScene(string sceneName, float time)
	{
		yield return new WaitForSeconds (time);
		Application.LoadLevel (sceneName);
	}
}
