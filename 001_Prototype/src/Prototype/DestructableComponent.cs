/*
 * Marks an object as destroyable: Alive is read by attacks, and Damage forwards amounts to the one
 * listener set by Listen, doing nothing when none is set.
 */
using System;
using UnityEngine;

namespace Prototype
{
    public class DestructableComponent : MonoBehaviour
    {
        public bool Alive = true;
        private Action<float> _onDamage;


        public void Listen(Action<float> onDamage)
        {
            _onDamage = onDamage;
        }

        public void Unlisten()
        {
            _onDamage = null;
        }

        public void Damage(float amount)
        {
            if (_onDamage != null)
            {
                _onDamage(amount);
            }

        }


    }
}
