/*
 * Serializable bundle of one player's inputs: a sensitivity, three action callbacks and two
 * curve-shaped axes created with default settings.
 */
using System;
using UnityEngine;

namespace Acme.Joys
{
    [Serializable]
    public class JoysPlayer
    {
        [SerializeField] public float Sensitivity = 1f;
        public Action Action;
        public Action Attack;
        public Action Swap;
        public Axis Sideways = new Axis();
        public Axis Straight = new Axis();
    }
}
