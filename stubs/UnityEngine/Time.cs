// Stand-in for Unity's Time: a fixed frame clock (PlayerLoop.FrameTime per frame), so every run repeats.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => PlayerLoop.FrameTime;

        public static float unscaledDeltaTime => PlayerLoop.FrameTime;

        /// <summary>
        /// The simulated frames' time added up.
        /// </summary>
        public static float realtimeSinceStartup => PlayerLoop.FrameCount * PlayerLoop.FrameTime;
    }
}
