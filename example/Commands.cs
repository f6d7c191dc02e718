using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's commands: frames, keys, swipes, clicks, and what the physics and the animations
/// would send.
/// </summary>
public static class Commands
{
    const float frame = 0.02f;

    // Each collider reaches the player once.
    static readonly HashSet<Collider> touched = new HashSet<Collider>();

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "":
                break;
            case "wait":
                Wait(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "key":
                Host.PressKey(Enum.Parse<KeyCode>(argument));
                Host.Frame(frame);
                break;
            case "swipe":
                Swipe(argument == "right" ? 300f : -300f);
                break;
            case "click":
                Click(argument);
                break;
            case "hit":
                Hit();
                break;
            case "coin":
                Coin();
                break;
            case "focus":
                Host.Broadcast("OnApplicationFocus", argument != "off");
                Host.Frame(frame);
                break;
            case "event":
                Host.Broadcast(argument);
                Host.Frame(frame);
                break;
            case "show":
                Console.Write(Host.Screen());
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Host.Frame(frame);
        }
    }

    static void Swipe(float distance)
    {
        Vector3 start = new Vector3(500f, 500f, 0f);
        Host.Mouse(start, true);
        Host.Frame(frame);
        Host.Mouse(start + new Vector3(distance, 0f, 0f), true);
        Host.Frame(frame);
        Host.Mouse(start + new Vector3(distance, 0f, 0f), false);
        Host.Frame(frame);
    }

    static void Click(string name)
    {
        if (!Scenes.Buttons.TryGetValue(name, out (GameObject button, UnityEngine.Events.UnityAction click) button))
        {
            Console.WriteLine("no button " + name);
            return;
        }
        if (button.button.activeInHierarchy)
        {
            button.click();
        }
        Host.Frame(frame);
    }

    /// <summary>
    /// The player reaches the oldest obstacle: its jumper, its own trigger, the row's end, the end
    /// of the jump, then the destroyer. A fail stops there; the next hit goes on with the same row.
    /// </summary>
    static void Hit()
    {
        Wait(0.1f);
        ObstaclesController row = Scenes.Obstacles.GetComponentInChildren<ObstaclesController>();
        if (row == null)
        {
            Console.WriteLine("no obstacle");
            return;
        }
        PlayerController player = Scenes.Player.GetComponent<PlayerController>();
        ObstacleController obstacle = null;
        foreach (ObstacleController candidate in row.GetComponentsInChildren<ObstacleController>())
        {
            if (obstacle == null || Math.Abs(candidate.transform.position.x - player.transform.position.x) < Math.Abs(obstacle.transform.position.x - player.transform.position.x))
            {
                obstacle = candidate;
            }
        }
        WallController wall = obstacle.GetComponent<WallController>();
        Console.WriteLine("hit: " + obstacle.name + (wall != null ? " " + wall.shape : "") + " as " + player.CurrentShape);
        Collider own = obstacle.GetComponent<Collider>();
        if (!Touch(player, Tagged(obstacle.gameObject, "Jumper")) || !Touch(player, own.enabled ? own : null) || !Touch(player, Tagged(row.gameObject, "ObstacleDone")))
        {
            Console.WriteLine("fail");
            return;
        }
        player.CurrentAnimator.gameObject.SendMessage("EndJump");
        Wait(0.1f);
        Scenes.Destroyer.SendMessage("OnTriggerEnter", row.GetComponentInChildren<Collider>());
        Wait(0.1f);
        Console.WriteLine("pass");
    }

    // False once the player has failed.
    static bool Touch(PlayerController player, Collider collider)
    {
        if (collider != null && touched.Add(collider))
        {
            player.GetComponentInChildren<ShapeInteractionController>().gameObject.SendMessage("OnTriggerEnter", collider);
            Wait(0.1f);
        }
        return !player.CurrentAnimator.GetBool("fail");
    }

    static Collider Tagged(GameObject gameObject, string tag)
    {
        foreach (Collider collider in gameObject.GetComponentsInChildren<Collider>())
        {
            if (collider.CompareTag(tag))
            {
                return collider;
            }
        }
        return null;
    }

    static void Coin()
    {
        CoinController coin = Scenes.Coins.GetComponentInChildren<CoinController>();
        if (coin == null)
        {
            Console.WriteLine("no coin");
            return;
        }
        Scenes.Player.GetComponentInChildren<ShapeCoinColliderController>().gameObject.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
        Host.Frame(frame);
    }
}
