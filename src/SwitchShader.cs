/*
 * Picks this renderer's shader by scene: reflective in the garage scenes and normal in the city
 * scenes. Other scenes keep the material's current shader.
 */
using UnityEngine;

public class SwitchShader : MonoBehaviour {

	public Shader reflectiveShader;
	public Shader normalShader;

	// Use this for initialization
	void Start () {
	
		if(Application.loadedLevelName == "03Garage" || Application.loadedLevelName == "03GaragePro")
		{
			// renderer.material gives this renderer its own material instance, so shared materials
			// are unchanged.
			gameObject.renderer.material.shader = reflectiveShader;
		}

		else if(Application.loadedLevelName == "04NewCityLow" || Application.loadedLevelName == "04NewCityLowPro")
		{
			gameObject.renderer.material.shader = normalShader;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
