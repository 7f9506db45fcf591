// Stand-in for the Unity engine: the object's place in a hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform mParent;

        public Transform parent
        {
            get { return mParent; }
            // Unity keeps world position on reparenting; this stub has none.
            set
            {
                if (mParent != null)
                {
                    mParent.children.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }
    }
}
