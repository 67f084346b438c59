using UnityEngine;

public class H_math : MonoBehaviour
{
	private static float[] sincostable = new float[360];			// Таблица синусов по градусам для вычислений Sin и Cos
	
	public static float PI2 = Mathf.PI * 2;
	public static float PI = Mathf.PI;
	// ------------------------------
	
	// >----------------------------
	// Ограничивает значение Value диапазоном от min до max.
	// Значение, переданное в функцию, изменяется само!
	// >----------------------------
	public static void Limit(ref float Value, float min, float max)
	{
		if (Value < min)
		{
			Value = min;
			return;
		}
		if (Value > max)
		{
			Value = max;
			return;
		}
	}

	// >----------------------------
	// Функция описывает вращение точки
	// с локальной координатой localX и localY, вокруг центра вращения локальных оси, с заданным углом rot.
	// Значение передаваемые в функцию, изменяются сами!
	//
	// Использует табличные Sin и Cos.
	// >----------------------------
	public static void RotPointInLocalSpace_optSinCos(ref float localX, ref float localY, float rot)
	{
		float LocalSin = RADsin(rot);
		float LocalCos = RADcos(rot);

		float TempLocalX = localX;
		float TempLocalY = localY;
		localX = TempLocalX * LocalCos + TempLocalY * LocalSin;
		localY = TempLocalY * LocalCos - TempLocalX * LocalSin;
	}

	// >----------------------------
	// Функция описывает вращение точки
	// с локальной координатой localX и localY, вокруг центра вращения локальных оси, с заданным углом rot.
	// Значение передаваемые в функцию, изменяются сами!
	//
	// Эту функцию можно применить в графиках или работе с координатами вообще
	// >----------------------------
	public static void RotPointInLocalSpace(ref float localX, ref float localY, float rot)
	{
		float LocalSin = Mathf.Sin(rot);
		float LocalCos = Mathf.Cos(rot);

		float TempLocalX = localX;
		float TempLocalY = localY;
		localX = TempLocalX * LocalCos + TempLocalY * LocalSin;
		localY = TempLocalY * LocalCos - TempLocalX * LocalSin;
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной вращения (радианы).
	// >----------------------------
	public static void AngularFlow_RAD(ref float who, float to, int mul, int div)
	{
		while (to < H_math.PI2) to += H_math.PI2;
		while (who > H_math.PI2) who -= H_math.PI2;
		
		while (to - who > H_math.PI) who += H_math.PI2;
		
		Flow(ref who, to, mul, div);
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной вращения (градусы).
	// >----------------------------
	public static void AngularFlow_GRAD(ref float who, float to, int mul, int div)
	{
		while (to < 360) to += 360;
		while (who > 360) who -= 360;

		while (to - who > 180) who += 360;

		Flow(ref who, to, mul, div);
	}

	// >----------------------------
	// Функция для изменения переменной вращения РАДИАН на шаг noTimeFactor в сторону цели
	// по кратчайшему пути. Возвращает сделанный шаг: -noTimeFactor, 0 или +noTimeFactor.
	// При шаге 0 переменная сразу принимает целевое значение.
	// >----------------------------
	public static float AngularInterpol_RAD_noTimeFactor(ref float who, float to, float noTimeFactor)
	{
		float OutPut = 0;
		
		while (who < 0) who += PI2;			// приводим наше значение who к неотрицательному виду
		while (who >= PI2) who -= PI2;			// обрезка с лишних чисел больших, чем 360 градусов.
		
		while (to < 0) to += PI2;			// +коррекция с тем же результатом с целевым углом (180 это Mathf.PI)
		while (to >= PI2) to -= PI2;
		
		// просчет минимального расстояния между who и to
		
		float v1 = to - who;				// разница между целевой и начальной точкой
		float v2 = to + PI2 - who;			// если последовательность начало-цель перевернется в цель-начало
		float v3 = to - PI2 - who;
		
		
		// смотрим наиболее ближнее из 3 значений
		if(Mathf.Abs(v1) < PI ) 
		{		// v1 - таково!
			
			if(v1 < 0) 
			{
				if(v1 + noTimeFactor < 0){OutPut = -noTimeFactor;}
				else{OutPut = 0;}
			}
			else if(v1 - noTimeFactor > 0) OutPut = noTimeFactor;
			else{ OutPut = 0;};
		}
		else if(Mathf.Abs(v2) < PI ) 
		{		// v2 - таково!
			if(v2 < 0) 
			{
				if(v2 + noTimeFactor < 0){OutPut = -noTimeFactor;}
				else{OutPut = 0;}
			}
			else if(v2 - noTimeFactor > 0) OutPut = noTimeFactor;
			else{ OutPut = 0;};
		}
		else if(Mathf.Abs(v3) < PI ) 
		{		// v3 - таково!
			if(v3 < 0) 
			{
				if(v3 + noTimeFactor < 0){OutPut = -noTimeFactor;}
				else{OutPut = 0;}
			}
			else if(v3 - noTimeFactor > 0) OutPut = noTimeFactor;
			else{ OutPut = 0;};
		}
		if(OutPut == 0)
		{
			who = to;
		}
		else
		{
			who += OutPut;
		}
		return OutPut;
	}
	
	// ------------------------------
	public static void AngularInterpol_RAD(ref float who, float to, float stepAutoTF)
	{
		stepAutoTF *= Time.deltaTime;
		
		float OutPut = 0;
		
		while (who < 0) who += PI2;			// приводим наше значение who к неотрицательному виду
		while (who >= PI2) who -= PI2;			// обрезка с лишних чисел больших, чем 360 градусов.
		
		while (to < 0) to += PI2;			// +коррекция с тем же результатом с целевым углом (180 это Mathf.PI)
		while (to >= PI2) to -= PI2;
		
		// просчет минимального расстояния между who и to
		
		float v1 = to - who;				// разница между целевой и начальной точкой
		float v2 = to + PI2 - who;			// если последовательность начало-цель перевернется в цель-начало
		float v3 = to - PI2 - who;
		
		
		// смотрим наиболее ближнее из 3 значений
		if(Mathf.Abs(v1) < PI ) 
		{		// v1 - таково!
			
			if(v1 < 0) 
			{
				if(v1 + stepAutoTF < 0){OutPut = -stepAutoTF;}
				else{OutPut = 0;}
			}
			else if(v1 - stepAutoTF > 0) OutPut = stepAutoTF;
			else{ OutPut = 0;};
		}
		else if(Mathf.Abs(v2) < PI ) 
		{		// v2 - таково!
			if(v2 < 0) 
			{
				if(v2 + stepAutoTF < 0){OutPut = -stepAutoTF;}
				else{OutPut = 0;}
			}
			else if(v2 - stepAutoTF > 0) OutPut = stepAutoTF;
			else{ OutPut = 0;};
		}
		else if(Mathf.Abs(v3) < PI ) 
		{		// v3 - таково!
			if(v3 < 0) 
			{
				if(v3 + stepAutoTF < 0){OutPut = -stepAutoTF;}
				else{OutPut = 0;}
			}
			else if(v3 - stepAutoTF > 0) OutPut = stepAutoTF;
			else{ OutPut = 0;};
		}
		if(OutPut == 0)
		{
			who = to;
		}
		else
		{
			who += OutPut;
		}
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной
	// 
	// Эту функцию можно применить в графиках или работе с координатами вообще
	// >----------------------------
	public static void Flow(ref float who, float to, int mul, int div)
	{
		who += ((who * mul + to) / div - who) * Time.deltaTime * 10f;
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной
	// 
	// Эту функцию можно применить в графиках или работе с координатами вообще
	// >----------------------------
	public static void Flow(ref Vector3 who, Vector3 to, int mul, int div)
	{
		float deltaTime10 = Time.deltaTime * 10.0f;
		who.x += ((who.x * mul + to.x) / div - who.x) * deltaTime10;
		who.y += ((who.y * mul + to.y) / div - who.y) * deltaTime10;
		who.z += ((who.z * mul + to.z) / div - who.z) * deltaTime10;
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной
	// 
	// Эту функцию можно применить в графиках или работе с координатами вообще
	// >----------------------------
	public static void Flow(ref Vector2 who, Vector2 to, int mul, int div)
	{
		float deltaTime10 = Time.deltaTime * 10.0f;
		who.x += ((who.x * mul + to.x) / div - who.x) * deltaTime10;
		who.y += ((who.y * mul + to.y) / div - who.y) * deltaTime10;
	}

	// >----------------------------
	// Максимально упрощеная функция для плавного изменения какой-то переменной
	// без учета времени кадра.
	// >----------------------------
	public static void FlowNoTimeFactor(ref float who, float to, int mul, int div)
	{
		who = (who * mul + to) / div;
	}

	// >----------------------------
	// Максимально упрощеная функция для равномерного приближения переменной к её цели
	// со скоростью StepAutoTF в секунду.
	// >----------------------------
	public static void Fade(ref float who, float to, float StepAutoTF)
	{
		if (who < to)
		{
			who += StepAutoTF * Time.deltaTime;
			if (who > to) who = to;
		}
		else if (who > to)
		{
			who -= StepAutoTF * Time.deltaTime;
			if (who < to) who = to;
		}
	}

	// >----------------------------
	// Тригонометрические функции по таблице синусов.
	// RAD - угол в радианах, GRAD - угол в градусах.
	// >----------------------------
	public static float RADsin(float corner)
	{
		float fValue = (corner / PI) * 180.0f;
		int tValue = (int)fValue;
		tValue = tValue % 360;
		if (tValue < 0) tValue += 360;
		return sincostable[tValue];
	}

	public static float RADcos(float corner)
	{
		float fValue = (corner / PI) * 180.0f + 90.0f;
		int tValue = (int)fValue;
		tValue %= 360;
		if (tValue < 0) tValue += 360;
		return sincostable[tValue];
	}

	public static float GRADsin(float corner)
	{
		int iValue = (int)(corner);
		iValue %= 360;
		if (iValue < 0) iValue += 360;
		return sincostable[iValue];
	}

	public static float GRADcos(float corner)
	{
		int iValue = (int)(corner + 90.0f);
		iValue %= 360;
		if (iValue < 0) iValue += 360;
		return sincostable[iValue];
	}

	// >----------------------------
	// Функции FindDistance за норму берут Vector3, если в 2D нужно то использовать Vector2.
	// >----------------------------
	public static float FindDistance3D(Vector3 p1, Vector3 p2)
	{
		return Vector3.Distance(p1, p2);
	}

	public static float FindDistance2D(Vector2 p1, Vector2 p2)
	{
		return Vector2.Distance(p1, p2);
	}

	// >----------------------------
	// Функции FindDistance_opt разработаны для увеличенной скорости выполнения.
	// Не вычисляют корень, возвращают квадрат расстояния.
	// >----------------------------
	public static float FindDistance3D_opt(Vector3 p1, Vector3 p2)
	{
		float R = p2.x - p1.x;
		R *= R;
		float H = p2.y - p1.y;
		H *= H;
		float K = p2.z - p1.z;
		K *= K;
		return R + H + K;
	}

	public static float FindDistance2D_opt(Vector2 p1, Vector2 p2)
	{
		float R = p2.x - p1.x;
		R *= R;
		float H = p2.y - p1.y;
		H *= H;
		return R + H;
	}

	// ------------------------------
	
	void Awake()
	{
		// Заполнение таблицы 360 градусов Sin
		for(int i = 0; i < 360; i++)
		{
			sincostable[i] = Mathf.Sin((Mathf.PI/180) * i);
		}
	}
}
