/*
 * Each frame, Space loads scene index 0 and Escape quits the application.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space)){
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit has no effect while running inside the Unity editor.
            Application.Quit();
        }
    }
}
