// Stand-in for the Unity engine: a touch's phase; the stand-in's touches only begin.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }
}
