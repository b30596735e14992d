/*
 * Opens an upgrade canvas for a chosen Evolver and applies one stat increase before closing it.
 * UpgradeGeneration must run first so the choice targets that object rather than the Evolver found
 * at Start.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour
{
    private Evolver evolver;

    [SerializeField]
    private Canvas canvas;

    void Start()
    {
        evolver = FindObjectOfType<Evolver>();
        canvas.gameObject.SetActive(false);
    }

    public void UpgradeGeneration(GameObject evolverGameObject)
    {
        evolver = evolverGameObject.GetComponent<Evolver>();
        canvas.gameObject.SetActive(true);
    }

    public void UpgradeStrength()
    {
        evolver.IncreaseStat(true, false, false);
        CloseMenu();
    }

    public void UpgradeSpeed()
    {
      evolver.IncreaseStat(false, true, false);
      CloseMenu();
    }

    public void UpgradeLuck()
    {
      evolver.IncreaseStat(false, false, true);
      CloseMenu();
    }

    public void CloseMenu()
    {
        canvas.gameObject.SetActive(false);
    }

}
