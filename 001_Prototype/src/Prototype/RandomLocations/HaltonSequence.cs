/*
 * Generates the 3D Halton low-discrepancy sequence in bases 2, 3 and 5 one step at a time, with
 * each component of Current in the range 0 to 1. Each counter stores its index as digits packed
 * into bits. This lets Increment adjust Current only for the digits that changed instead of
 * recomputing each value from the index. Reset returns everything to index zero.
 */
using System;
using UnityEngine;

namespace Prototype.RandomLocations
{
    [Serializable]
    public class HaltonSequence
    {
        [SerializeField]
        public long _base2;
        [SerializeField]
        public long _base3;
        [SerializeField]
        public long _base5;
        
        public Vector3 Current = new Vector3(0f, 0f, 0f);

        public long Increment()
        {
            long tmp_base2 = _base2;
            _base2 += 1;
            // The XOR marks the bits the increment flipped: the trailing ones that become zeros
            // plus the one bit that becomes one. Going from 1 to 2, x becomes 0.5 − 0.5 + 0.25 =
            // 0.25.
            long x = _base2 ^ tmp_base2;
            float multiplicator = 0.5f;
            do
            {
                if ((tmp_base2 & 1) == 1)
                {
                    Current.x -= multiplicator;
                }
                else
                {
                    Current.x += multiplicator;
                }

                multiplicator *= 0.5f;
                x >>= 1;
                tmp_base2 >>= 1;
            } while (x > 0);

            long mask_base3 = 3;
            long summand_base3 = 1;
            multiplicator = (1.0f / 3);
            // _base3 keeps one base-3 digit in each two-bit group. A group reaching 3 is a carry,
            // so adding the summand pushes it into the next group while y loses twice that digit's
            // weight. At index 3, y goes 0.667 − 0.667 + 0.111 = 1/9.
            _base3 += 1;
            while (true)
            {
                if ((_base3 & mask_base3) == mask_base3)
                {
                    _base3 += summand_base3;
                    Current.y -= 2 * multiplicator;

                    mask_base3 <<= 2;
                    summand_base3 <<= 2;
                    multiplicator *= (1.0f / 3);
                }
                else
                {
                    Current.y += multiplicator;
                    break;
                }
            }

            long mask_base5 = 7;
            long comp_base5 = 5;
            long summand_base5 = 3;
            multiplicator = 1.0f / 5;
            // Base 5 uses three-bit groups. A group equal to 5 has overflowed, and adding 3 turns
            // it into 8, which carries into the next group while z loses four times that digit's
            // weight.
            _base5 += 1;
            while (true)
            {
                if ((_base5 & mask_base5) == comp_base5)
                {
                    _base5 += summand_base5;
                    Current.z -= 4 * multiplicator;

                    mask_base5 <<= 3;
                    comp_base5 <<= 3;
                    summand_base5 <<= 3;
                    multiplicator *= 1.0f / 5;
                }
                else
                {
                    Current.z += multiplicator;
                    break;
                }
            }

            // Returns the base-2 counter, which equals the number of increments since Reset.
            return _base2;
        }

        public void Reset()
        {
            Current.x = 0f;
            Current.y = 0f;
            Current.z = 0f;
            _base2 = 0;
            _base3 = 0;
            _base5 = 0;
        }
    }
}
