/*
 * Slides a shop panel in and out and sells new beings by generation, each at its own price that
 * doubles per purchase. Buy buttons start hidden and are turned on one at a time through
 * ActivateGenButton. BuyBeing checks currency, spawns an Evolver at a random point inside the
 * spawn box, then reprices that generation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpawnShopUI : MonoBehaviour
{
    [SerializeField]
    private Evolver being;
    [Header("Spawn Parameters")]
    [SerializeField]
    private float xSpawnMin = -2, xSpawnMax = 2, ySpawnMin = -3, ySpawnMax = 3;
    [SerializeField]
    private GameObject[] spawnGenButton = new GameObject[10]; //G1 (to spawn) to G10
    [SerializeField]
    private Text[] genCostText = new Text[10];
    private float[] yPosition = new float[2];
    private float[] generationCost = new float[10];

    private SpawnShopUI spawnShopUI;
    private GameStatus gameStatus;

    private int posIndex;

    void Start()
    {
        gameStatus = FindObjectOfType<GameStatus>();
        spawnShopUI = FindObjectOfType<SpawnShopUI>();

        yPosition[0] = 10;
        yPosition[1] = 0;

        transform.position = new Vector2(transform.position.x, yPosition[0]);

        //start from G0
        for (int i = 0; i < 10; i++)
        {
            Debug.Log("Deactiving button " + i);
            spawnGenButton[i].SetActive(false);
        }

        for (int i = 0; i < 10; i++)
        {
            // Base price is 10 × 10^i: index 0 costs 10, index 3 costs 10000 and index 9 costs
            // 10^10.
            generationCost[i] = Mathf.Pow(10, i)*10 ;
            UpdateCostText(i);
        }

    }

    public void ToggleUI()
    {
        StopAllCoroutines();
        StartCoroutine(ToggleMenu());
    }

    IEnumerator ToggleMenu()
    {
        if (posIndex == 0)
        {
            posIndex = 1;
        } else {
            posIndex = 0;
        }

        Vector3 targetPos = new Vector2(transform.position.x, yPosition[posIndex]);
        // Same squared-distance speed as the other sliding menus, fixed for the whole move.
        float speed = Mathf.Pow(Vector2.Distance(transform.position, targetPos), 2) + 0.1f ;
        while (transform.position != targetPos)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * speed);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Buys only when currency is strictly greater than the price, so holding exactly the price is
    /// not enough. The gen index must be 0–9.
    /// </summary>
    public void BuyBeing(int gen)
    {
        //If there is enough currency, spawn the being
        if (gameStatus.GetCurrency() > generationCost[gen])
        {
            Evolver beingInstance = Instantiate(spawnShopUI.being, new Vector2(Random.Range(xSpawnMin, xSpawnMax), Random.Range(ySpawnMin, ySpawnMax)), Quaternion.identity);

            beingInstance.SpawnBeing(gen);
            IncreaseCost(gen);
            UpdateCostText(gen);
        }

    }

    private void IncreaseCost(int gen)
    {
        // Each purchase doubles that generation's price: 10, then 20, then 40.
        generationCost[gen] *= 2;
    }

    private void UpdateCostText(int gen)
    {
        genCostText[gen].text = generationCost[gen].ToString();
    }

    public void ActivateGenButton(int gen)
    {
        spawnGenButton[gen].SetActive(true);
    }
}
