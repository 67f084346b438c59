using UnityEngine;

// Ввод библиотеки H_: акселерометр и точка под мышью на плоскости земли y = 0.
public class H_input : MonoBehaviour
{
	public static Vector3[] PlaneIntersect = new Vector3[1];	// [0] - точка под мышью на земле
	
	private static Plane Ground = new Plane(new Vector3(0, 1, 0), Vector3.zero);
	
	// >----------------------------
	// Есть ли на устройстве акселерометр.
	// >----------------------------
	public static bool Support_Accelerometr()
	{
		return SystemInfo.supportsAccelerometer;
	}
	
	// >----------------------------
	// Наклон устройства влево-вправо (-1..1, вправо положительно).
	// >----------------------------
	public static float GetAcceleromerTilt()
	{
		return Input.acceleration.x;
	}
	
	void Update()
	{
		if (Camera.main == null) return;
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float enter;
		if (Ground.Raycast(ray, out enter))
		{
			PlaneIntersect[0] = ray.GetPoint(enter);
		}
	}
}
