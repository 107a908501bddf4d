/*
 * Returns strings kept in an embedded manifest resource, looked up by integer id and cached after
 * first use. On the first cache miss LookupString opens the resource and reads a header that
 * supplies either one key block shared by all entries or a key length. For each id it seeks to an
 * offset derived from the id, reads the entry, decodes it with ByteScrambler.DecodeBytes and
 * builds the string. All state is static and guarded by a lock on the cache. Once the cache holds
 * the expected number of entries, the reader and key material are released.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

static class ResourceStrings
{
    static BinaryReader reader;
    #region Internal
    /// <summary>
    /// The capacity equals the count checked after each insert, when every entry is cached and the
    /// resource is no longer needed.
    /// </summary>
    static readonly Dictionary<int, string> cache = new Dictionary<int, string>(338);
    static byte[] r_bytes;
    static short r_len;
    static bool r_unicode;
    static byte[] r_key;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string LookupString(int itemId)
    {
        string res;
        // The lock covers the shared reader position as well as the cache, since each lookup seeks
        // the same stream.
        System.Threading.Monitor.Enter(cache);
        try
        {
            if (cache.TryGetValue(itemId, out res))
                return res;
            if (reader == null)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Assembly callingAssembly = Assembly.GetCallingAssembly();
                r_unicode = false;
                reader = new BinaryReader(assembly.GetManifestResourceStream("\u200B\u200B\u200B\u2002\u2001\u2001\u200A\u2003\u2001"));
                // A nonzero header length means one key block shared by all entries; zero means a
                // length field follows, and a value of -1 there makes each entry carry its own key
                // length.
                short len = (short)(reader.ReadInt16() ^ -12224);
                if (len == 0)
                {
                    r_len = (short)(reader.ReadInt16() ^ 0x50c0);
                }
                else
                {
                    r_bytes = reader.ReadBytes(len);
                }
                callingAssembly = assembly;
                AssemblyName name = callingAssembly.GetName();
                r_key = name.GetPublicKeyToken();
                // An empty public key token is treated the same as having none.
                if ((r_key != null) && (r_key.Length == 0))
                    r_key = null;
            }
            // The id is mapped to the byte offset of its entry in the resource stream.
            int resId = itemId ^ 1350537805;
            reader.BaseStream.Position = resId;
            byte[] tmpBuf;
            if (r_bytes != null)
            {
                tmpBuf = r_bytes;
            }
            else
            {
                short blen;
                if (r_len == -1)
                    blen = (short)(reader.ReadInt16() ^ -24823 ^ resId);
                else
                    blen = r_len;
                if (blen == 0)
                {
                    tmpBuf = null;
                }
                else
                {
                    tmpBuf = reader.ReadBytes(blen);
                }
            }
            int resLen = reader.ReadInt32() ^ resId ^ 292077108;
            // The top bit of the stored length marks an entry kept as one byte per character;
            // clearing it leaves the real byte count.
            bool singleByte = (resLen & int.MinValue) != 0;
            if (singleByte)
                resLen &= 0x7fffffff;
            byte[] resBuf = ByteScrambler.DecodeBytes(tmpBuf, reader.ReadBytes(resLen));
            // r_unicode is only ever set to false, so this extra pass runs when the assembly has a
            // public key token, cycling through its eight bytes, each rotated left by three bits.
            if ((r_key != null) != r_unicode)
            {
                for (int i = 0; i < resLen; i++)
                {
                    byte val = r_key[i & 7];
                    val = (byte)((val << 3) | (val >> 5));
                    resBuf[i] = (byte)(resBuf[i] ^ val);
                }
            }
            // Single-byte entries widen each byte to a char; the others are decoded as UTF-16
            // little-endian.
            if (singleByte && !r_unicode)
            {
                char[] chars = new char[resLen];
                for (int i = 0; i < resLen; i++)
                {
                    chars[i] = (char)resBuf[i];
                }
                res = new string(chars);
            }
            else
            {
                res = Encoding.Unicode.GetString(resBuf, 0, resBuf.Length);
            }
            if (r_unicode)
                res = ((itemId + resLen) ^ 936568).ToString("X");
            res = String.Intern(res);
            cache.Add(itemId, res);
            // After this, lookups are answered from the cache; a later miss would reopen the
            // resource, because reader is null again.
            if (cache.Count == 338)
            {
                reader.Close();
                reader = null;
                r_key = null;
                r_bytes = null;
            }
            return res;
        }
        finally
        {
            System.Threading.Monitor.Exit(cache);
        }
    }

    #endregion
}

static class ByteScrambler
{
    /// <summary>
    /// Reverses a byte transform in place and returns the same array. The key must have at least
    /// three bytes: bytes 0 and 2 seed a linear congruential generator, and byte 1 is XORed into
    /// every output byte. The generator advances on every even index, and its upper 16 bits feed
    /// two bytes, low byte first. Each output also depends on the previous input byte, so the bytes
    /// must be processed in order.
    /// </summary>
    public static byte[] DecodeBytes(byte[] key, byte[] buff)
    {
        byte keyVal = key[1];
        int len = buff.Length;
        byte val = (byte)((len + 11) ^ (keyVal + 7));
        uint tmp = (uint)(key[0] | (key[2] << 8)) + (uint)(val << 3);
        ushort high = 0;
        for (int i = 0; i < len; i++)
        {
            if ((i & 1) == 0)
            {
                tmp = 214013 * tmp + 2531011;
                high = (ushort)(tmp >> 16);
            }
            byte highByte = (byte)high;
            high >>= 8;
            byte bufVal = buff[i];
            buff[i] = (byte)(bufVal ^ keyVal ^ ((val + 3) ^ highByte));
            val = bufVal;
        }
        return buff;
    }
}
