/*
 * Kick strike. On a CheckKick message in the Available state, it locks every strike on the
 * character, starts the kick animation and, after StrikeDelay, opens the damage window defined in
 * Strike.
 */
using UnityEngine;

public class Kick : Strike {
    
    void CheckKick()
    {
        if (strikeState == StrikeStates.Available)
        {
            CharacterParentGO.BroadcastMessage("MakeStrikeStateUnAvailable",
                SendMessageOptions.DontRequireReceiver);
            CharacterParentGO.BroadcastMessage("StartKickAnimation", SendMessageOptions.DontRequireReceiver);
            strikeState = StrikeStates.PreDamage;
            
            Invoke(nameof(MakeStrikeStateActiveDamage), StrikeDelay);
        }
    }
    
    
    
    
}
