/*
 * Debug helpers: RestartScene reloads the active scene, and pressing Space saves a screenshot at
 * double resolution.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UTILITY_CANVAS : MonoBehaviour
{
    public void RestartScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {

            ScreenCapture.CaptureScreenshot("ScreenShot.png",2);
        }
    }
}
