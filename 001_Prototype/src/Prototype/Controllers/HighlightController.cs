/*
 * Each step highlights the first object that vision reports, calling the view only when that
 * object changes, and hides the highlight when nothing is in sight.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Prototype.Controllers
{
    public class HighlightController : Acme.Stepables.IStepable
    {
        private readonly HighlightView _view;
        private readonly VisionManager _vision;
        private GameObject _last;

        public HighlightController(HighlightView view, VisionManager vision)
        {
            _view = view;
            _vision = vision;
        }

        public bool IsPaused => false;

        public void Step()
        {

            // Reads the list from VisionManager's latest Step, so that step must have run at least
            // once.
            List<GameObject> inSights = _vision.InSight();

            // Hiding forgets _last, so the same object reappearing is highlighted again.
            if (inSights.Count > 0)
            {
                if (_last != inSights[0])
                {
                    _last = inSights[0];
                    _view.Highlight(_last);
                }
            }
            else
            {
                _view.Hide();
                _last = null;
            }
        }
    }

}
