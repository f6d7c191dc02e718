// Stand-in for UnityEngine.Animator of the Unity engine, which can't run here: it keeps the values
// set on it and the state that Play names, and plays nothing (the host sends animation events).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();
        readonly SortedDictionary<string, float> floats = new SortedDictionary<string, float>();
        string state;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        internal string Values()
        {
            List<string> values = new List<string>();
            if (state != null)
            {
                values.Add("state=" + state);
            }
            foreach (KeyValuePair<string, bool> pair in bools)
            {
                values.Add(pair.Key + "=" + pair.Value.ToString().ToLowerInvariant());
            }
            foreach (KeyValuePair<string, float> pair in floats)
            {
                values.Add(pair.Key + "=" + pair.Value.ToString("0.###"));
            }
            return "[" + string.Join(" ", values) + "]";
        }
    }
}
