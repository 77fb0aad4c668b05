using UnityEngine;

/// <summary>
/// Takes the player's shots: tells its enemy Hit on each and Die once its hit points run out.
/// </summary>
public class EnemyDamageReceiver : MonoBehaviour {
	public float hitPoints = 100;
	private bool isDead;

	void ApplyDamage(float damage) {
		if(isDead)
			return;
		SendMessage("Hit", damage);
		hitPoints -= damage;
		if(hitPoints <= 0) {
			isDead = true;
			SendMessage("Die", (int)damage);
		}
	}
}
