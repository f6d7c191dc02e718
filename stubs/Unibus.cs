// Stand-in for Unibus, the UnibusEvent event bus package, which no registry here serves: handlers
// bound to a tag and a payload type, called by Dispatch.
using System;
using System.Collections.Generic;

namespace UnibusEvent
{
    public static class Unibus
    {
        static readonly Dictionary<(string, Type), List<Delegate>> handlers = new Dictionary<(string, Type), List<Delegate>>();

        internal static void Subscribe<T>(string tag, Action<T> handler)
        {
            if (!handlers.TryGetValue((tag, typeof(T)), out List<Delegate> bound))
            {
                bound = new List<Delegate>();
                handlers[(tag, typeof(T))] = bound;
            }
            bound.Add(handler);
        }

        internal static void Unsubscribe<T>(string tag, Action<T> handler)
        {
            if (handlers.TryGetValue((tag, typeof(T)), out List<Delegate> bound))
            {
                bound.Remove(handler);
            }
        }

        /// <summary>
        /// A handler unbound by another while this runs is not called.
        /// </summary>
        public static void Dispatch<T>(string tag, T value)
        {
            if (!handlers.TryGetValue((tag, typeof(T)), out List<Delegate> bound))
            {
                return;
            }
            foreach (Delegate handler in bound.ToArray())
            {
                if (bound.Contains(handler))
                {
                    ((Action<T>)handler)(value);
                }
            }
        }

        // Reaches the handlers bound with int, with 0.
        public static void DispatchTag(string tag)
        {
            Dispatch(tag, 0);
        }
    }
}
