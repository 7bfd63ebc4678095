/*
 * Holds an unsigned 64-bit value tagged as Counter64 and converts it to and from BER content
 * bytes. Encode writes the value's bytes most significant first with leading zero bytes dropped,
 * then writes the header with WriteHeader. Decode reads the header with ReadHeader, checks the tag
 * and length, and rebuilds the value byte by byte.
 */
using System;
using System.Globalization;

#pragma warning disable 1591

/// <summary>
/// Unsigned 64-bit integer value
/// </summary>
internal sealed class IntegerValue : SnmpValue
{
    private readonly ulong value;

    public IntegerValue(ulong value)
    {
        this.value = value;
    }

    public override byte GetTag()
    {
        return ReportOids.Counter64Tag;
    }

    public ulong GetValue()
    {
        return value;
    }

    public override string ToString()
    {
        return GetValue().ToString(CultureInfo.CurrentCulture);
    }

    public override void Encode(SecurityContext buffer)
    {
        // Walking workArea from its last index down emits the bytes most significant first on a
        // little-endian host. Zeros are skipped only until the first non-zero byte, so 256 (bytes
        // 00 01 00 ...) yields content 01 00.
        byte[] workArea = BitConverter.GetBytes(value);
        SecurityContext content = new SecurityContext();
        // skip leading 0
        for (int i = workArea.Length - 1; i >= 0; --i)
        {
            if (workArea[i] != 0 || content.GetLength() > 0)
                content.Append(workArea[i]);
        }
        // Zero has no non-zero byte, so a single 00 is written to keep the content non-empty.
        if (content.GetLength() == 0)
            content.Append(0);

        SnmpValue.WriteHeader(buffer, GetTag(), content.GetLength());
        buffer.Append((byte[])content);
    }

    public static IntegerValue Decode(byte[] data, ref int pos)
    {
        int length;
        byte typeCode = SnmpValue.ReadHeader(data, ref pos, out length);
        if (typeCode != ReportOids.Counter64Tag)
            throw new AsnDecodeException(ResourceStrings.DecodeString(-1927009303));
        if (data.Length - pos < length)
            throw new OverflowException(ResourceStrings.DecodeString(-1927009332));
        if (length > 9)
            throw new OverflowException(ResourceStrings.DecodeString(-1927009383));
        byte[] workArea = new byte[8];
        // skip leading byte of a 9 byte value
        if (length == 9)
        {
            // A nine-byte content carries one leading pad byte before the eight value bytes; that
            // byte is skipped without being checked.
            ++pos;
            --length;
        }
        while (length > 0)
        {
            // Bytes are stored from the high index down so that BitConverter reads them back in
            // order: content 01 00 fills workArea[1]=01 and workArea[0]=00, giving 256.
            workArea[length - 1] = data[pos++];
            --length;
        }
        ulong val = BitConverter.ToUInt64(workArea, 0);
        return new IntegerValue(val);
    }

    public bool ValueEquals(IntegerValue other)
    {
        if (ReferenceEquals(null, other)) return false;
        if (ReferenceEquals(this, other)) return true;
        return other.value == value;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // Only an object whose runtime type is exactly IntegerValue can compare equal.
        if (obj.GetType() != typeof(IntegerValue)) return false;
        return ValueEquals((IntegerValue)obj);
    }
}
