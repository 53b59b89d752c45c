/*
 * Spawns one helicopter whenever a countdown expires while the player lives, then rerolls the
 * countdown.
 */
using UnityEngine;

public class InstantiateHeli : MonoBehaviour
{
    public Transform MovmentHelicopter;
    public float InstaTime;
    public float MinRespawnDelay;
    public float MaxRespawnDelay;

    public void Start()
    {
    }

    public void Update()
    {
        InstaTime -= 1 * Time.deltaTime;
        if (InstaTime <= 0 && MeHealth.MeIsDead != true && MovmentHelicopter)
        {
            // Integer Range excludes its maximum: x and z land in 60..2499, height in 35..64.
            Vector3 spawnPos = new Vector3(Random.Range(60, 2500), Random.Range(35, 65), Random.Range(60, 2500));
            Instantiate(MovmentHelicopter, spawnPos, Quaternion.identity);
            InstaTime = Random.Range(MinRespawnDelay, MaxRespawnDelay);
        }
    }

    public void Main()
    {
    }
}
