/*
 * Moves the player between a fixed set of positions captured at Start, one step per swipe or per
 * arrow or Q/D key press. Game state reaches it through Unibus tags: FAIL stops movement and
 * CONTINUE resumes it. Each accepted step adds a MoveByLerp component aimed at the target
 * position, and a MOVE tag goes out only when the index actually changed.
 */
using System.Collections.Generic;
using UnibusEvent;
using UnityEngine;

public class PlayerMoveController : MonoBehaviour
{
    private bool canMove;
    private int currentPlayerPositionIndex;
    [SerializeField]
    private Transform[] playerPositions;

    /// <summary>
    /// World positions copied once at Start, so later movement of the source Transforms does not
    /// shift the targets.
    /// </summary>
    private List<Vector3> playerPositionsStatic;

    public static string Identifier
    {
        get
        {
            return "PlayerMove";
        }
    }

    public enum Event
    {
        MOVE
    }

    private void Start()
    {
        this.canMove = true;
        // Starts on the second position, the middle one when three are assigned.
        this.currentPlayerPositionIndex = 1;

        this.playerPositionsStatic = new List<Vector3>();
        foreach (Transform playerPosition in this.playerPositions)
        {
            playerPositionsStatic.Add(playerPosition.position);
        }

        this.BindUntilDisable<int>(PlayerController.Identifier + PlayerController.Event.FAIL, delegate (int _)
        {
            this.Stop();
        });
        this.BindUntilDisable<int>(ContinueController.Identifier + ContinueController.Event.CONTINUE, delegate (int _)
        {
            this.Resume();
        });
        this.BindUntilDisable<int>(InputController.Identifier + InputController.Event.SWIPE_LEFT, delegate (int _)
        {
            this.Move(false);
        });
        this.BindUntilDisable<int>(InputController.Identifier + InputController.Event.SWIPE_RIGHT, delegate (int _)
        {
            this.Move(true);
        });
    }

    private void Stop()
    {
        this.canMove = false;
    }

    private void Resume()
    {
        this.canMove = true;
    }

    /// <summary>
    /// Tap variant of Move: same clamp and lerp, but it sends no MOVE tag.
    /// </summary>
    private void PlayerTapped(TapController.TapDirection direction)
    {
        if (!this.canMove)
        {
            return;
        }
        if (direction == TapController.TapDirection.LEFT)
        {
            this.currentPlayerPositionIndex--;
        }
        else
        {
            this.currentPlayerPositionIndex++;
        }
        this.currentPlayerPositionIndex = Mathf.Clamp(this.currentPlayerPositionIndex, 0, playerPositionsStatic.Count - 1);

        MoveByLerp moveByLerp = gameObject.AddComponent<MoveByLerp>();
        moveByLerp.Init(playerPositionsStatic[this.currentPlayerPositionIndex]);
    }

    public void Move(bool right)
    {
        if (!this.canMove)
        {
            return;
        }

        int previousPlayerPositionIndex = this.currentPlayerPositionIndex;

        this.currentPlayerPositionIndex += right ? 1 : -1;
        // With three positions and index 2, a right move gives 3, clamped back to 2; a MoveByLerp
        // is still added toward position 2, but no MOVE is sent.
        this.currentPlayerPositionIndex = Mathf.Clamp(this.currentPlayerPositionIndex, 0, playerPositionsStatic.Count - 1);
        
        MoveByLerp moveByLerp = gameObject.AddComponent<MoveByLerp>();
        moveByLerp.Init(playerPositionsStatic[this.currentPlayerPositionIndex]);

        if (previousPlayerPositionIndex != this.currentPlayerPositionIndex)
        {
            Unibus.DispatchTag(PlayerMoveController.Identifier + Event.MOVE);
        }
    }

    /// <summary>
    /// Keyboard input runs through the same Move, so FAIL blocks it as well.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.Q))
        {
            this.Move(false);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
        {
            this.Move(true);
        }
    }
}
