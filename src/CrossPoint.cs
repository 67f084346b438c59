using UnityEngine;
using System.Collections.Generic;

public class CrossPoint : MonoBehaviour {
	public int WaysCount;

	public List<Ways> ways = new List<Ways>();		// список waypoints на текущих путях
		
	public GameObject tempGO = null;				// debug object
	
	public GameObject createWP;						// префаб который создаём на сцене
	
	public Color gizmoColor;
	
	public GameObject tempWP;						// временный префаб который создаём на сцене
	
	private GameObject RotateArrow;					// for draw on the screen arrows of points		
	
	public Vector3 spawnWPoint;						// point where to spawn the wp point
	
	public int waysIndex = 0;						// объект какого пути из пути ways выводить/стирать/создавать	
	public int wi = 0;
	
	private Vector3[] tempV3;
	
	
	// логическо-отображающие переменные
	public bool showDet;		
	public int itIsEndPoint = 0;					// является ли объект PK или WP
	
	// Functions
	public void AddNewWay()
	{
		ways.Add(new Ways());
		WaysCount = ways.Count - 1;
		ways[WaysCount].Wpoints = new List<GameObject>();
		
		ways[WaysCount].passageWidth = transform.GetComponentInParent<CreateWPoints>().passageWidth;
	}
	
	// change way
	public void AddWpoint()
	{
		if(createWP != null)
		{
			tempWP = Instantiate(createWP,spawnWPoint,Quaternion.identity) as GameObject;
			
			// создание конечной точки пути (CrossWP)
			if(tempWP.name == "CrossWP(Clone)")
			{
				// из имени созданного префаба убираем добавку "(Clone)"
				tempWP.name = tempWP.name.Replace("(Clone)",string.Empty);
				
				HiddenPropertyWP();						// скрываем компоненты в инспекторе
				
				tempWP.AddComponent<CrossPoint>();		// добавляем скрипт объекту сцены
				tempWP.GetComponent<CrossPoint>().itIsEndPoint++;		// count end WP
				transform.GetComponentInParent<CreateWPoints>().CrossWPs.Add(tempWP);					// записать в список указателей на сцене
				tempWP.GetComponent<CrossPoint>().gizmoColor = transform.GetComponentInParent<CreateWPoints>().wayGizmoColor;
				
				WaysCount = ways.Count - 1;

				if(!showDet)
				{
					waysIndex = WaysCount;
				}
				
				// для каждого показателя направления устанавливаем конечный узел пути
				ways[waysIndex].endPoint = tempWP;
			
				createWP = null;
			}
			
			// создание промежуточных точек (WP)
			if(tempWP.name == "WP(Clone)" || tempWP.name == "WP1(Clone)")
			{
				tempWP.name = tempWP.name.Replace("(Clone)",string.Empty);
				
				// скрываем компоненты в инспекторе
				HiddenPropertyWP();
				
				WaysCount = ways.Count - 1;
				
				if(!showDet)
				{
					waysIndex = WaysCount;
				}
				
				ways[waysIndex].Wpoints.Add(tempWP);				
			}
			
			// общее
			
				// созданый объект становится дочерним объектом waypoint 
				tempWP.transform.parent = gameObject.transform.parent;
				
				// создаём направление движения
				RotateArrowWP();
		}
	}
	
	// поворачивает стрелки-указатели на сцене
	public void RotateArrowWP()
	{
		if(!ways[waysIndex].reverseDirect)
		{
			if(ways[waysIndex].Wpoints.Count > 1) 
			{
				for(int i = 0; i < ways[waysIndex].Wpoints.Count-1; i++)
				{
					ways[waysIndex].Wpoints[i].transform.LookAt(ways[waysIndex].Wpoints[i+1].transform.position);
				}
			}
				
			if(ways[waysIndex].endPoint != null)
			{
				if(ways[waysIndex].Wpoints.Count > 0) 
				{
					ways[waysIndex].Wpoints[ways[waysIndex].Wpoints.Count-1].transform.LookAt(ways[waysIndex].endPoint.transform.position);
				}
			}					
			
		}
	}
	
	// измениние формы WP
	public void ChangeWPView()
	{
		if(ways[waysIndex].reverseDirect == true)
		{
			if(ways[waysIndex].Wpoints.Count > 0)
			{
				createWP = Resources.Load("WP1", typeof(GameObject)) as GameObject;
				for(int i = 0; i < ways[waysIndex].Wpoints.Count;i++)
				{
					tempWP = Instantiate(createWP,ways[waysIndex].Wpoints[i].transform.position,Quaternion.identity) as GameObject;					
					tempWP.name = tempWP.name.Replace("(Clone)",string.Empty);
					tempWP.transform.parent = transform.parent;
					DestroyImmediate(ways[waysIndex].Wpoints[i].gameObject);
					ways[waysIndex].Wpoints[i] = tempWP;
				}
			}
		}else{
			if(ways[waysIndex].Wpoints.Count > 0 && ways[waysIndex].reverseDirect == false)
			{
				createWP = Resources.Load("WP", typeof(GameObject)) as GameObject;
				for(int i = 0; i < ways[waysIndex].Wpoints.Count;i++)
				{
					tempWP = Instantiate(createWP,ways[waysIndex].Wpoints[i].transform.position,Quaternion.identity) as GameObject;					
					tempWP.name = tempWP.name.Replace("(Clone)",string.Empty);
					tempWP.transform.parent = transform.parent;
					DestroyImmediate(ways[waysIndex].Wpoints[i].gameObject);
					ways[waysIndex].Wpoints[i] = tempWP;
				}
			}
		}
	}
	
	// скрывает компоненты в инспекторе (hideFlags)
	void HiddenPropertyWP()
	{				
			// скрываем компоненты указателя направления
			tempWP.GetComponent<Transform>().hideFlags = HideFlags.HideInInspector;
			tempWP.GetComponent<MeshFilter>().hideFlags = HideFlags.HideInInspector;
			tempWP.GetComponent<MeshRenderer>().hideFlags = HideFlags.HideInInspector;
			tempWP.GetComponent<BoxCollider>().hideFlags = HideFlags.HideInInspector;
		
			// материал
			tempWP.renderer.sharedMaterial.hideFlags = HideFlags.HideInInspector;
	}
	
	// рисует схему путей
	public void OnDrawGizmos()
	{
		if(ways.Count != 0)
		{
			for(int i = 0; i < ways.Count; i++)
			{
				if(i == wi && showDet) Gizmos.color = Color.red;
				else Gizmos.color = gizmoColor;
					
				if(ways[i].Wpoints.Count > 0)
				{
					for(int j = 0; j < ways[i].Wpoints.Count;j++)
					{
						// draw connected lines
						if(j == 0)
						{// for the first WP draws a line from the cross point
							Gizmos.DrawLine(transform.position, // draws a line from the start
								ways[i].Wpoints[0].transform.position// to the first WP
							);
							
						}else if(j > 0)
						{// else draws a line from the previous WP		
							Gizmos.DrawLine(ways[i].Wpoints[j].transform.position,	// draws a line from WP
									ways[i].Wpoints[j-1].transform.position// to previous WP
							);
						}
						

						
						// to endpoint
						if(ways[i].endPoint != null)
						{
							if(j == ways[i].Wpoints.Count - 1)
							{
								Gizmos.DrawLine(ways[i].Wpoints[j].transform.position,// from last WP
									ways[i].endPoint.transform.position						// to EndPoint
								);
							}
						}
						if(showDet && i == wi)
						{
							Gizmos.DrawWireSphere(ways[i].Wpoints[j].transform.position,1);
						}
					}
				}else if(ways[i].Wpoints.Count == 0)
				{
					if(ways[i].endPoint != null)
					{
						Gizmos.DrawLine(transform.position,// from start
							ways[i].endPoint.transform.position // to EndPoint
						);
					}
				}
			}
		}
	}
	
	
	void Awake()
	{
		// отключаем коллайдеры и отображение WP на каждом пути
		for(int i = 0; i < ways.Count; i++)
		{
			for(int j = 0; j < ways[i].Wpoints.Count;j++)
			{
				ways[i].Wpoints[j].gameObject.GetComponent<BoxCollider>().enabled = false;
				ways[i].Wpoints[j].gameObject.renderer.enabled = false;
			}			
		}
		// для себя
		gameObject.GetComponent<BoxCollider>().enabled = false;
		gameObject.renderer.enabled = false;		
	}
}
