/*
 * Applies damage from strike colliders that enter this trigger, scaled down by how far apart the
 * two are in depth. It reports hurt and death through EventManager for the player, or through
 * messages sent up the hierarchy for an enemy.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageController : MonoBehaviour {
    [SerializeField] private float FullHealth;

    private float RawDamage;
    private float Damage;

    public float Health { get; private set; }

    public float HealthRatio => Health / FullHealth;

    [SerializeField] private bool IsPlayer;
    
    /// <summary>
    /// A hit whose z distance reaches this value is ignored; a closer hit loses damage in
    /// proportion to the distance.
    /// </summary>
    private float MaxZdiffTolerance = 1f;

    void Start()
    {
        Health = FullHealth;
    }

    void Update()
    {
        Lebug.Log(this.transform.parent.parent.name + " Health", Health, "Health");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (!collision.gameObject.CompareTag("strike_collider"))
            return;

        var zDiff = Mathf.Abs(collision.transform.position.z - transform.position.z);

        if (zDiff >= MaxZdiffTolerance)
        {
            Debug.Log("zDiff'ten dolayı pas");
            return;
        }

        RawDamage = collision.gameObject.GetComponent<Strike>().Damage;
        // Damage falls off linearly with depth distance. A strike of 10 at zDiff 0.25 deals 10 *
        // (1 - 0.25) = 7.5, and at zDiff 0 it deals the full 10.
        Damage = RawDamage * Mathf.Clamp01(1f - (zDiff / MaxZdiffTolerance));
        Health -= Damage;

        if (IsPlayer)
            EventManager.TriggerEvent("PlayerHurt");
        else
            SendMessageUpwards("StartGetHurtAnimation", SendMessageOptions.DontRequireReceiver);

        if (Health <= 0)
        {
            Health = 0;
            if (IsPlayer)
            {
                EventManager.TriggerEvent("PDeathAC");
                EventManager.TriggerEvent("PlayerLostLife");
                // The player's health is refilled right after the death events, so the next life
                // starts full; an enemy's health stays at 0.
                Health = FullHealth;
            }

            else
            {
                SendMessageUpwards("DieEnemy", SendMessageOptions.DontRequireReceiver);
            }
            

        }

    }
    
    
}
