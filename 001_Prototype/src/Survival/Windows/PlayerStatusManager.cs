/*
 * Runs the player's survival stats each late step and turns damage into death. Hunger and thirst
 * report through the Damage signal, which OnDamage subtracts from health, and Die fires when
 * health reads 0. Consumed items add their deltas to the three stats. Pausing stops the per-step
 * updates, and unloading the level removes the hunger, thirst, consume and unload subscriptions.
 */
using Acme.Stepables;

using Survival.Models;
using Survival.Signals;

using Things.Models;

using Zenject;

using Pause = Survival.Signals.Pause;

namespace Survival.Windows
{
    public class PlayerStatusManager : ILateStepable
    {
        private readonly PlayerStatus _status;
        private readonly Consume _consume;
        private readonly Die _die;
        private readonly Damage _damage;
        private readonly Pause _onPause;
        private readonly LoadLevelManager.Signals.UnLoadLevel _unLoadLevel;

        private bool _isPause;

        public PlayerStatusManager(PlayerStatus status, Consume consume, Die die, Damage damage, Pause onPause, LoadLevelManager.Signals.UnLoadLevel unLoadLevel)
        {
            _status = status;
            _consume = consume;
            _die = die;
            _damage = damage;
            _onPause = onPause;
            _unLoadLevel = unLoadLevel;
            _damage.Listen(OnDamage);
            // The pause flag is set from the signal and checked in LateStep.
            _onPause.Listen(b => _isPause = b);

            Init();
        }

        private void OnDamage(string kind, int amount)
        {
            _status.Health.Apply(-amount);
            // Die fires only when health reads exactly 0 after the change, and it carries the
            // damage kind.
            if (_status.Health.Value == 0)
            {
                _die.Fire(kind);
            }
        }

        private void Init()
        {
            // Whatever hunger and thirst report is passed on to the Damage signal and reaches
            // OnDamage above.
            _status.Hunger.Listen(_damage.Fire);
            _status.Thirst.Listen(_damage.Fire);
            _consume.Listen(OnConsume);
            _unLoadLevel.Listen(Dispose);
        }

        private void Dispose()
        {
            _status.Hunger.Unlisten();
            _status.Thirst.Unlisten();
            _consume.Unlisten(OnConsume);
            _unLoadLevel.Unlisten(Dispose);
        }

        /// <summary>
        /// Always false, so the stepping loop keeps calling LateStep; the pause check happens
        /// inside LateStep.
        /// </summary>
        public bool IsPaused { get { return false; } }

        public void LateStep()
        {
            if (_isPause)
            {
                return;
            }

            // Hunger and thirst are updated before health in each step.
            _status.Hunger.Update();
            _status.Thirst.Update();
            _status.Health.Update();
        }

        private void OnConsume(Item item)
        {
            // The deltas are added as given, so a negative value in OnConsume lowers that stat.
            _status.Health.Apply(item.OnConsume.Health);
            _status.Thirst.Apply(item.OnConsume.Thirst);
            _status.Hunger.Apply(item.OnConsume.Hunger);
        }
    }
}
