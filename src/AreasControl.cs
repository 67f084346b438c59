/*
 * Holds six static flags, one per trigger zone, which the area controllers poll every frame.
 * Entering a collider named AREA1 to AREA6 sets its flag, and leaving it clears the flag. Matching
 * is by exact GameObject name, so renaming a zone object stops its flag from changing.
 */
using UnityEngine;

public class AreasControl : MonoBehaviour {

	public static bool area1Active;
	public static bool area2Active;
	public static bool area3Active;
	public static bool area4Active;
	public static bool area5Active;
	public static bool area6Active;


	// Use this for initialization
	void Start () {

		// The net effect is that areas 1 and 2 start false. Areas 3 to 6 are not reset here.
		area1Active = true;
		area2Active = true;

		area1Active = false;
		area2Active = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each check is independent; a collider's name can match at most one of them.
	/// </summary>
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.name == "AREA1")
		{
			area1Active = true;
			Debug.Log("AREA1 ENTER");
		}

		if(c.gameObject.name == "AREA2")
		{
			area2Active = true;
			Debug.Log ("AREA2 ENTER");
		}

		if(c.gameObject.name == "AREA3")
		{
			area3Active = true;
		}

		if(c.gameObject.name == "AREA4")
		{
			area4Active = true;
		}

		if(c.gameObject.name == "AREA5")
		{
			area5Active = true;
		}

		if(c.gameObject.name == "AREA6")
		{
			area6Active = true;
		}
	}

	void OnTriggerExit(Collider c)
	{
		if(c.gameObject.name == "AREA1")
		{
			area1Active = false;
			Debug.Log("AREA1 EXIT");
		}
		
		if(c.gameObject.name == "AREA2")
		{
			area2Active = false;
			Debug.Log ("AREA2 EXIT");
		}

		if(c.gameObject.name == "AREA3")
		{
			area3Active = false;
		}
		
		if(c.gameObject.name == "AREA4")
		{
			area4Active = false;
		}
		
		if(c.gameObject.name == "AREA5")
		{
			area5Active = false;
		}
		
		if(c.gameObject.name == "AREA6")
		{
			area6Active = false;
		}
		
	}
}
