/*
 * Shows each new score from the bus event as a distance, such as 120m, in this Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnibusEvent;

public class UIScoreController : MonoBehaviour
{
    Text text;

    void Start()
    {
        text = GetComponent<Text>();
        this.BindUntilDisable<int>(GameScoreController.Identifier + GameScoreController.Event.NEW_SCORE, (int score) =>
        {
            text.text = score + "m";
        });
    }
}
