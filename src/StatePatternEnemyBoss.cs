using UnityEngine;

/// <summary>
/// The boss's states; MoveHelperBoss switches currentState to deadState or knockbackState.
/// </summary>
public class StatePatternEnemyBoss : MonoBehaviour
{
    public string currentState = "Idle";
    public string deadState = "Dead";
    public string knockbackState = "Knockback";
}
