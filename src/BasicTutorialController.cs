/*
 * Reloads the active scene by its build index, restarting it from scratch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BasicTutorialController : MonoBehaviour
{
    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
