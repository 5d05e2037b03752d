/*
 * Finds the objects in front of the character by box-casting against a layer mask from the
 * character's position and rotation. Refresh tries four boxes in a fixed order and returns the
 * first non-empty result. Box pairs a size with a distance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prototype 
{
    public class VisionView : MonoBehaviour 
    {
        [SerializeField]
        private LayerMask _mask;
        
        private BoxCast _boxCast;
        
        private readonly List<GameObject> _inSight = new List<GameObject>();
        
        private readonly Box[] _boxes = 
        {
            new Box(new Vector3(.75f, 1f, .75f), 0f),
            new Box(new Vector3(1f, 1f, 1f),     -1f),
            new Box(new Vector3(2f, 1f, 1f),     +1f),
            new Box(new Vector3(3f, 1f, 1f),     +2f),
        };

        private void Awake()
        {
            _boxCast = new BoxCast(_mask);
        }

        public List<GameObject> Refresh()
        {
            // Find all objects in the mask on the box
            Quaternion rotation = transform.rotation;
            Vector3 center = transform.position;
            // Order decides the result: the 0.75 box at distance 0 is tried first, then the unit
            // box at −1, then wider boxes at +1 and +2. An earlier hit wins even if a later box
            // would find more.
            foreach (Box box in _boxes)
            {
                List<GameObject> results = _boxCast.Cast(center, rotation, box.Size, box.Distance);
                
                if (results.Count > 0)
                {
                    return results;
                }
            }

            // When no box hits, the same _inSight list instance is returned on every call.
            return _inSight; 
        }

        private class Box
        {
            public readonly Vector3 Size;
            public readonly float Distance;

            public Box(Vector3 size, float distance)
            {
                Size = size;
                Distance = distance;
            }
        }
    }
}
