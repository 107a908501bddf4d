// Build step: writes the values of Resources/Strings.txt ("id<TAB>value" lines) into the resource that
// ResourceStrings.LookupString reads: a header with the key, then each value at offset id ^ 1350537805.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

/// <summary>
/// MSBuild task whose Source and Output must both be set. Execute returns false with a logged error
/// only when two values would overlap; other bad input throws.
/// </summary>
public class EncodeStrings : Task
{
    static readonly byte[] key = { 0x5A, 0xC3, 0x17 };

    [Required]
    public string Source { get; set; }

    [Required]
    public string Output { get; set; }

    public override bool Execute()
    {
        // Entries are sorted by offset, so each one is checked only against the end of what was
        // written before it. A repeated id makes Add throw.
        var entries = new SortedDictionary<int, byte[]>();
        foreach (string line in File.ReadAllLines(Source, Encoding.UTF8))
        {
            if (line.Length == 0 || line[0] == '#')
                continue;
            int tab = line.IndexOf('\t');
            // A line with no tab makes IndexOf return -1 and Substring throw. A non-numeric id
            // makes int.Parse throw.
            int id = int.Parse(line.Substring(0, tab));
            string value = line.Substring(tab + 1);
            int resId = id ^ 1350537805;
            bool singleByte = true;
            foreach (char c in value)
                singleByte &= c < 0x80;
            // A value whose characters are all below 0x80 is stored one byte per character; any
            // other value is stored as UTF-16. The top header bit marks the single-byte case:
            // "abc" gives header 0x80000003, while "é" gives 2.
            byte[] plain = singleByte ? Encoding.ASCII.GetBytes(value) : Encoding.Unicode.GetBytes(value);
            int header = plain.Length | (singleByte ? int.MinValue : 0);
            byte[] entry = new byte[4 + plain.Length];
            // The stored header is mixed with the entry's own offset, so it reads back correctly
            // only at that offset.
            BitConverter.GetBytes(header ^ resId ^ 292077108).CopyTo(entry, 0);
            Scramble(plain).CopyTo(entry, 4);
            entries.Add(resId, entry);
        }

        var output = new MemoryStream();
        // The file starts with the key length, mixed with a constant, as two bytes, then the three
        // key bytes. That makes five bytes, so an offset below 5 fails the overlap check.
        output.Write(BitConverter.GetBytes((short)(key.Length ^ -12224)), 0, 2);
        output.Write(key, 0, key.Length);
        foreach (KeyValuePair<int, byte[]> entry in entries)
        {
            if (entry.Key < output.Length)
            {
                Log.LogError("Strings.txt: the value at offset {0} overlaps the one before it", entry.Key);
                return false;
            }
            // Moving Position past the end and writing makes MemoryStream zero-fill the gap
            // between values.
            output.Position = entry.Key;
            output.Write(entry.Value, 0, entry.Value.Length);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Output)));
        File.WriteAllBytes(Output, output.ToArray());
        return true;
    }

    // The inverse of ByteScrambler.DecodeBytes: each byte depends on the previous scrambled byte.
    static byte[] Scramble(byte[] plain)
    {
        byte keyVal = key[1];
        // Seeded from the value length and the key. Each generator step yields 16 bits: the low
        // byte masks an even index and the high byte the following odd index. Each output byte
        // becomes val for the next, so no byte can be changed alone.
        byte val = (byte)((plain.Length + 11) ^ (keyVal + 7));
        uint tmp = (uint)(key[0] | (key[2] << 8)) + (uint)(val << 3);
        ushort high = 0;
        byte[] result = new byte[plain.Length];
        for (int i = 0; i < plain.Length; i++)
        {
            if ((i & 1) == 0)
            {
                tmp = 214013 * tmp + 2531011;
                high = (ushort)(tmp >> 16);
            }
            byte highByte = (byte)high;
            high >>= 8;
            result[i] = (byte)(plain[i] ^ keyVal ^ ((val + 3) ^ highByte));
            val = result[i];
        }
        return result;
    }
}
