/*
 * Holds one static private health field and the three jump states.
 */
using UnityEngine;


public static class StateMachine
{
    private static float PlayerOneHealth;
}

public enum JumpStates
{
    OnGround,
    InFirstJump,
    InSecondJump
}
