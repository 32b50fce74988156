/// <summary>
/// Holds the shared state enums; the Enums class itself is empty. StrikeStates follows the strike
/// cycle in Strike: a used strike moves to PreDamage while its siblings become Unavailable, then to
/// ActiveDamage while its collider is on, then to PostDamage while it recharges.
/// </summary>
public class Enums {}

public enum AxisRangeStates
{
    Advancing,
    InRange,
    OutOfRange
}

public enum DirectionType
{
    Static,
    Forward,
    Backward
}

public enum EnemyStates
{
    Advancing,
    Attacking,
}

public enum JumpState
{
    GroundBased,
    Jumping,
    DoubleJumping
}

public enum PlatformPositioning
{
    Ground,
    PlatformLower,
    PlatformHigher
    
}

public enum PlatformStates
{
    Passive,
    Disappearing,
    Reappearing
}

public enum PlayerActionState
{
    Idle,
    Walking,
    Attacking
}

public enum PlayerHealthStates
{
    Alive,
    Dead
}

public enum PlayerLifeCount
{
    First,
    Second,
    Third
}


public enum StrikeStates
{
    Available, 
    Unavailable, // will be reset to available after strike count is over
    PreDamage,
    ActiveDamage,
    PostDamage,
}
