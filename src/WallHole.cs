using UnityEngine;

public class WallHole : MonoBehaviour {
    private float time;
	
	// Update is called once per frame
	void Update () {
        // The hole removes itself after 4 seconds, and the guard stops the timer from counting
        // past that.
        if (time < 4.0f)
        {
            time += Time.deltaTime;
            if (time>=4.0f)
            {
                Destroy(gameObject);
            }
        }
	}
}
