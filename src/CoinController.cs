using UnityEngine;

public class CoinController : MonoBehaviour
{
    [SerializeField]
    int value = 1;

    public int GetValue()
    {
        return value;
    }

    /// <summary>
    /// The coin is removed at the end of the frame, so GetValue still works right after.
    /// </summary>
    public void Get()
    {
        Destroy(gameObject);
    }
}
