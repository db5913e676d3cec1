/*
 * Keeps one loading overlay alive across scene loads. The first instance survives with
 * DontDestroyOnLoad and later copies destroy themselves. Static show and hide toggle the
 * "LoadImage" object. Update hides it once no level is loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadingScreen : MonoBehaviour
{
	
	
		private static LoadingScreen instance;
		private GameObject loadingScreenImage;
		
		private void Awake() {
			loadingScreenImage = GameObject.Find("LoadImage");
		    // A second copy removes itself. The hide call still acts on the surviving instance's
		    // image.
		    if(instance){
            	Destroy(gameObject);
				hide();
            	return;
        	}		
        	instance = this;
			
			
			instance.loadingScreenImage.SetActive(false);
        	DontDestroyOnLoad(this);
		}
		
		private void Update() {
			if (!Application.isLoadingLevel){
				hide();
			}
		}
		
		public static void show() {
			if (!InstanceExists()) return;
			instance.loadingScreenImage.SetActive(true);
		}
		
		public static void hide() {
			if (!InstanceExists()) return;
			instance.loadingScreenImage.SetActive(false);	
		}
		
		private static bool InstanceExists() {
			return instance != null;
		}
	
}
