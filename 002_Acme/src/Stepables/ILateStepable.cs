namespace Acme.Stepables
{
    /// <summary>
    /// Stepped once a frame by StepableManager after every IStepable, while not paused.
    /// </summary>
    public interface ILateStepable
    {
        bool IsPaused { get; }
        void LateStep();
    }
}
