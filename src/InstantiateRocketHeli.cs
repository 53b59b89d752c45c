/*
 * Spawns one rocket helicopter whenever a countdown expires while the player lives, then rerolls
 * it.
 */
using UnityEngine;

public class InstantiateRocketHeli : MonoBehaviour
{
    public Transform RocketHelicopter;
    public float InstaTime;
    public float MinRespawnDelay;
    public float MaxRespawnDelay;

    public void Start()
    {
    }

    public void Update()
    {
        // While the player is dead the timer keeps sinking below zero, so a spawn fires on the
        // first frame MeIsDead is false again.
        InstaTime -= 1 * Time.deltaTime;
        if (InstaTime <= 0 && MeHealth.MeIsDead != true && RocketHelicopter) //Now the rockethelicopter's time start now
        {
            Vector3 spawnPos = new Vector3(Random.Range(60, 2500), Random.Range(35, 65), Random.Range(60, 2500));
            Instantiate(RocketHelicopter, spawnPos, Quaternion.identity);
            InstaTime = Random.Range(MinRespawnDelay, MaxRespawnDelay);
        }
    }

    public void Main()
    {
    }
}
