// Stand-in for the Muse games SDK (MuseBase): the kind of build MuseConfig's editor setting
// simulates.
namespace MuseBase
{
    public enum BuildType
    {
        Standalone,
    }
}
