/*
 * Replaces Unity gravity with SphericalGrav. Start turns off built-in gravity and freezes
 * rotation. Each physics step then calls GravUnit with this transform and the current waypoint of
 * this object's SphericalMoveNPC, when both exist.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class UnitGrav : MonoBehaviour {

	public SphericalGrav unitGravity;
	private Transform myTrans;
	private SphericalMoveNPC SpMNPC;

	// Use this for initialization
	void Start () {

		rigidbody.useGravity = false;
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

		SpMNPC = GetComponent<SphericalMoveNPC>();
		myTrans = transform;
	}

	void FixedUpdate () {
		if((unitGravity) && SpMNPC.CurWP != null)
		{
			unitGravity.GravUnit(myTrans, SpMNPC.CurWP.transform);
		}
	}
}
