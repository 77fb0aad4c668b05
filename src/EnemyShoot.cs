using UnityEngine;

/// <summary>
/// An enemy's shot: Attack(true) lands on the player after waitTime, with the set chance.
/// </summary>
public class EnemyShoot : MonoBehaviour {
	public float waitTime;
	private int hitPercentage;
	private int damage;
	private bool isAttacking;
	private float theTime;
	private Transform thePlayerTransform;

	// Use this for initialization
	void Start () {
		thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.FindChild("theTarget");
	}

	public void SetHitPercentage(int percentage) {
		hitPercentage = percentage;
	}

	public void SetDamage(int d) {
		damage = d;
	}

	/// <summary>
	/// Sent by ShootTrue and ShootFalse; false is a miss.
	/// </summary>
	void Attack(bool isHit) {
		if(isHit) {
			isAttacking = true;
			theTime = 0;
		}
	}

	// Update is called once per frame
	void Update () {
		if(!isAttacking)
			return;
		theTime += Time.deltaTime;
		if(theTime < waitTime)
			return;
		isAttacking = false;
		if(Random.Range(0, 100) < hitPercentage) {
			thePlayerTransform.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
