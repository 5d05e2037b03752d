namespace Host
{
    /// <summary>
    /// The layers of the project's settings that the scene uses.
    /// </summary>
    public static class Layers
    {
        public const int UI = 5;
        public const int Pickable = 8;
        public const int Zombie = 9;
    }
}
