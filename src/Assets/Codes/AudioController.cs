/*
 * Plays a one-shot sound through a single shared AudioSource for named game events. While the
 * component is enabled, each handler is registered with EventManager's no-argument events, and
 * each handler plays its own serialized clip. OnEnable registers and OnDisable removes using the
 * same event names and method references, so a sound that is added or renamed must be changed in
 * both lists.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
    [SerializeField] private AudioSource AudioSourceGod;

    [SerializeField] private AudioClip PKickAC;

    [SerializeField] private AudioClip PPunchAC;

    [SerializeField] private AudioClip PJumpAC;

    [SerializeField] private AudioClip PDJumpAC;

    [SerializeField] private AudioClip PHurtAC;

    [SerializeField] private AudioClip PDeathAC;


    [SerializeField] private AudioClip EnemyPunchAC;

    [SerializeField] private AudioClip EnemyHurtAC;

    [SerializeField] private AudioClip EnemyDeathAC;

    void Start() {
    }

    void Update() {
    }

    /// <summary>
    /// This runs on enable rather than in Start, so disabling and re-enabling the object registers
    /// the handlers again. EventManager's Awake must already have run, because StartListening reads
    /// its instance directly.
    /// </summary>
    void OnEnable() {
        EventManager.StartListening("PlayerKick", PlayerKickAudio);
        EventManager.StartListening("PlayerPunch", PlayerPunchAudio);
        EventManager.StartListening("PlayerJump", PlayerJumpAudio);
        EventManager.StartListening("PlayerDJump", PlayerDJumpAudio);
        EventManager.StartListening("PlayerHurt", PlayerHurtAudio);
        // These names must match, character for character, the strings other scripts pass to
        // TriggerEvent, such as "PDeathAC" from DamageController. A name that differs would leave
        // this handler uncalled.
        EventManager.StartListening("PDeathAC", PlayerDeathAudio);

        EventManager.StartListening("EnemyPunchAC", EnemyPunchAudio);
        EventManager.StartListening("EnemyHurtAC", EnemyHurtAudio);
        EventManager.StartListening("EnemyDeathAC", EnemyDeathAudio);
    }

    /// <summary>
    /// StopListening returns without effect once the EventManager instance is gone, so this is
    /// harmless during teardown.
    /// </summary>
    void OnDisable() {
        EventManager.StopListening("PlayerKick", PlayerKickAudio);
        EventManager.StopListening("PlayerPunch", PlayerPunchAudio);
        EventManager.StopListening("PlayerJump", PlayerJumpAudio);
        EventManager.StopListening("PlayerDJump", PlayerDJumpAudio);
        EventManager.StopListening("PlayerHurt", PlayerHurtAudio);
        EventManager.StopListening("PDeathAC", PlayerDeathAudio);

        EventManager.StopListening("EnemyPunchAC", EnemyPunchAudio);
        EventManager.StopListening("EnemyHurtAC", EnemyHurtAudio);
        EventManager.StopListening("EnemyDeathAC", EnemyDeathAudio);
    }

    void PlayerKickAudio() {
        AudioSourceGod.PlayOneShot(PKickAC);
    }

    void PlayerPunchAudio() {
        AudioSourceGod.PlayOneShot(PPunchAC);
    }

    void PlayerJumpAudio() {
        AudioSourceGod.PlayOneShot(PJumpAC);
    }

    void PlayerDJumpAudio() {
        AudioSourceGod.PlayOneShot(PDJumpAC);
    }

    void PlayerHurtAudio() {
        AudioSourceGod.PlayOneShot(PHurtAC);
    }

    void PlayerDeathAudio() {
        AudioSourceGod.PlayOneShot(PDeathAC);
    }

    void EnemyPunchAudio() {
        // The 0.3 volume scale makes enemy punches quieter than the other clips, which use
        // PlayOneShot's default scale of 1.
        AudioSourceGod.PlayOneShot(EnemyPunchAC, 0.3f);
    }

    void EnemyHurtAudio() {
        AudioSourceGod.PlayOneShot(EnemyHurtAC);
    }

    void EnemyDeathAudio() {
        AudioSourceGod.PlayOneShot(EnemyDeathAC);
    }
}
