using UnityEngine;

// Камера библиотеки H_: каждый кадр ставит камеру по выбранному режиму вокруг цели Target.
public class H_camera : MonoBehaviour
{
	public enum CAMERA {Strategy, Third, First, Free}
	
	public static H_camera singletone = null;				// единственный экземпляр
	public static CAMERA ActiveCamera = CAMERA.Third;		// текущий режим камеры
	public static bool LockCameraControl = false;			// пока true камера остаётся где есть
	
	private static float ShakePower = 0;					// затухающая тряска (ShakeOnce)
	private static float RegularPower = 0;					// тряска на один кадр (ShakeRegular)
	
	public Transform Target = null;							// за кем следим (нет - начало координат)
	public float Rot_Y = 0;									// поворот камеры вокруг цели, градусы
	public float Rot_X = 0;									// наклон взгляда в режимах First и Free, градусы
	
	public float StrategyDistance = 15f;
	public float StrategyHeight = 25f;
	public float ThirdDistance = 8f;
	public float ThirdHeight = 3f;
	public float FirstHeight = 2f;
	public float FreeSpeed = 10f;							// полёт в Free: левая кнопка вперёд, правая назад
	public float MouseSpeed = 3f;
	
	private Vector3 CamPos;									// положение камеры без тряски
	
	// >----------------------------
	// Переключение режима. В Free наклон берётся от текущего взгляда камеры.
	// >----------------------------
	public static void ChangeCamera(CAMERA cam)
	{
		if (cam == CAMERA.Free && singletone != null)
		{
			float x = singletone.transform.rotation.eulerAngles.x;
			if (x > 180f) x -= 360f;
			singletone.Rot_X = x;
		}
		ActiveCamera = cam;
	}
	
	// >----------------------------
	// Разовый толчок силой power, затухает примерно за секунду на каждые 100.
	// >----------------------------
	public static void ShakeOnce(float power)
	{
		if (power > ShakePower) ShakePower = power;
	}
	
	// >----------------------------
	// Тряска силой power в этом кадре (вызывать каждый кадр, пока нужна).
	// >----------------------------
	public static void ShakeRegular(float power)
	{
		if (power > RegularPower) RegularPower = power;
	}
	
	void Awake()
	{
		singletone = this;
		CamPos = transform.position;
	}
	
	void LateUpdate()
	{
		float power = ShakePower > RegularPower ? ShakePower : RegularPower;
		H_math.Fade(ref ShakePower, 0, 100f);
		RegularPower = 0;
		
		if (LockCameraControl) return;
		
		Vector3 center = Target != null ? Target.position : Vector3.zero;
		
		if (ActiveCamera == CAMERA.Free)
		{
			Rot_Y += Input.GetAxis("Mouse X") * MouseSpeed;
			Rot_X -= Input.GetAxis("Mouse Y") * MouseSpeed;
			H_math.Limit(ref Rot_X, -89f, 89f);
			transform.rotation = Quaternion.Euler(Rot_X, Rot_Y, 0);
			if (Input.GetMouseButton(0)) CamPos += transform.forward * FreeSpeed * Time.deltaTime;
			if (Input.GetMouseButton(1)) CamPos -= transform.forward * FreeSpeed * Time.deltaTime;
		}
		else if (ActiveCamera == CAMERA.First)
		{
			CamPos = center + new Vector3(0, FirstHeight, 0);
			transform.rotation = Quaternion.Euler(Rot_X, Rot_Y, 0);
		}
		else
		{
			// точка позади цели на расстоянии dist, повернутая на Rot_Y вокруг цели
			float dist = ActiveCamera == CAMERA.Strategy ? StrategyDistance : ThirdDistance;
			float height = ActiveCamera == CAMERA.Strategy ? StrategyHeight : ThirdHeight;
			float x = 0;
			float z = -dist;
			H_math.RotPointInLocalSpace(ref x, ref z, Rot_Y * H_math.PI / 180f);
			H_math.Flow(ref CamPos, center + new Vector3(x, height, z), 1, 2);
		}
		
		float amp = power * 0.01f;
		transform.position = CamPos + new Vector3(Random.Range(-amp, amp), Random.Range(-amp, amp), Random.Range(-amp, amp));
		
		if (ActiveCamera == CAMERA.Strategy || ActiveCamera == CAMERA.Third)
		{
			transform.LookAt(center);
		}
	}
}
