using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScript : MonoBehaviour
{

	// Use this for initialization
	IEnumerator Start ()
    {
        // Shows the splash for two seconds. The "Main Menu" scene must be in the build.
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Main Menu");
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
