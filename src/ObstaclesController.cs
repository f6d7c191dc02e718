using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sits on each spawned obstacle prefab and, for a row of walls, puts a wall on each lane slot; a
/// prefab with no lane slots instantiates nothing.
/// </summary>
public class ObstaclesController : MonoBehaviour
{
    [SerializeField]
    GameObject wallPrefab;
    [SerializeField]
    Transform[] slots = new Transform[0];

    ObstacleEvent instantiated;

    public void AddListenerInstantiated(UnityAction<GameObject> callback)
    {
        if (instantiated == null)
        {
            instantiated = new ObstacleEvent();
        }

        instantiated.AddListener(callback);
    }

    void InvokeInstantiated(GameObject instance)
    {
        if (instantiated != null)
        {
            instantiated.Invoke(instance);
        }
    }

    /// <summary>
    /// One random lane gets the player's shape and the others other shapes; inverted turns that
    /// round. During an ultimate of any shape but the cube, every lane gets the player's shape; the
    /// cube's rock breaks a wall instead.
    /// </summary>
    public void Init(Shape playerShape, bool isInUltimate, bool isInverted)
    {
        List<Shape> otherShapes = new List<Shape>((Shape[])Enum.GetValues(typeof(Shape)));
        otherShapes.Remove(playerShape);

        int chosenSlot = UnityEngine.Random.Range(0, slots.Length);

        for (int i = 0; i < slots.Length; i++)
        {
            GameObject wall = Instantiate(wallPrefab, slots[i].position, Quaternion.identity);
            wall.transform.SetParent(transform);

            bool isPlayerShape = (i == chosenSlot) != isInverted;
            if (isInUltimate && playerShape != Shape.CUBE)
            {
                isPlayerShape = true;
            }

            wall.GetComponent<WallController>().shape = isPlayerShape ? playerShape : otherShapes[UnityEngine.Random.Range(0, otherShapes.Count)];

            InvokeInstantiated(wall);
        }
    }
}
