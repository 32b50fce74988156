/*
 * Receives the broadcast attack messages for a character, raises the matching sound event and sets
 * the matching Animator trigger.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class CharacterAnimationManager : MonoBehaviour {
    [SerializeField] private Animator animator;

    void StartKickAnimation() {
        EventManager.TriggerEvent("PlayerKick");
        animator.SetTrigger("Kick");
    }
    
    void StartPunchAnimation() {
        EventManager.TriggerEvent("PlayerPunch");
        animator.SetTrigger("Punch");
    }
    
}
