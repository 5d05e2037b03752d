/*
 * Scatters random props across a rectangle each time the object is enabled. It destroys its
 * existing children, then for each of _count points steps the Halton sequence and places a random
 * prefab of a randomly chosen Prop there. Prop and Props hold the data this draws from, and Props
 * assets are created from the "Props" menu.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;
// ReSharper disable ConvertClosureToMethodGroup

namespace Prototype.RandomLocations
{
    public class Location : MonoBehaviour
    {
        [SerializeField]
        private Props _props;
        [SerializeField]
        private Transform _prefab;
        [SerializeField]
        private int _count;
        [SerializeField]
        private float _width;
        [SerializeField]
        private float _height;
        
        /// <summary>
        /// Not used.
        /// </summary>
        private static Action<Transform> bg;
        
        [SerializeField]
        private HaltonSequence _sequence = new HaltonSequence();
        
        private void OnEnable()
        {
            List<Transform> all = new List<Transform>();
            for (int i = 0; i < transform.childCount; i++)
            {
                all.Add(transform.GetChild(i));
            }

            all.ForEach(x => Destroy(x.gameObject)); 

            for (int i = 0; i < _count; i++)
            {
                // The sequence is serialized and never reset here, so each enable continues from
                // where the last one stopped and yields new points.
                _sequence.Increment();
                Vector3 localPosition = _sequence.Current;

                // Needs at least one Prop, each with at least one prefab. Integer Random.Range
                // never returns its upper bound, so the indices stay inside the arrays.
                Prop prop = _props.List[Random.Range(0, _props.List.Length)];
                
                GameObject go = Instantiate(
                    original: prop.Prefabs[Random.Range(0, prop.Prefabs.Length)], 
                    parent: transform, 
                    worldPositionStays: false
                );

                // Halton x and z map into a rectangle centred on the parent. For example, width 10
                // with x 0.25 gives −5 + 2.5 = −2.5. The y component is not used.
                go.transform.localPosition = new Vector3(-_width * 0.5f + _width * localPosition.x, 0, -_height * 0.5f + _height * localPosition.z);
            }
        }
    }
    
    [Serializable]
    public class Prop
    {
        public string Uid;
        public GameObject[] Prefabs;
    }
    
    [CreateAssetMenu(menuName = "Props")]
    public class Props : ScriptableObject
    {
        public Prop[] List;
    }
}
