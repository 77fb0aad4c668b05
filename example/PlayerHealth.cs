using UnityEngine;

/// <summary>
/// The host's part for the player's health, which is not part of these scripts: it takes the damage
/// that enemies send to the Player and reports it.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	void ApplyDamage(int damage)
	{
		Host.Report("player takes " + damage + " damage");
	}
}
