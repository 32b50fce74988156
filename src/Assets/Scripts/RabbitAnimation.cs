/*
 * Drives the rabbit's Animator through the isWalking and isDead bools and the Attack and GetHurt
 * triggers; the hurt and death steps also raise "EnemyHurtAC" and "EnemyDeathAC" through
 * EventManager.
 */
using UnityEngine;

public class RabbitAnimation : MonoBehaviour
{
	[SerializeField]
	private Animator animator;

	private void SetRabbitWalkingAnimation (bool isRabbitWalking)
	{
		animator.SetBool ("isWalking", isRabbitWalking);
	}

	private void StartRabbitAttackAnimation ()
	{
		Debug.Log ("Start rabbit attack animation");
		animator.SetTrigger ("Attack");
	}

	private void StartGetHurtAnimation ()
	{
		EventManager.TriggerEvent ("EnemyHurtAC");
		animator.SetTrigger ("GetHurt");
	}

	private void StartRabbitDeathAnimation ()
	{
		EventManager.TriggerEvent ("EnemyDeathAC");
		animator.SetBool ("isDead", true);
	}
}
