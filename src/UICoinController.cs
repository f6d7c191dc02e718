/*
 * Counts coins for the current run. The shared nbCoinsInGame is zeroed in Start, each coin event
 * adds its amount, and the text shows the total.
 */
using UnityEngine;
using UnityEngine.UI;
using UnibusEvent;

public class UICoinController : MonoBehaviour
{
    Text text;
    [SerializeField]
    IntVariable nbCoinsInGame;

    void Start()
    {
        text = GetComponent<Text>();
        nbCoinsInGame.Value = 0;
        this.BindUntilDisable<int>(ShapeController.Identifier + ShapeController.Event.GET_COIN, (int nbCoins) =>
        {
            nbCoinsInGame.Value += nbCoins;
            text.text = nbCoinsInGame.Value.ToString();
        });
    }
}
