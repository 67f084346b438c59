using UnityEngine;

public class Sample : MonoBehaviour
{
	public GameObject Cursor3D = null;					// объект мышиного курсора
	
	// движущийся грузовик, чтобы не скучно было
	public GameObject DriftingTruck = null;				// грузовик-ЗИС 150
	private float DriftTimer = 0;						// Временной-таймер :)
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// переключение камер по кнопочкам
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			H_camera.ChangeCamera(H_camera.CAMERA.Strategy);
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			H_camera.ChangeCamera(H_camera.CAMERA.Third);
		}
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			H_camera.ChangeCamera(H_camera.CAMERA.First);
		}
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			H_camera.ChangeCamera(H_camera.CAMERA.Free);
		}
		
		// возможность игроку работать с камерками или заморозить их текущие значения
		// и работать ручками самом.
		if (Input.GetKeyDown(KeyCode.Q))
		{
			H_camera.LockCameraControl = !H_camera.LockCameraControl;
		}
		
		if (Input.GetKeyDown(KeyCode.Space))
		{
			H_camera.ShakeOnce(60f);
		}
		
		if (Input.GetKey(KeyCode.E))
		{
			H_camera.ShakeRegular(30f);
		}
		
		if(H_input.Support_Accelerometr())
		{
			H_camera.singletone.Rot_Y -= H_input.GetAcceleromerTilt() * 2f;
		}
		
		
		if(H_camera.ActiveCamera == H_camera.CAMERA.Strategy)
		{
			Cursor3D.transform.position = H_input.PlaneIntersect[0];		// объект реального курсора на плоскости
		}
		
		// движение грузовика
		DriftTimer += Time.deltaTime * 1.7f;
		DriftingTruck.transform.rotation = Quaternion.Euler(270f, (Mathf.Sin(DriftTimer) - 0.4f) * 15f, 0f);
	}
}
