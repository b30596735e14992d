/*
 * Slides the generation info panel between a hidden height and y = 0, and activates or refreshes
 * the per-generation panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenInfoUI : MonoBehaviour
{
    private GameStatus gameStatus;

    [SerializeField]
    private Canvas genInfoCanvas;
    [SerializeField]
    private GenInfoPanel[] genInfoPanel = new GenInfoPanel[11]; //Accounts for G0 to G10
    /// <summary>
    /// 0 means hidden at yPosition[0] and 1 means shown at yPosition[1]; each toggle flips it.
    /// </summary>
    private int posIndex;
    private float[] yPosition = new float[2];
    private int genInfoPanelIndex;

    void Start()
    {
        gameStatus = FindObjectOfType<GameStatus>();
        
        yPosition[0] = 10;
        yPosition[1] = 0;

        transform.position = new Vector2(transform.position.x, yPosition[0]);
    }

    public void ToggleGenInfo()
    {
        // Stopping the current slide lets a toggle mid-move reverse from wherever the panel is.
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
        // Speed is set once per move as squared distance plus 0.1, so a 10-unit move runs at 100.1
        // units per second.
        float speed = Mathf.Pow(Vector2.Distance(transform.position, targetPos), 2) + 0.1f ;
        while (transform.position != targetPos)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * speed);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// The rounded highest generation indexes the panel array, so it must fall within 0–10.
    /// </summary>
    public void SpawnPanel()
    {
        //Spawn next panel.
        genInfoPanel[Mathf.RoundToInt(gameStatus.getHighestGen())].gameObject.SetActive(true);
    }

    public void RespawnPanel(int g)
    {
        //just get the generation track and respawn it.
        genInfoPanel[g].CollectPanelInfo();

    }

}
