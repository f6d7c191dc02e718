/*
 * Starts the game from the menu. It raises the play event, then after 0.2 seconds starts a
 * coroutine that waits two more seconds and loads scene 1 asynchronously. The R key takes the same
 * path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class PlayButtonController : MonoBehaviour
{
    [SerializeField]
    GameEvent play;

    public enum Event
    {
        PLAY
    }

    public static string Identifier => "MenuPlay";

    public void Play()
    {
        play.Raise();
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(LoadGame, .2f);
    }

    void LoadGame()
    {
        StartCoroutine(AsyncLoadGame());
    }

    IEnumerator AsyncLoadGame()
    {
        yield return new WaitForSeconds(2f); // Défilement des nuages                
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);
        // Yields once per frame until the scene load reports it is done.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Play();
        }
    }
}
