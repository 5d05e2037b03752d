namespace Acme.Stepables
{
    /// <summary>
    /// Stepped once a frame by StepableManager while not paused.
    /// </summary>
    public interface IStepable
    {
        bool IsPaused { get; }
        void Step();
    }
}
