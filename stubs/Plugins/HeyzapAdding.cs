// Stand-in for the ad services (Heyzap and AdMob interstitials): nothing is fetched or shown, each
// ad asked for is printed.
using UnityEngine;

public class HeyzapAdding : MonoBehaviour
{
	public void showads()
	{
		Debug.Log("ad: interstitial asked for (Heyzap)");
	}

	// Received as the "calling_admob" message.
	void calling_admob()
	{
		Debug.Log("ad: interstitial asked for (AdMob)");
	}
}
