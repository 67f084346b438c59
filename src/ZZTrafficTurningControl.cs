/*
 * Hidden turn marker whose goToNext is the rotation target for cars entering it. When
 * isMoreThanOne is set, it re-picks goToNext at random from goToNextMore about once a second. The
 * first pick happens on the opening frame, because timer starts at 0.
 */
using UnityEngine;

public class ZZTrafficTurningControl : MonoBehaviour {

    public bool isMoreThanOne;
    public GameObject[] goToNextMore;
    public GameObject goToNext;
    public float turnSpeed ;

    private float timer;
    private int randomNum;
	
	void Start () {
        gameObject.renderer.enabled = false;
	}
	
	void Update () {
        if (isMoreThanOne) {
            timer -= Time.deltaTime;
            if (timer <= 0) {
                randomNum = Random.Range(0, goToNextMore.Length);
                goToNext = goToNextMore[randomNum];
                timer = 1f;
            }
        }

	}
}
