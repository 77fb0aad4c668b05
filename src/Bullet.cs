/*
 * Launches the bullet along its forward axis at a fixed speed, then destroys it on its first
 * collision or after five seconds.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private Transform mTransform;
	private int speed = 40;
    private int liveTime = 5;
    private float theTime;

    void Start()
    {
		mTransform = transform;
        gameObject.GetComponent<Rigidbody>().velocity = mTransform.forward * speed;
    }

    void Update()
    {
        theTime += Time.deltaTime;
        if (theTime > liveTime)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        Destroy(gameObject);
    }
}
