using UnityEngine;

/// <summary>
/// While isInvincible is set, the enemy above takes no hits and turrets hold their fire.
/// </summary>
public class Invincible : MonoBehaviour {
    public bool isInvincible = true;
}
