/*
 * Holds the currency and the highest generation reached. ReachGeneration acts only on a new
 * record: it shows a panel and unlocks spawn button gen - 1. LoadData rebuilds that state by
 * replaying each generation from 1 upward.
 */
using UnityEngine;

public class GameStatus : MonoBehaviour
{
    private float currency;
    private float highestGen;

    public float GetCurrency()
    {
        return currency;
    }

    public float getHighestGen()
    {
        return highestGen;
    }

    public void AddCurrency(float amount)
    {
        currency += amount;
    }

    public void ReachGeneration(int gen)
    {
        //A new highest generation shows its panel and unlocks its spawn button
        if (gen > highestGen)
        {
            highestGen = gen;
            FindObjectOfType<GenInfoUI>().SpawnPanel();
            FindObjectOfType<SpawnShopUI>().ActivateGenButton(gen - 1);
        }
    }

    public void LoadData(GameData data)
    {
        //No save: a fresh game
        if (data == null)
        {
            return;
        }
        currency = data.currency;
        // A saved highestGen of 3 replays 1, 2 and 3, which unlocks buttons 0, 1 and 2.
        for (int gen = 1; gen <= data.highestGen; gen++)
        {
            ReachGeneration(gen);
        }
    }
}
