/*
 * Collects colliders in the masked layers inside a sphere at this object's position plus a fixed
 * world-space offset, and draws the same sphere as a gizmo while the object is selected.
 */
using UnityEngine;

namespace Prototype
{
    public class MeleeWeapon : MonoBehaviour
    {
        [SerializeField]
        private Vector3 _offset;
        [SerializeField]
        private float _radius;
        [SerializeField]
        private LayerMask _mask;
        
        public Collider[] Hit()
        {
            Vector3 center = transform.position + _offset;
            
            return Physics.OverlapSphere(center, _radius, _mask);
        }

        private void OnDrawGizmosSelected()
        {
            Gizmos.DrawWireSphere(transform.position + _offset, _radius);
        }
    }
}
