/*
 * Enemy punch strike. When CheckPunch arrives in the Available state, it raises the enemy punch
 * sound event, locks all strikes on the character, starts the punch animation and schedules the
 * damage window after StrikeDelay.
 */
using UnityEngine;

public class EnemyAttack : Strike {

    void CheckPunch()
    {
        if (strikeState == StrikeStates.Available)
        {
            Debug.Log("Enemy Punch");
            EventManager.TriggerEvent("EnemyPunchAC");
            CharacterParentGO.BroadcastMessage("MakeStrikeStateUnAvailable", SendMessageOptions.DontRequireReceiver);
            CharacterParentGO.BroadcastMessage("StartPunchAnimation", SendMessageOptions.DontRequireReceiver);
            strikeState = StrikeStates.PreDamage;
            Invoke(nameof(MakeStrikeStateActiveDamage), StrikeDelay);
        }
    }

}
