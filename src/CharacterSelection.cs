/*
 * Holds the selection screen's scene references and the static currentFocus that
 * CharSelectionOnClick reads and advances. Start makes the wolf the focus, hides prev because the
 * wolf is first, and spawns the wolf at pointA.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour 
{
	public Transform wolf;
	public Transform bear;	
	public Transform lion;

	public GameObject navPanel;
	public GameObject next;
	public GameObject prev;
	public GameObject select;
	public GameObject levelPopup;
	public GameObject lockSprite;
	public GameObject pointA;
	public GameObject pointB;
	public GameObject pointDesti;
	public GameObject[] points;
	public UILabel animalName;

	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;

	public enum CurrentFocus
	{
		wolf  =  1,
		bear  =  2,
		lion  =  3
	}

	/// <summary>
	/// This field is static, so the focus is shared by all scripts and stays set after this object
	/// is destroyed.
	/// </summary>
	public static CurrentFocus currentFocus;

	void Start()
	{
		//init for buttons
		prev.SetActive (false);
		prev.GetComponent<UIImageButton> ().isEnabled=true;
		levelPopup.SetActive (false);

		currentFocus = CurrentFocus.wolf;
		Instantiate (wolf, pointA .transform.position, Quaternion.identity);
	}

	void Update()
	{
	}

	public void ButtonSound()
	{
		SoundControll soundCont = GetComponent <SoundControll> ();
		AudioSource clip = GetComponent<AudioSource> ();
			// The sound plays while "Sound" is 0, which includes the case where the key was never
			// saved.
			if (PlayerPrefs.GetInt ("Sound") == 0) 
			{
				clip.PlayOneShot (soundCont.btnSound);
			}
		}
}
