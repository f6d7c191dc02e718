/*
 * A serializable UnityEvent whose listeners each receive one GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class ObstacleEvent : UnityEvent<GameObject>
{
}
