// Stand-in for the Muse games SDK (MuseBase): the base class of the game's Muse configuration
// object (MuseConfig).
using UnityEngine;

namespace MuseBase
{
    public class MuseBehaviour : MonoBehaviour
    {
        // In the web build this connects the SDK to the web page around the player. No page hosts
        // the stand-in's player, so there is nothing to connect.
        protected void InitializePage()
        {
        }
    }
}
