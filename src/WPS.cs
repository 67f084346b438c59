/*
 * Holds an inspector-editable list of GameObjects in WPoints for other components.
 */
using UnityEngine;
using System.Collections.Generic;

public class WPS : MonoBehaviour {
	
	public List<GameObject> WPoints = new List<GameObject>();
}
