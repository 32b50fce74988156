/*
 * Drives an enemy toward one player and makes it attack when close enough on both the X and Z
 * axes. Each frame it picks the target, then DecideAdvancement refreshes the per-axis distances,
 * direction signs and range states. Those values choose between AdvanceToPlayer, which moves and
 * faces the enemy, and AttackToPlayer, which broadcasts punch and attack messages. DieEnemy clears
 * isAlive, which stops both actions.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
    private GameObject PlayerOne;
    private GameObject PlayerTwo;
    private GameObject TargetPlayer;

    private float DiffX;
    private float DiffZ;

    private float DirectionX;
    private float DirectionZ;

    private Vector3 TargetPosition = Vector3.zero;
    private Vector3 MotionVector = Vector3.zero;

    [SerializeField] private float MinDiffX;
    [SerializeField] private float MinDiffZ;

    [SerializeField] private float MaxDiffX;
    [SerializeField] private float MaxDiffZ;

    [SerializeField] private AxisRangeStates AdvancingStateX;
    [SerializeField] private AxisRangeStates AdvancingStateZ;

    [SerializeField] private EnemyStates EnemyState;

    [SerializeField] private float SpeedX;
    [SerializeField] private float SpeedZ;

    private bool isAlive;
    
    void Start()
    {   
        // The target is looked up by object name once, here, and reused every frame because
        // GetClosestPlayer returns this same object.
        PlayerOne = GameObject.Find("PlayerOne");
        isAlive = true;
    }

    void Update()
    {
        TargetPlayer = GetClosestPlayer();
        DecideAdvancement();
        
        if (EnemyState == EnemyStates.Attacking)
        {
            AttackToPlayer();
        }

        else
        {
            AdvanceToPlayer();
        }
    }

    GameObject GetClosestPlayer()
    {
        return PlayerOne;
    }

    void DecideAdvancement()
    {
        TargetPosition = TargetPlayer.transform.position;
        DiffX = TargetPosition.x - transform.position.x;
        DiffZ = TargetPosition.z - transform.position.z;
        
        // Mathf.Sign returns 1 for zero, so a target exactly level on an axis counts as the
        // positive direction.
        DirectionX = Mathf.Sign(DiffX);
        DirectionZ = Mathf.Sign(DiffZ);
        
        DiffX = Mathf.Abs(DiffX);
        DiffZ = Mathf.Abs(DiffZ);

        // Each axis uses a range with two edges. Advancing stops once within Min and restarts only
        // after the gap exceeds Max, passing through OutOfRange for one frame. Example: MinDiffX 1
        // and MaxDiffX 3 means movement stops at 1 and resumes only past 3, so small shifts don't
        // cause jitter.
        if (AdvancingStateX == AxisRangeStates.Advancing && DiffX <= MinDiffX)
        {
            AdvancingStateX = AxisRangeStates.InRange;
        }

        else if (AdvancingStateX == AxisRangeStates.InRange && DiffX > MaxDiffX)
        {
            AdvancingStateX = AxisRangeStates.OutOfRange;
        }

        else if (AdvancingStateX == AxisRangeStates.OutOfRange)
        {
            AdvancingStateX = AxisRangeStates.Advancing;
        }

        if (AdvancingStateZ == AxisRangeStates.Advancing && DiffZ <= MinDiffZ)
        {
            AdvancingStateZ = AxisRangeStates.InRange;
        }

        else if (AdvancingStateZ == AxisRangeStates.InRange && DiffZ > MaxDiffZ)
        {
            AdvancingStateZ = AxisRangeStates.OutOfRange;
        }

        else if (AdvancingStateZ == AxisRangeStates.OutOfRange)
        {
            AdvancingStateZ = AxisRangeStates.Advancing;
        }
        
        // ------------------------------------------------------------

        EnemyState = EnemyStates.Attacking; // default for dev

        // The enemy attacks only when neither axis is in the Advancing state.
        if (AdvancingStateX == AxisRangeStates.Advancing || AdvancingStateZ == AxisRangeStates.Advancing)
        {
            EnemyState = EnemyStates.Advancing;
        }

    }

    void AdvanceToPlayer()
    {
        if (!isAlive)
            return;
        
        MotionVector = Vector3.zero;
        if (AdvancingStateX == AxisRangeStates.Advancing)
        {
            MotionVector.x = DirectionX * SpeedX;
        }
        
        // Mirrors the enemy horizontally to face the target, even on frames when X isn't moving.
        transform.localScale = new Vector3(DirectionX, 1, 1);
        
        if (AdvancingStateZ == AxisRangeStates.Advancing)
        {
            MotionVector.z = DirectionZ * SpeedZ;
        }
        
        // Speeds are in units per second, scaled by the frame time.
        transform.Translate(MotionVector * Time.deltaTime);
        BroadcastMessage("SetRabbitWalkingAnimation", true, SendMessageOptions.DontRequireReceiver);
    }

    void AttackToPlayer()
    {
        if (!isAlive)
            return;
        
        BroadcastMessage("SetRabbitWalkingAnimation", false, SendMessageOptions.DontRequireReceiver);
        BroadcastMessage("CheckPunch", SendMessageOptions.DontRequireReceiver);
        BroadcastMessage("StartRabbitAttackAnimation", SendMessageOptions.DontRequireReceiver);
    }

    void DieEnemy()
    {
        isAlive = false;
        BroadcastMessage("StartRabbitDeathAnimation", SendMessageOptions.DontRequireReceiver);
        // The three-second delay leaves time for the death animation. isAlive already blocks
        // movement and attacks.
        Destroy(gameObject, 3);
    }


}
