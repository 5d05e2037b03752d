/*
 * Shows an animated marker over a chosen object. Awake spawns one marker from the prefab, and
 * Highlight snaps it to a target and sets its "Highlight" animator flag. LateUpdate keeps the
 * marker on the target until Hide clears both the flag and the target.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;

namespace Prototype 
{
    public class HighlightView : MonoBehaviour 
    {
        [SerializeField]
        private Animator _prefab;
        
        private Animator _selection;
        private Transform _transform;
        private Transform _goal;
        
        private void Awake()
        {
            _selection = Instantiate(_prefab);
            _transform = _selection.transform;
        }

        public void Highlight(GameObject go)
        {
            _goal = go.transform;
            _transform.position = _goal.position;
            _selection.SetBool("Highlight", true);
        }
        
        public void Hide()
        {
            _selection.SetBool("Highlight", false);
            _goal = null;
        }

        /// <summary>
        /// Runs after every Update, so the marker matches the target's final position for the
        /// frame. After Hide the marker stays where it last was.
        /// </summary>
        [SuppressMessage("ReSharper", "ArrangeThisQualifier")]
        private void LateUpdate()
        {
            if (_goal != null)
            {
                _transform.position = _goal.position;
            }
        }
    }
}
