/*
 * Slides the upgrades panel between y = -10 and y = 0, keeping it under the current page, whose x
 * is the page number times 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradesUI : MonoBehaviour
{
    private ChangeArea changeArea;
    private float[] yPosition = new float[2];

    private int posIndex;

    void Start()
    {
        changeArea = FindObjectOfType<ChangeArea>();

        yPosition[0] = -10;
        yPosition[1] = 0;

        transform.position = new Vector2(0, yPosition[0]);
    }

    public void ToggleUpgrades()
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

        // Page 2 gives a target x of 12, so the move also shifts sideways if the page changed
        // since the last toggle.
        Vector2 targetPos = new Vector2(changeArea.GetPage() * 6, yPosition[posIndex]);
        float speed = Mathf.Pow(Vector2.Distance(transform.position, targetPos), 2) + 0.1f ;
        // Compares only x and y, ignoring z, since the target is a Vector2.
        while (new Vector2(transform.position.x, transform.position.y) != targetPos)
        {
          transform.position = Vector2.MoveTowards(transform.position, targetPos, Time.deltaTime * speed);
          yield return new WaitForSeconds(0.01f);
        }
    }
}
