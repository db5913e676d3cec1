using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static int fireCounter;	//shots fired in this level
	Gun gun;

	void Awake ()
	{
		fireCounter = 0;
	}

	void Start ()
	{
		gun = GameObject.FindGameObjectWithTag ("Gun").GetComponent<Gun> ();
	}

	void Update ()
	{
		//fire while the level has bullets left
		if (Input.GetButtonDown ("Fire1") && fireCounter < LevelController.totalBullet)
		{
			gun.Shoot ();
			fireCounter++;
		}

		//scope up or down
		if (Input.GetButtonDown ("Fire2"))
		{
			gun.Zooming = !gun.Zooming;
		}
	}
}
