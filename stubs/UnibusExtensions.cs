// Stand-in for the MonoBehaviour extensions of the UnibusEvent package, which no registry here
// serves: a binding that ends when its behaviour is disabled, or destroyed.
using System;
using UnityEngine;

namespace UnibusEvent
{
    public static class UnibusExtensions
    {
        public static void BindUntilDisable<T>(this MonoBehaviour behaviour, string tag, Action<T> handler)
        {
            Unibus.Subscribe(tag, handler);
            behaviour.disabled += () => Unibus.Unsubscribe(tag, handler);
        }

        public static void BindUntilDestroy<T>(this MonoBehaviour behaviour, string tag, Action<T> handler)
        {
            Unibus.Subscribe(tag, handler);
            behaviour.destroying += () => Unibus.Unsubscribe(tag, handler);
        }
    }
}
