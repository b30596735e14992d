/*
 * Shows one generation's being count and its summed strength, speed and luck, read from the active
 * Evolvers in the scene. The text is filled at Start and again on each CollectPanelInfo call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GenInfoPanel : MonoBehaviour
{
    [SerializeField]
    private int generation;
    [SerializeField]
    private Text panelText;

    void Start()
    {
        CollectPanelInfo();
    }

    public void CollectPanelInfo()
    {
        //The beings of this generation and their summed stats
        Evolver[] beings = FindObjectsOfType<Evolver>().Where(e => e.GetGeneration() == generation).ToArray();
        // With no beings of this generation, every sum is 0.
        panelText.text = "G" + generation + ": " + beings.Length + " beings, strength " + beings.Sum(e => e.GetStrength())
            + ", speed " + beings.Sum(e => e.GetSpeed()) + ", luck " + beings.Sum(e => e.GetLuck());
    }
}
