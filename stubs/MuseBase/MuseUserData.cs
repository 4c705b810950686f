// Stand-in for the Muse games SDK (MuseBase): the signed-in user's data record (named values).
// Set changes the record, Update stores it (in the stand-in's file on this machine).
using System.Globalization;
using MuseBaseAPI;

namespace MuseBase
{
    public class MuseUserData
    {
        internal readonly long UserId;

        internal MuseUserData(long userId)
        {
            UserId = userId;
        }

        // Reads the signed-in user's record from the store again.
        public static void PopulateLocalUser()
        {
            LocalStore.Reload();
        }

        StoredUser Owner { get { return UserId == 0 ? null : LocalStore.Find(UserId); } }

        public int GetInt(string key)
        {
            string text = Get(key);
            int i;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return i;
            float f;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                return (int)f;
            return 0;
        }

        public void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public float GetFloat(string key)
        {
            float f;
            if (float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                return f;
            return 0f;
        }

        public void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        // Stores the record.
        public void Update()
        {
            if (Owner != null)
                LocalStore.Save();
        }

        string Get(string key)
        {
            StoredUser owner = Owner;
            string value;
            if (owner == null || key == null || !owner.Data.TryGetValue(key, out value))
                return null;
            return value;
        }

        void Set(string key, string value)
        {
            StoredUser owner = Owner;
            if (owner != null && key != null)
                owner.Data[LocalStore.Clean(key)] = value;
        }
    }
}
