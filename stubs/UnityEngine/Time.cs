// Stand-in for the Unity engine: the clock, which only Engine.Frame advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float realtimeSinceStartup
        {
            get { return (float)Engine.clock; }
        }
    }
}
