// Stand-in for UnityEngine.Behaviour of the Unity engine, which can't run here: a component that
// can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                Host.Refresh(this);
            }
        }
    }
}
