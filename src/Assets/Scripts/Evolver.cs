/*
 * A being earns currency every frame and climbs generations up to G10. Update pays strength ×
 * (generation + 1) per second into GameStatus and adds speed × luck evolution points. Once it
 * holds 10 × (generation + 1) points, Evolve records the new generation, lets Upgrade react and
 * refreshes the old and new panels. Start must run first, because it finds the shared GameStatus
 * and GenInfoUI.
 */
using UnityEngine;

public class Evolver : MonoBehaviour
{
    private int generation;
    private float strength = 1, speed = 1, luck = 1;
    private float evolutionPoints;

    private GameStatus gameStatus;
    private GenInfoUI genInfoUI;

    void Start()
    {
        gameStatus = FindObjectOfType<GameStatus>();
        genInfoUI = FindObjectOfType<GenInfoUI>();
    }

    void Update()
    {
        gameStatus.AddCurrency(strength * (generation + 1) * Time.deltaTime);

        //G10 is the last generation
        if (generation < 10)
        {
            evolutionPoints += speed * luck * Time.deltaTime;
            // At speed and luck 1, G0 needs 10 points, which is 500 frames of 0.02. G1 then needs
            // 20.
            if (evolutionPoints >= 10 * (generation + 1))
            {
                Evolve();
            }
        }
    }

    private void Evolve()
    {
        generation++;
        evolutionPoints = 0;
        gameStatus.ReachGeneration(generation);
        FindObjectOfType<Upgrade>().UpgradeGeneration(gameObject);
        genInfoUI.RespawnPanel(generation - 1);
        genInfoUI.RespawnPanel(generation);
    }

    public void SpawnBeing(int gen)
    {
        //Shop button gen spawns G(gen + 1)
        generation = gen + 1;
    }

    public void IncreaseStat(bool addStrength, bool addSpeed, bool addLuck)
    {
        strength += addStrength ? 1 : 0;
        speed += addSpeed ? 1 : 0;
        luck += addLuck ? 1 : 0;
        genInfoUI.RespawnPanel(generation);
    }

    public int GetGeneration()
    {
        return generation;
    }

    public float GetStrength()
    {
        return strength;
    }

    public float GetSpeed()
    {
        return speed;
    }

    public float GetLuck()
    {
        return luck;
    }
}
