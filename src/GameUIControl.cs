/*
 * Rearranges the driving pedals for the alternate control scheme. When the "control" preference is
 * not 0, it hides the horn and re-anchors and resizes the gas and brake sprites.
 */
using UnityEngine;

public class GameUIControl : MonoBehaviour {

	public GameObject target;

	public UISprite gasPedal;
	public UISprite brakePedal;
	public UISprite btnHorn;
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("control") == 0)
		{
		}

		else
		{
			btnHorn.enabled = false;
			// The gas pedal is anchored to the right edge, spanning 140 to 36 pixels in from it.
			gasPedal.leftAnchor.Set(1, -140);
			gasPedal.rightAnchor.Set(1, -36);
			gasPedal.SetDimensions(102, 227);

			// The brake pedal is anchored to the left edge, spanning 38 to 140 pixels.
			brakePedal.leftAnchor.Set(0, 38);
			brakePedal.rightAnchor.Set(0, 140);
			brakePedal.SetDimensions(104, 128);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
