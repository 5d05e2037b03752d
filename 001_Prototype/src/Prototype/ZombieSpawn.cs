/*
 * Places zombies. Awake points the container at the scene's Location, Start spawns one zombie when
 * auto is set, and Spawn clones the prefab at a random spawn point with a random yaw.
 */
using Prototype.RandomLocations;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace Prototype
{
    public class ZombieSpawn : MonoBehaviour
    {
        [SerializeField]
        private Transform _container;
        [SerializeField]
        private Transform[] _spawns;
        [SerializeField]
        private ZombieView _zombie;
        [SerializeField]
        private bool _auto;
        
        private void Awake()
        {
            // Replaces the serialized container. With no Location in the scene, this throws.
            _container = FindObjectOfType<Location>().transform;
        }

        private void Start()
        {
            if (_auto)
            {
                Spawn();
            }
        }

        public void Spawn()
        {
            // Each Spawn clones the prefab, never a live zombie.
            var zombie = Instantiate(_zombie, _container, false);
            // Integer Random.Range excludes its upper bound, so the yaw is a whole degree from
            // −180 to 179.
            zombie.transform.SetPositionAndRotation(
                _spawns[Random.Range(0, _spawns.Length)].position, 
                Quaternion.Euler(0f, Random.Range(-180, 180), 0f)
            );
        }
    }
}
