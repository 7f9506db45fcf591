// Stand-in for the Unity engine: the touches of the current frame, which Engine.Touch puts on the screen.
namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
