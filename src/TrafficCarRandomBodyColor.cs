/*
 * Gives the car, at start, a body texture picked at random from any index of the array.
 */
using UnityEngine;

public class TrafficCarRandomBodyColor : MonoBehaviour {
	public Texture2D[] bodyUVTexture;

	void Start () {
		gameObject.renderer.material.mainTexture = bodyUVTexture[Random.Range (0, bodyUVTexture.Length)];
	}
	
	void Update () {
	
	}
}
