/*
 * Acts as a one-time trigger zone. When the player's collider enters it, it spawns a random number
 * of enemy prefabs under the object named Enemies, scattered ahead of the zone in x and across a
 * fixed z band. It then destroys itself, so it cannot fire again.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
    [SerializeField] private GameObject EnemyPrefab;

    [SerializeField] private int MinEnemy;
    [SerializeField] private int MaxEnemy;

    [SerializeField] private float MinEnemyX;
    [SerializeField] private float MaxEnemyX;

    private float MinEnemyZ = -5f;
    private float MaxEnemyZ = 10f;
    
    private GameObject EnemyHolder;

    private void Start()
    {
        EnemyHolder = GameObject.Find("Enemies");
    }

    private void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.CompareTag("Player"))
        {
            // Integer Random.Range excludes its upper bound, which is why 1 is added. With
            // MinEnemy 2 and MaxEnemy 4, the count is 2, 3 or 4.
            var numEnemy = Random.Range(MinEnemy, MaxEnemy + 1);
            for (int i = 0; i < numEnemy; i++)
            {
                SpawnTheDamnRabbiD();
            }
            Destroy(gameObject);
        }
    }

    void SpawnTheDamnRabbiD()
    {
        var newRabbit = Instantiate(EnemyPrefab, EnemyHolder.transform);
        newRabbit.transform.SetPosX(transform.position.x + Random.Range(MinEnemyX, MaxEnemyX));
        newRabbit.transform.SetPosZ(Random.Range(MinEnemyZ, MaxEnemyZ));
    }
}
