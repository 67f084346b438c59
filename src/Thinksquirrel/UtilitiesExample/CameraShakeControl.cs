/*
 * Shakes the camera once on a crash. Start arms the crash watch, and when MissionSystem.isCrashed
 * turns true, Update moves the smoke object to the camera, activates it and calls Shake. Clearing
 * m_Shake2 stops it repeating. Setting m_Shake1 gives an immediate single shake instead.
 */
using UnityEngine;


using Thinksquirrel.Utilities;

namespace Thinksquirrel.UtilitiesExample
{
    [AddComponentMenu("")] // Don't display in add component menu
    [RequireComponent(typeof(CameraShake))]
public class CameraShakeControl : MonoBehaviour {
		private CameraShake m_Shake;
		
		private bool m_ShakeGUI;
		private bool m_Shake1;
		private bool m_Shake2;
		
		private bool m_MultiShake;

	public GameObject smoke;

	// Use this for initialization
	void Start ()
	{
			// RequireComponent ensures a CameraShake is on this object for GetComponent to find.
			m_Shake = GetComponent<CameraShake>();
			
			m_Shake2 = true;
	}
	
	// Update is called once per frame
	void Update () {
	if(m_Shake1) {
			m_ShakeGUI = false;
			m_Shake1 = false;
			m_Shake.Shake(); 
		}
		else if(m_Shake2)
		{
			if(MissionSystem.isCrashed)
			{
				smoke.SetActive(true);
				smoke.transform.position = gameObject.transform.position;
				m_ShakeGUI = true;
				m_Shake2 = false;
				m_Shake.Shake(); 

			}
		}
	}
}
}
