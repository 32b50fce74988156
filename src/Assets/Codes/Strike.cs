/*
 * Base timing cycle for a melee strike. After the delay set by a subclass, it enables the strike
 * collider for StrikeActiveTime, then disables it for StrikeRechargeTime. It then broadcasts to
 * the whole character so every strike returns to Available. Start reads the collider as a
 * BoxCollider2D and takes the character root as the grandparent.
 */
using UnityEngine;

public class Strike : MonoBehaviour {

    protected Collider2D StrikeCollider;

    [SerializeField] protected StrikeStates strikeState;

    [SerializeField] protected float StrikeDelay, StrikeActiveTime, StrikeRechargeTime, StrikeBaseDamage;

    protected GameObject CharacterParentGO;

    public float Damage
    {
        get => StrikeBaseDamage;

        private set => StrikeBaseDamage = value;
    }

    void Start()
    {
        // Strikes sit two levels below the character root, so broadcasts from CharacterParentGO
        // reach every strike under that root.
        CharacterParentGO = transform.parent.parent.gameObject;
        StrikeCollider = GetComponent<BoxCollider2D>();
    }

    void Update()
    {
        Lebug.Log("StrikeState " + GetType().Name,strikeState, "Fight");
    }
    
    protected void MakeStrikeStateActiveDamage()
    {
        strikeState = StrikeStates.ActiveDamage;
        StrikeCollider.enabled = true;
        Invoke(nameof(MakeStrikeStatePostDamage), StrikeActiveTime);
    }

    void MakeStrikeStatePostDamage()
    {
        strikeState = StrikeStates.PostDamage;
        Invoke(nameof(TriggerMakeAllStrikeStatesAvailable), StrikeRechargeTime);
        StrikeCollider.enabled = false;
    }

    void TriggerMakeAllStrikeStatesAvailable()
    {
        // Recharge ends for the whole character at once, which clears the Unavailable lock placed
        // on sibling strikes when this one began.
        CharacterParentGO.BroadcastMessage("MakeStrikeStateAvailable", SendMessageOptions.DontRequireReceiver);
    }
    void MakeStrikeStateAvailable()
    {
        strikeState = StrikeStates.Available;
    }

    void MakeStrikeStateUnAvailable()
    {
        strikeState = StrikeStates.Unavailable;
    }
    
}
