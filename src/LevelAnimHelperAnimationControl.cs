/*
 * Runs a two-step slide-in. The nurse sprite's right anchor offset goes from 1120 to 1420 at 550
 * units per second. Only then does the talk panel's top offset go from -1413 to -1135 at 500 per
 * second.
 */
using UnityEngine;

public class LevelAnimHelperAnimationControl : MonoBehaviour {

	public UISprite nurseSprite;
	public UISprite talkPanel;
	private float anchorNurseValue;
	private float anchorPanelValue;
	// Use this for initialization
	void Start () {
		anchorNurseValue = 1120;
		anchorPanelValue = -1413;
	}
	
	// Update is called once per frame
	void Update () {
		if(anchorNurseValue < 1420){
			anchorNurseValue += Time.deltaTime * 550;
			// Setting the opposite anchor 268 below keeps the sprite's width fixed while it moves.
			nurseSprite.leftAnchor.Set(-1, anchorNurseValue - 268); 
			nurseSprite.rightAnchor.Set(-1, anchorNurseValue);
		}else{
			// Snapping to the end value removes the last frame's overshoot. It also lets the panel
			// step run on every later frame.
			anchorNurseValue = 1420;
			nurseSprite.leftAnchor.Set(-1, anchorNurseValue - 268); 
			nurseSprite.rightAnchor.Set(-1, anchorNurseValue);

			if(anchorPanelValue < -1135){
				anchorPanelValue += Time.deltaTime * 500;
				talkPanel.bottomAnchor.Set(2, anchorPanelValue - 274); 
				talkPanel.topAnchor.Set(2, anchorPanelValue);
			}else{
				anchorPanelValue = -1135;
				talkPanel.bottomAnchor.Set(2, anchorPanelValue - 274); 
				talkPanel.topAnchor.Set(2, anchorPanelValue);

			}
		}
	}
}
