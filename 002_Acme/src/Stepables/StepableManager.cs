using System.Collections.Generic;
using Zenject;

namespace Acme.Stepables
{
    /// <summary>
    /// Steps every IStepable that is not paused each frame, in binding order, then late-steps
    /// every ILateStepable that is not paused.
    /// </summary>
    public class StepableManager : ITickable, ILateTickable
    {
        private readonly List<IStepable> _stepables;
        private readonly List<ILateStepable> _lateStepables;

        public StepableManager(List<IStepable> stepables, List<ILateStepable> lateStepables)
        {
            _stepables = stepables;
            _lateStepables = lateStepables;
        }

        public void Tick()
        {
            foreach (var stepable in _stepables)
            {
                if (!stepable.IsPaused)
                {
                    stepable.Step();
                }
            }
        }

        public void LateTick()
        {
            foreach (var stepable in _lateStepables)
            {
                if (!stepable.IsPaused)
                {
                    stepable.LateStep();
                }
            }
        }
    }
}
