using UnityEngine;

/// <summary>
/// Holds speed and fuel sprite references. Its callbacks do nothing.
/// </summary>
public class MakeNeonNormal : MonoBehaviour {
	public UISprite sprtSpeed;
	public UISprite sprtFuel; 

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
