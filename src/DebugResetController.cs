/*
 * Wipes saved progress, meaning the data file under the persistent data path and all PlayerPrefs,
 * then loads the scene at build index 0.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugResetController : MonoBehaviour
{
    public void DoAction()
    {
        string path = Application.persistentDataPath + "/data";
        File.Delete(path);
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);
    }
}
