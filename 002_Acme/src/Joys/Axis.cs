/*
 * Serializable input axis whose raw value is reshaped by a response curve applied to its
 * magnitude, keeping the sign. With the default linear curve -0.5 stays -0.5; a curve mapping 0.5
 * to 0.25 turns -0.5 into -0.25.
 */
using UnityEngine;

namespace Acme.Joys
{
    [System.Serializable]
    public class Axis : IAxis
    {
        [SerializeField]
        private float _value = 0;
        
        [SerializeField]
        private AnimationCurve _sensitivity = AnimationCurve.Linear(0,0,1,1);

        public float Value
        {
            get { return _sensitivity.Evaluate(Mathf.Abs(_value)) * Mathf.Sign(_value); }
        }

        public void Set(float value)
        {
            _value = value;
        }

        public Axis()
        {

        }
    }
}
