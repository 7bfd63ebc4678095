using System;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1591

/// <summary>
/// SNMP object identifier; also a value, since an OID can be what a get returns.
/// </summary>
internal sealed class ObjectId : SnmpValue
{
    private readonly uint[] arcs;

    public ObjectId(string text)
        : this(text.Trim().Trim('.').Split('.').Select(uint.Parse).ToArray())
    { }

    private ObjectId(uint[] arcs)
    {
        this.arcs = arcs;
    }

    public override byte GetTag()
    {
        return 0x06;
    }

    public override string ToString()
    {
        return string.Join(".", arcs);
    }

    public bool ValueEquals(ObjectId other)
    {
        return other != null && arcs.SequenceEqual(other.arcs);
    }

    public override bool Equals(object obj)
    {
        return ValueEquals(obj as ObjectId);
    }

    public override int GetHashCode()
    {
        return ToString().GetHashCode();
    }

    /// <summary>
    /// The first two arcs share one number (40 * first + second); each number is written base 128,
    /// high groups first, with the high bit set on all but the last byte.
    /// </summary>
    public override void Encode(SecurityContext buffer)
    {
        SecurityContext content = new SecurityContext();
        for (int i = 1; i < arcs.Length; ++i)
        {
            uint arc = i == 1 ? arcs[0] * 40 + arcs[1] : arcs[i];
            for (int shift = 28; shift > 0; shift -= 7)
            {
                if ((arc >> shift) != 0)
                    content.Append((byte)(SnmpValue.HighBit | (arc >> shift) & 0x7F));
            }
            content.Append((byte)(arc & 0x7F));
        }
        SnmpValue.Wrap(buffer, GetTag(), content);
    }

    public static ObjectId Decode(byte[] data, ref int pos)
    {
        int length;
        if (SnmpValue.ReadHeader(data, ref pos, out length) != 0x06)
            throw new AsnDecodeException("Object identifier expected");
        List<uint> arcs = new List<uint>();
        int end = pos + length;
        while (pos < end)
        {
            uint arc = 0;
            byte b;
            do
            {
                b = data[pos++];
                arc = (arc << 7) | (uint)(b & 0x7F);
            } while ((b & SnmpValue.HighBit) != 0);
            if (arcs.Count == 0)
            {
                uint first = Math.Min(arc / 40, 2);
                arcs.Add(first);
                arc -= first * 40;
            }
            arcs.Add(arc);
        }
        return new ObjectId(arcs.ToArray());
    }
}
