/*
 * A serializable snapshot of GameStatus's currency and highest generation, taken when it is built.
 */
using System;

[Serializable]
public class GameData
{
    public float currency;
    public float highestGen;

    public GameData(GameStatus status)
    {
        currency = status.GetCurrency();
        highestGen = status.getHighestGen();
    }
}
