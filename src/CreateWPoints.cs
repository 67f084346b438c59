using UnityEngine;
using System.Collections.Generic;



public class CreateWPoints : MonoBehaviour {
		
	// Tab_1
	public int pointCount;
	
	public GameObject createWP;			// префаб который создаём на сцене
	private GameObject tempWP;			// временный префаб который создаём на сцене
	
	public Vector3 spawnWPoint;			// point where to spawn the wp point
	
	public List<GameObject> CrossWPs = new List<GameObject>();		// список всех указателей 
	
	public int passageWidth;
	
	
	
	
	public Color wayGizmoColor = Color.blue;
		
	
	
	//methods	
	public void AddWpoint()
	{
			if(createWP != null)
			{
				tempWP = Instantiate(createWP,spawnWPoint,Quaternion.identity) as GameObject;
				
				if(tempWP.name == "CrossWP(Clone)")
				{
					// из имени созданного префаба убираем добавку "(Clone)"
					tempWP.name = tempWP.name.Replace("(Clone)",string.Empty);
					
					HiddenPropertyWP();
								
					tempWP.AddComponent<CrossPoint>();					// добавляем скрипт объекту сцены
					createWP = null;								// clear value
					
					// созданый объект становится дочерним объектом waypoint
					tempWP.transform.parent = transform;
					
					// save new value
					tempWP.GetComponent<CrossPoint>().gizmoColor = gameObject.GetComponent<CreateWPoints>().wayGizmoColor;
								
					CrossWPs.Add(tempWP);							// добавляем новый указатель в список под названием CrossWPs		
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
	
}
