/*
 * Handles clicks on the character-selection buttons, dispatching on the button object's name. Next
 * and prev step the static CharacterSelection.currentFocus through wolf, bear and lion: the old
 * animal's clone is sent away through CharMoveAway and destroyed 6 s later, and the new animal is
 * spawned at pointA. Select opens the level popup, close reverses it, and back loads the main
 * menu. The buttons are locked for 5 s around each change, so a click cannot start a new change
 * while the animals are still moving.
 */
using UnityEngine;
using System.Collections;

public class CharSelectionOnClick : MonoBehaviour 
{
	GameObject control;
	SoundControll soundContr;
	bool isPlaying;
	void Start()
	{
		control = GameObject.FindGameObjectWithTag ("ControllAnimal");
		soundContr = control.GetComponent<SoundControll> ();

		CharacterSelection selection = control.gameObject.GetComponent<CharacterSelection>();
		// Locks next and select for the first 5 s while the first animal walks in.
		StartCoroutine(DisableWaitEnable(selection.next));
		StartCoroutine(DisableWaitEnable(selection.select));
	}

	void Update () 
	{
		// The title is rewritten every frame from the shared focus, so it follows any change to
		// currentFocus.
		DisplayAnimalTitle ();
	}

	//method for button code 
	void OnClick()
	{
		soundContr.ButtnSound ();

		CharacterSelection selection = control.gameObject.GetComponent<CharacterSelection>();
		MenuSlide slide = control.GetComponent<MenuSlide>();

		if (gameObject.name == "btn_next") 
		{
			selection.ButtonSound ();
			StartCoroutine(DisableWaitEnable(selection.prev));
			StartCoroutine(DisableWaitEnable(selection.next));
			StartCoroutine(DisableWaitEnable(selection.select));

			//switch(for changing animal prefrences)
			switch (CharacterSelection.currentFocus) 
			{
			// Only wolf and bear are handled here; with lion in focus a click only plays sounds
			// and locks the buttons.
			case CharacterSelection.CurrentFocus.wolf:
				CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.bear;
				// The outgoing clone is set running away first and destroyed only 6 s later, which
				// gives it time to leave.
				GetClone (selection.wolf);
				DestroyAnimal (selection.wolf,6);
				Instantiate (selection.bear, selection.pointA .transform.position, Quaternion.identity);
				// Leaving the wolf means a previous animal now exists, so prev is shown again.
				selection.prev.SetActive (true);
				break;

			case CharacterSelection.CurrentFocus.bear:
				CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.lion;
				GetClone (selection.bear);
				DestroyAnimal (selection.bear, 6);
				Instantiate (selection.lion, selection.pointA .transform.position, Quaternion.identity);
				// Lion is the last animal, so next is hidden once the same 5 s lock has passed.
				StartCoroutine(Wait(5,selection.next));
				break;
			}
		} 
		//method button for previous animal
		else if (gameObject.name == "btn_prev") 
		{
			selection.ButtonSound ();
			StartCoroutine (DisableWaitEnable(selection.prev));
			StartCoroutine (DisableWaitEnable(selection.next));
			StartCoroutine (DisableWaitEnable (selection.select));
			Debug.Log ("prev");

			//switch(for changing animal prefrences)
			switch (CharacterSelection.currentFocus) 
			{

			case CharacterSelection.CurrentFocus.lion:
				CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.bear;
				GetClone (selection.lion);
				DestroyAnimal (selection.lion, 6);
				Instantiate (selection.bear, selection.pointA .transform.position, Quaternion.identity);
				selection.next.SetActive (true);
				break;

			case CharacterSelection.CurrentFocus.bear:
				CharacterSelection.currentFocus = CharacterSelection.CurrentFocus.wolf;
				GetClone (selection.bear);
				DestroyAnimal (selection.bear, 6);
				Instantiate (selection.wolf, selection.pointA .transform.position, Quaternion.identity);
				// Wolf is the first animal, so prev is hidden after 5 s, mirroring the next
				// branch.
				StartCoroutine(Wait(5,selection.prev));
				break;
			}
		}
		//button for level slider
		else if (gameObject.name == "btn_select") 
		{
			switch (CharacterSelection.currentFocus) 
			{
			case CharacterSelection.CurrentFocus.wolf:
			{
				selection.ButtonSound();
				selection.levelPopup.SetActive (true);
				slide.SlideIn ();
				selection.navPanel.SetActive(false);
				// With no delay, the animal is removed at once while the level popup slides in.
				DestroyAnimal(selection.wolf);
				break;
			}

			case CharacterSelection.CurrentFocus.bear:
			{
				// PlayerPrefs.GetInt returns 0 for a missing key, so the bear's levels open only
				// after "M1" holds 1; otherwise the click gives only the sound played at the top.
				if(PlayerPrefs.GetInt ("M1") == 1)
				{
					selection.ButtonSound();
					selection.levelPopup.SetActive (true);
					slide.SlideIn ();
					selection.navPanel.SetActive(false);
					DestroyAnimal(selection.bear);
				}
				break;
			}
			case CharacterSelection.CurrentFocus.lion:
			{	
				if(PlayerPrefs.GetInt ("M2") == 1)
				{
					selection.ButtonSound();
					selection.levelPopup.SetActive (true);
					slide.SlideIn ();
					selection.navPanel.SetActive(false);
					DestroyAnimal(selection.lion);
				}
				break;
			}
			}
		}
		//kill the levelpanel
		else if (gameObject.name == "btn_close") 
		{
			selection.ButtonSound ();
			slide.SlideOut ();
			selection.navPanel.SetActive(true);
			StartCoroutine (DisableWaitEnable(selection.prev));
			StartCoroutine (DisableWaitEnable(selection.next));
			StartCoroutine (DisableWaitEnable(selection.select));

			//switch(for changing animal prefrences)
			switch (CharacterSelection.currentFocus) 
			{
			case CharacterSelection.CurrentFocus.wolf:
			{
				// Spawns again the animal that select destroyed, so it walks in anew.
				Instantiate (selection.wolf, selection.pointA .transform.position, Quaternion.identity);
				break;
			}	
			case CharacterSelection.CurrentFocus.bear:
			{
				Instantiate (selection.bear, selection.pointA .transform.position, Quaternion.identity);
				break;
			}	
			case CharacterSelection.CurrentFocus.lion:
			{
				Instantiate (selection.lion, selection.pointA.transform.position, Quaternion.identity);					
				break;
			}	
			}
		}
		//back button for main menu
		else if (gameObject.name == "btn_back") 
		{
			selection.ButtonSound ();
			MainMenuControll.LoadLevel ("Main Menu");
		}
	}

	/// <summary>
	/// Any focus value outside the three cases leaves the label unchanged.
	/// </summary>
	void DisplayAnimalTitle()
	{
		CharacterSelection selection = control.gameObject.GetComponent<CharacterSelection>();
		switch (CharacterSelection.currentFocus) 
		{
		case CharacterSelection.CurrentFocus.wolf:
			{
				selection.animalName.text = "WOLF";
				break;
			}
		case CharacterSelection.CurrentFocus.bear:
			{
				selection.animalName.text = "BEAR";
				break;
			}
		case CharacterSelection.CurrentFocus.lion:
			{				
				selection.animalName.text = "Lepord";
				break;
			}
		}
	}

	//method for destroying animals
	void DestroyAnimal( Transform dest, float time = 0)
	{
		// Instantiate names each copy "<prefab name>(Clone)", which is how the spawned animal is
		// found; with time 0 it is removed at the end of the current frame.
		Destroy (GameObject.Find (dest.name + "(Clone)"), time);
	}
	//getting clone for scripts when change object
	void GetClone(Transform clone)
	{
		// Expects a clone of this prefab in the scene; enabling CharMoveAway starts its run-away
		// logic.
		GameObject.Find (clone.name + "(Clone)").GetComponent<CharMoveAway> ().enabled = true;
	}

	IEnumerator DisableWaitEnable(GameObject obj)
	{
		// Requires a UIImageButton on obj; each call re-enables the button when its own 5 s have
		// passed.
		obj.GetComponent<UIImageButton>().isEnabled = false;
		yield return new WaitForSeconds (5);
		obj.GetComponent<UIImageButton>().isEnabled = true;
	}

	//waiting for seconds
	IEnumerator Wait(float time,GameObject obji)
	{
		yield return new WaitForSeconds (time);
		obji.SetActive (false);
	}
}//finals
