using UnityEngine;

public class Gun : MonoBehaviour
{
	public GameObject bullet;		//bullet prefab
	public bool Zooming;			//scope is up
	public static bool isFired;		//a shot has been fired in this scene

	AS_ActionPreset preset;

	void Awake ()
	{
		isFired = false;
		preset = GetComponent<AS_ActionPreset> ();
	}

	//fires a bullet along the gun's aim
	public void Shoot ()
	{
		GameObject shot = (GameObject)Instantiate (bullet, transform.position, transform.rotation);
		if (preset)
		{
			preset.Shoot (shot);
		}
		isFired = true;
	}
}
