/*
 * Holds tag names as compile-time string constants.
 */
using UnityEngine;

public sealed class Tags {

	public const string Enemy = "Enemy";
	public const string Turret = "Turret";
	public const string Bullet = "Bullet";
	public const string EnemyBullet = "EnemyBullet";
}
