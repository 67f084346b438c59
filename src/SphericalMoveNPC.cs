/*
 * Moves a bot through a CreateWPoints waypoint graph. Start targets the nearest crossing, Update
 * steps it forward and turns it toward the target, a coroutine re-measures the squared distance
 * every 2/moveSpeed seconds, and ChangeWP advances to the next point or picks a random way at a
 * crossing. Targets are exact point positions with no sideways offset, and the full slerped
 * rotation is applied, so the bot can pitch and roll.
 */
using UnityEngine;
using System.Collections;

public class SphericalMoveNPC : MonoBehaviour {
	private Transform myTrans;
	
	private Vector3 moveTarget;
	
	public int moveSpeed;
	
	private float corutTimer;
	
	private float dist;
	
	public bool isMoveToWP;
	public bool lockBackWard;				// запрет возврата к предыдущему перекрестку
	
	private int indexOfWay;
	private int indexOfWP;
	
	public CreateWPoints wpoints;
	
	private CrossPoint curCross;
	private Ways curWay;
	public GameObject CurWP;
	public GameObject LastWP;
	/// <summary>
	/// Rotation computed by the last GoToWP call, the same value applied to the transform.
	/// </summary>
	public Quaternion rawRotation;
	
	// Use this for initialization
	void Start ()
	{
		myTrans = transform;
		
		if(name == "Bot2")
		{
			moveSpeed = Mathf.FloorToInt( Random.Range(9, 17.9f) );
		}else if(name == "Bot")
		{
			moveSpeed = Mathf.FloorToInt( Random.Range(5, 8.9f) );
		}
		
		if(moveSpeed != 0)
		{
			corutTimer = 2f / moveSpeed;
		}else{
			corutTimer = 0.2f;
		}
		
		// Starting at 9 keeps Update from switching targets before the coroutine's first
		// measurement.
		dist = 9;
		
		if(wpoints != null)
		{
			if(wpoints.CrossWPs.Count > 0)
			{
				// Reorders the shared CrossWPs list in place so index 0 is nearest this bot.
				SortWPbyDist();
				
				CurWP = wpoints.CrossWPs[0];
				moveTarget = CurWP.transform.position;
				isMoveToWP = true;
			}
		}		
		
		StartCoroutine(OrientationEnemy());
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(wpoints != null)
		{
			if(isMoveToWP)
			{
				GoToWP();
				
				// dist is squared, so 9 means within 3 units.
				if(dist < 9f)
				{
					ChangeWP();
				}
			}
		}
	}
	
	void GoToWP()
	{		
		myTrans.position += myTrans.forward * Time.deltaTime * moveSpeed;		// вперед
		rawRotation = Quaternion.Slerp (myTrans.rotation, Quaternion.LookRotation (moveTarget - myTrans.position), moveSpeed * 0.3f * Time.deltaTime);
		myTrans.rotation = rawRotation;
	}
	
	 IEnumerator OrientationEnemy()
	{
		while (true)
		{			
			yield return new WaitForSeconds(corutTimer);
			if(CurWP != null && isMoveToWP)
			{
				dist = Vector3.SqrMagnitude(myTrans.position - moveTarget);						
			}	
		}	

	}
			
	void ChangeWP()
	{			
		if(CurWP.name == "CrossWP")
		{
			if(lockBackWard == false) LastWP = null;
			
			curCross = CurWP.GetComponent<CrossPoint>();
			if(curCross.ways.Count > 0)
			{
				// Flooring a float in [0, count - 0.01] gives each index 0..count-1.
				indexOfWay = Mathf.FloorToInt( Random.Range(0, curCross.ways.Count - 0.01f) );				
				indexOfWP = 0;
				curWay = curCross.ways[indexOfWay];
								
				// A way ending at the crossing just left is swapped for the next way, wrapping to
				// 0; LastWP is only set when lockBackWard is on.
				if(curCross.ways.Count > 1 && LastWP != null && curWay.endPoint.gameObject == LastWP.gameObject)
				{
					if(indexOfWay < curCross.ways.Count - 1)
					{
						curWay = curCross.ways[indexOfWay+1];
					}else
					{
						curWay = curCross.ways[0];
					}
				}
				
				if(lockBackWard)
				{
					LastWP = CurWP;
				}
				
				if(curWay.Wpoints.Count > 0)
				{
					CurWP = curWay.Wpoints[0];
					moveTarget = CurWP.transform.position;
				}
				else
				{
					CurWP = curWay.endPoint;
					moveTarget = CurWP.transform.position;
				}
			}else
			{
				// A crossing without ways stops the bot.
				isMoveToWP = false;
			}
		}else if(CurWP.name.Substring(0, 2) == "WP")
		{
			if(indexOfWP < curWay.Wpoints.Count-1)
			{
				indexOfWP++;
				CurWP = curWay.Wpoints[indexOfWP];
				moveTarget = CurWP.transform.position;
			}else 
			{
				CurWP = curWay.endPoint;
				moveTarget = CurWP.transform.position;
			}						
		}
		// Re-measuring now keeps the stale small dist from firing another switch next frame.
		dist = Vector3.SqrMagnitude(myTrans.position - moveTarget);
	}
	
	void SortWPbyDist()
	{
		wpoints.CrossWPs.Sort(delegate(GameObject t1, GameObject t2) 
		{
				return (Vector3.Distance(t1.transform.position, myTrans.position).
						CompareTo(Vector3.Distance(t2.transform.position, myTrans.position)));
		});
	}
}
