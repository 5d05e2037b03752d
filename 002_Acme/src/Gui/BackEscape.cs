/*
 * Ticked every frame by Zenject; on the frame Escape goes down it fires OnBack, which
 * WindowsController turns into a back step.
 */
using UnityEngine;
using Zenject;

namespace Acme.Gui
{
    public class BackEscape : ITickable
    {
        private readonly OnBack _back;

        [Inject]
        public BackEscape(OnBack back)
        {
            _back = back;
        }

        public void Tick()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                _back.Fire();
            }
        }
    }
}
