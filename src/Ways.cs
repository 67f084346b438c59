/*
 * Serializable record with an end point, a point list, passage width and reverse flag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class Ways {

	[SerializeField]
	public GameObject endPoint;

	[SerializeField]
	public List<GameObject> Wpoints;

	[SerializeField]
	public int passageWidth;

	[SerializeField]
	public bool reverseDirect;

}
