// Stand-in for the full-screen ad service: no ad is loaded or shown, it only logs what it would do.
using Acme.Advertising.Enums;
using UnityEngine;

namespace Acme.Advertising
{
    public class RegularAdvertise
    {
        public void Show(Advertise place)
        {
            Debug.Log("[Advertise] Show " + place);
        }

        public void Preload(Advertise place)
        {
            Debug.Log("[Advertise] Preload " + place);
        }
    }
}
