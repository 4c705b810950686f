/*
 * Identifies a user by a 32-bit universe key and a 64-bit user id, both fixed at construction. The
 * universe key packs a provider id into its low 12 bits, which ProviderId masks out. The hash
 * mixes all 96 bits, so keys differing only in the user id still spread apart. A small Main prints
 * hashes for consecutive ids.
 */
using System;

/// <summary>
/// A CorePass user key object identifies a user on a certain universe.
/// This object is immutable and can serve as key for a hash.
/// </summary>
public struct UserKey
{
    private uint universeKey;
    /// <summary>
    /// Universe this user is part of.
    /// Low 12 Bits = provider id, which is, in case of Web Connect, equal to partner id
    /// High 20 Bits = game id
    /// </summary>
    public uint UniverseKey
    {
        get { return universeKey; }
        private set { universeKey = value; }
    }

    private static uint UNIVERSE_PROVIDER_MASK = 0xFFF;
    /// <summary>
    /// Partner id
    /// </summary>
    public uint ProviderId
    {
        // Example: a universe key of 0x00ABC123 masked with 0xFFF gives provider 0x123.
        get { return universeKey & UNIVERSE_PROVIDER_MASK; }
    }

    private ulong userId;
    /// <summary>
    /// Unique ID the user is known by.
    /// Depending on the master he might send this id
    /// along all over the place every client uses and
    /// thus must not be sensitive data.
    /// </summary>
    public ulong UserId
    {
        get { return userId; }
        private set { userId = value; }
    }

    public UserKey(uint UniverseKey, ulong UserId)
    {
        this.UniverseKey = UniverseKey;
        this.UserId = UserId;
    }

    public override int GetHashCode()
    {
        // The user id is split into high and low 32-bit words, and nine rounds of subtract, xor
        // and shift mix them with the universe key; uint arithmetic wraps, and the last word
        // becomes the hash.
        uint a = this.universeKey, 
          b = (uint)(this.userId >> 32), 
          d = (uint)this.userId;

        a -= b; a -= d; a ^= (d >> 13);
        b -= d; b -= a; b ^= (a << 8);
        d -= a; d -= b; d ^= (b >> 13);
        a -= b; a -= d; a ^= (d >> 12);
        b -= d; b -= a; b ^= (a << 16);
        d -= a; d -= b; d ^= (b >> 5);
        a -= b; a -= d; a ^= (d >> 3);
        b -= d; b -= a; b ^= (a << 10);
        d -= a; d -= b; d ^= (b >> 15);

        return (int)d;
    }

    public override bool Equals(object o)
    {
        return o != null && o is UserKey
          && ((UserKey)o).UniverseKey == this.UniverseKey
          && ((UserKey)o).UserId == this.UserId;
    }

    /// <summary>
    /// Prints the hashes for user ids 0 to 99 in universe 0 as eight hex digits, showing how
    /// neighbouring ids scatter.
    /// </summary>
    public static void Main() 
    {
        for (UInt32 j = 0; j < 100; ++j) 
        {
          UserKey k = new UserKey(0, j);
          Console.WriteLine("0x" + k.GetHashCode().ToString("X8"));
        }
    }
}
