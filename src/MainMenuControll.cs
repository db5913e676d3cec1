/*
 * Holds menu panel and sound object references, plus a static helper calling LoadingScreen.show
 * before loading the named scene.
 */
using UnityEngine;

public class MainMenuControll : MonoBehaviour {

	public GameObject MainPanel;
	public GameObject ExitPanel;

	public GameObject SoundOn;
	public GameObject SoundOff;

	void Start () {
	

	}


	void Update () {

	}

	public static void LoadLevel(string sceneName) {
		
		LoadingScreen.show();
		
		Application.LoadLevel(sceneName);
	}

}
