/*
 * Marks an object as pickable and lists what it yields. Each Things entry pairs a ThingType with
 * an amount, and the whole array can be replaced through Items. Radius has no setter and defaults
 * to 1.
 */
using System;
using UnityEngine;
using Things.Models;

namespace Prototype 
{
    public class PickableComponent : MonoBehaviour 
    {
        [SerializeField] private Things[] _things;
        [SerializeField] private float _radius = 1f;

        public float Radius
        {
            get { return _radius; }
        }

        public Things[] Items
        {
            get { return _things; }
            set { _things = value; }
        }

        [Serializable]
        public class Things
        {
            [SerializeField] private ThingType _thing;
            [SerializeField] private int _amount;

            public ThingType Thing { get { return _thing; } }
            public int Amount { get { return _amount; } }
        }
    }
}
