/*
 * Keeps a zombie turned toward the player. Every 20th frame it samples the player's position at
 * ground height and tweens its facing toward it over 0.33 s. Death fires the death trigger and
 * disables this component and its CharacterController, which stops the retargeting.
 */
using DG.Tweening;
using UnityEngine;

namespace Prototype
{
    public class ZombieView : MonoBehaviour
    {
        [SerializeField]
        private Vector3 _goal;
        [SerializeField]
        private Animator _animator;
        
        private ManView _player;

        private int _step;
        
        private void Awake()
        {
            _player = FindObjectOfType<ManView>();
            // A random starting step staggers zombies so they retarget on different frames. For
            // example, a start of 37 first retargets at step 40.
            _step = Random.Range(1, 10000);
            _animator.SetInteger("Random", Random.Range(1, 10000) % 6);
        }

        [System.Obsolete]
        public void Death()
        {
            _animator.SetTrigger("Death");
            enabled = false;
            GetComponent<CharacterController>().enabled = false;
        }

        public void Update()
        {
            if (_step % 20 == 0)
            {
                _goal = _player.transform.position;
                _goal.Set(_goal.x, 0, _goal.z);
                Refresh();
            }

            _step++;
        }

        public void Refresh()
        {
            transform.DOLookAt(_goal, 0.33f);
        }
    }
}
