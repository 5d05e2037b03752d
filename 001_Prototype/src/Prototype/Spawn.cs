/*
 * Holds one prefab reference set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

namespace Prototype 
{
    public class Spawn : MonoBehaviour 
    {
        [SerializeField] 
        private GameObject _prefab;
    }
}
