using UnityEngine;

public class UltraRedRayCamera : MonoBehaviour {
	public Material mat;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs after this camera renders. Every frame is copied through mat, giving the screen effect.
	/// </summary>
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		Graphics.Blit (source, destination, mat);
	}
}
