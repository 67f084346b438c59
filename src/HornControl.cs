using UnityEngine;

/// <summary>
/// A click sounds the horn at most once every two seconds. The timer starts at zero, so the first
/// click always plays.
/// </summary>
public class HornControl : MonoBehaviour {


    public AudioClip horn;
    private float timer;


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
	}

    void OnClick()
    {
        if (timer <= 0)
        {
            Camera.main.audio.PlayOneShot(horn);
            timer = 2;
        }
    }
}
