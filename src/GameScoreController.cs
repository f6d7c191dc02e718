using UnibusEvent;
using UnityEngine;

/// <summary>
/// Counts the meters run and dispatches the whole meters each time they grow; it stops on fail and
/// goes on after continue.
/// </summary>
public class GameScoreController : MonoBehaviour
{
    [SerializeField]
    float speed = 10f; // meters per second

    float meters;
    int score;
    bool isRunning;

    public static string Identifier => "GameScore";

    public enum Event
    {
        NEW_SCORE
    }

    void Start()
    {
        meters = 0f;
        score = 0;
        isRunning = true;

        this.BindUntilDisable<int>(PlayerController.Identifier + PlayerController.Event.FAIL, (int _) =>
        {
            isRunning = false;
        });
        this.BindUntilDisable<int>(ContinueController.Identifier + ContinueController.Event.CONTINUE, (int _) =>
        {
            isRunning = true;
        });
    }

    void Update()
    {
        if (!isRunning)
        {
            return;
        }

        meters += speed * Time.deltaTime;
        int wholeMeters = (int)meters;
        if (wholeMeters > score)
        {
            score = wholeMeters;
            Unibus.Dispatch<int>(Identifier + Event.NEW_SCORE, score);
        }
    }
}
