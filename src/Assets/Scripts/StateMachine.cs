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

public enum StrikeStates
{
    Available,                          // Strike is available (still in cooling time) and can start over
    PreDamage,                          // Strike has started and can give damage to boss or player
    ActiveDamage,                       // Strike reach the offense time, the damage will be given to boss or player if any.
    PostDamage,                         // Strike is over, but it cannot start over because the cooling time is not over.
    Unavailable                         // Strike is over and it can give no damage anymore, also it cannot restart because the cooling time is not over.
};

public enum EnemyStates
{
    Advancing,                          // Enemy is close to player enough and decide to give attack
    Attacking                           // Boss is attacking
};

public enum AxisRangeStates
{
    OutOfRange,
    InRange
};
