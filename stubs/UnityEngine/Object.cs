// Stand-in for the Unity engine: the base of all that a scene holds.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // nothing to do: the stand-in loads no scenes
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
}
