// Stand-in for the banner ad service: no ad is shown, it only logs what it would show.
using Acme.Advertising.Enums;
using UnityEngine;

namespace Acme.Advertising
{
    public class BannerController
    {
        public void Show(BannerPosition position)
        {
            Debug.Log("[Banner] Show " + position);
        }

        public void Hide()
        {
            Debug.Log("[Banner] Hide");
        }
    }
}
