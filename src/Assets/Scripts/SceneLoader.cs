/*
 * Saves the current GameStatus, then quits the application when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.UI;


public class SceneLoader : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            SaveSystem.SaveData(FindObjectOfType<GameStatus>());
            Application.Quit();
        }
    }

}
