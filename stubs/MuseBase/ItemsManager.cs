// Stand-in for the Muse games SDK (MuseBase): purchases. The shop is not here: a purchase
// cannot be made, and the game stays unpaid.
using UnityEngine;

namespace MuseBase
{
    public static class ItemsManager
    {
        public static void PurchaseFullVersion()
        {
            Debug.Log("Muse: the full version cannot be bought here; the game stays unpaid");
        }
    }
}
