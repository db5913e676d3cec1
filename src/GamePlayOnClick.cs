/*
 * Handles the in-game panel buttons by object name: pause, resume, replay, menu and next. The
 * static isPaused flag is copied into AudioListener.pause every frame, and the static pauseClick
 * records whether the pause panel is the one on screen. The panel animators are fetched from
 * LevelController on every click and replace the ones assigned in Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class GamePlayOnClick : MonoBehaviour 
{
	public static bool isPaused;

	GameObject control;
	Animator pauseAnim;
	Animator gameAnim;
	Animator completeAnim;
	Animator faildAnim;
	SoundControll soundControl;
	static bool pauseClick;

	GameObject gun;
	GameObject playerObj;

	HeyzapAdding heyzObj;

	void Start () 
	{
		isPaused = false;
		pauseClick = false;

		playerObj = GameObject.FindGameObjectWithTag ("Player");
		gun = GameObject.FindGameObjectWithTag ("Gun");

		control = GameObject.FindGameObjectWithTag ("GameControll");
		soundControl = control.GetComponent<SoundControll> ();

		pauseAnim = control.GetComponent<Animator> ();
		completeAnim = control.GetComponent<Animator> ();
		faildAnim = control.GetComponent<Animator> ();

		heyzObj = control.GetComponent<HeyzapAdding> ();
	}


	void Update () 
	{
		if (isPaused) 
		{
			AudioListener.pause = true;
		} 
		else 
		{
			AudioListener.pause = false;
		}
	}

	void Awake()
	{
		// Awake runs before Start, so ads are initialized before any button can show one.
		if (Advertisement.isSupported)
		{
			//advertisement initilized with game id
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}
		else 
		{
			Debug.Log("Platform not supported");
		}
	}

	void OnClick()			//method for button code 
	{
		soundControl.ButtnSound ();		//play sound on click

		LevelController lvlCont = control.GetComponent<LevelController> ();
		pauseAnim = lvlCont.pausePanal.GetComponent<Animator> ();
		gameAnim = lvlCont.gamePanal.GetComponent<Animator> ();
		faildAnim = lvlCont.faildPanal.GetComponent<Animator> ();
		completeAnim = lvlCont.completPanal.GetComponent<Animator> ();

		//Button PauseClick Code 
		if (gameObject.name == "btn_pause") 
		{
			//adverisement
			var options = new ShowOptions();
			options.resultCallback = result =>   
			{
				Debug.Log(result.ToString());
			};
			// Passing null shows the default placement; the result is only logged.
			Advertisement.Show(null, options);
		
			isPaused = true;
			pauseClick = true; 

			UnityEngine.Debug.Log ("p" + pauseClick);

			GameObject.Find("M24_Gun").GetComponent<Gun>().Zooming = false;
			playerObj.GetComponent<FPSInputController>().enabled = false;
			lvlCont.gunView.SetActive(false);
			pauseAnim.Play ("LevelSlideIn");
			gameAnim.Play ("ScaleOut");
			// Time is frozen 1.5 s later, so the slide animations can play first.
			StartCoroutine (GameController.StopGame (0, 1.5f));
		}
		//Button ResumeClick Code 
		else if (gameObject.name == "btn_resume") 
		{
			isPaused = false;
			pauseClick = false;
			// Time is restored at once so that input and animations run; the delayed StopGame(1)
			// only sets the same value again.
			Time.timeScale = 1;

			playerObj.GetComponent<FPSInputController>().enabled = true;
			lvlCont.gunView.SetActive(true);
			pauseAnim.Play ("LevelSlideOut");
			gameAnim.Play ("ScaleIn");
			StartCoroutine (GameController.StopGame (1, 1.5f));
		}
		//Button ReplayClick Code 
		else if (gameObject.name == "btn_replay") 
		{
			isPaused = false;
			UnityEngine.Debug.Log ("p" + pauseClick);
			// Time must run before ReloadScene starts, because its WaitForSeconds would never
			// finish at scale 0.
			Time.timeScale = 1;

			// Only one panel slides out, chosen in this order: pause, then completed, then failed;
			// if no flag is set, none does.
			if (pauseClick) 
			{
				pauseAnim.Play ("LevelSlideOut");
			} 
			else if (LevelController.isLvlCompleted) 
			{
				completeAnim.Play ("LevelSlideOut");
			} 
			else if (LevelController.isGameOver) 
			{
				faildAnim.Play ("LevelSlideOut");
			}
			StartCoroutine (GameController.ReloadScene (1.5f));
		}
		//Button MenuClick Code 
		else if (gameObject.name == "btn_menu") 
		{
			UnityEngine.Debug.Log ("p" + pauseClick);
			Time.timeScale = 1;

			if (pauseClick) 
			{
				pauseAnim.Play ("LevelSlideOut");
			} 
			else if (LevelController.isLvlCompleted) 
			{
				completeAnim.Play ("LevelSlideOut");
			} 
			else if (LevelController.isGameOver) 
			{
				faildAnim.Play ("LevelSlideOut");
			}
			StartCoroutine (GameController.LoadScene ("Main Menu", 1.5f));
			isPaused = false;

		}
		//Button NextClick Code 
		else if (gameObject.name == "btn_next") 
		{
			LevelController.isLvlCompleted = false;
			isPaused = false;
			// The level is capped at 6: for example 5 becomes 6, while 6 stays 6 and the same
			// level reloads.
			if (LevelOnClick.currentLevelNo < 6) 
			{
				 UnityEngine.Debug.Log ("cur levelll" + LevelOnClick.currentLevelNo);
				LevelOnClick.currentLevelNo = LevelOnClick.currentLevelNo + 1;
				 UnityEngine.Debug.Log ("cur level" + LevelOnClick.currentLevelNo);
			} 
			else 
			{
				LevelOnClick.currentLevelNo = LevelOnClick.currentLevelNo;
				 UnityEngine.Debug.Log ("yup" + LevelOnClick.currentLevelNo);
			}
			completeAnim.Play ("LevelSlideOut");
			StartCoroutine (GameController.ReloadScene (1.5f));
			// Time is set in the same frame, so the 1.5 s delay counts in normal time.
			Time.timeScale = 1;
		}
	}
}
