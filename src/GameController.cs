using UnibusEvent;
using UnityEngine;

/// <summary>
/// Raises the level by one every secondsPerLevel seconds; a fail brings it back to 0.
/// </summary>
public class GameController : MonoBehaviour
{
    [SerializeField]
    float secondsPerLevel = 10f;

    int level;
    float elapsed;

    public static string Identifier => "Game";

    public enum Event
    {
        CHANGE_LEVEL
    }

    void Start()
    {
        level = 0;
        elapsed = 0f;

        // Like PlayerSpeedController, the reset dispatches nothing.
        this.BindUntilDisable<int>(PlayerController.Identifier + PlayerController.Event.FAIL, (int _) =>
        {
            level = 0;
            elapsed = 0f;
        });
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= secondsPerLevel)
        {
            elapsed -= secondsPerLevel;
            level++;
            Unibus.Dispatch<int>(Identifier + Event.CHANGE_LEVEL, level);
        }
    }
}
