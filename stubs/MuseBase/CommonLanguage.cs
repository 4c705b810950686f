// Stand-in for the Muse games SDK (MuseBase): the languages of the SDK's texts (MuseText).
namespace MuseBase
{
    public enum CommonLanguage
    {
        English,
        French,
        German,
        Italian,
        Portuguese,
        Spanish,
    }
}
