using UnityEngine;

public class GameStatus : MonoBehaviour
{
    private float currency;
    private float highestGen;

    private GenInfoUI genInfoUI;
    private SpawnShopUI spawnShopUI;

    void Start()
    {
        genInfoUI = FindObjectOfType<GenInfoUI>();
        spawnShopUI = FindObjectOfType<SpawnShopUI>();
    }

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
            genInfoUI.SpawnPanel();
            spawnShopUI.ActivateGenButton(gen - 1);
        }
    }
}
