/*
 * Punch strike. On CheckPunch in the Available state, it locks all strikes on the character,
 * starts the punch animation and schedules the damage window after StrikeDelay.
 */
using UnityEngine;

public class Punch : Strike {

    void CheckPunch()
    {
        if (strikeState == StrikeStates.Available)
        {
            Debug.Log("Punch");
            CharacterParentGO.BroadcastMessage("MakeStrikeStateUnAvailable", SendMessageOptions.DontRequireReceiver);
            CharacterParentGO.BroadcastMessage("StartPunchAnimation", SendMessageOptions.DontRequireReceiver);
            strikeState = StrikeStates.PreDamage;
            Invoke(nameof(MakeStrikeStateActiveDamage), StrikeDelay);
        }
    }
}
