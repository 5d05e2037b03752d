/*
 * Caches the list of seen objects from the view on each Step; InSight returns null until the first
 * Step has run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Prototype.Controllers
{
    public class VisionManager : Acme.Stepables.IStepable
    {
        private readonly VisionView _view;

        private List<GameObject> _inSight;

        public VisionManager(VisionView view)
        {
            _view = view;
        }

        public List<GameObject> InSight()
        {
            return _inSight;
        }


        public bool IsPaused => false;

        public void Step()
        {
            _inSight = _view.Refresh();
        }
    }


}
