/*
 * Pushes a unit's rigidbody along the line between this object and targ, scaled by gravity, and
 * slerps the unit's up axis onto that line.
 */
using UnityEngine;

public class SphericalGrav : MonoBehaviour {
	
	public float gravity = -9;
	
	public void GravUnit(Transform unit, Transform targ)
	{
		Vector3 GravUp = (targ.position-transform.position).normalized;
		Vector3 localUp = unit.up;
		
		unit.rigidbody.AddForce(GravUp * gravity);
		
		Quaternion tRot = Quaternion.FromToRotation(localUp, GravUp)*unit.rotation;
		unit.rotation = Quaternion.Slerp(unit.rotation,tRot, 30f * Time.deltaTime);
	}
}
