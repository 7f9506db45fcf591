// Stand-in for the Unity engine: random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // max excluded
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}
