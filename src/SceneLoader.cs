/*
 * Thin wrapper over SceneManager that opens scenes by build index, reloads the active scene and
 * quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public void Open(int index)
    {
        SceneManager.LoadScene(index);
    }
    
    public void Restart()
    {
        Open(SceneManager.GetActiveScene().buildIndex);
    }
    
    public void Quit()
    {
        Application.Quit();
    }
}
