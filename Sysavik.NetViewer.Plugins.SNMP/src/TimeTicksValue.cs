/*
 * Holds a signed 32-bit TimeTicks value and converts it to and from BER content in minimal
 * two's-complement form, most significant byte first. Encode strips redundant sign bytes and adds
 * one back when the remaining top bit would flip the sign, then writes the header with
 * WriteHeader. Decode checks the tag and length, seeds an accumulator with the sign and shifts
 * each byte in.
 */
using System;

#pragma warning disable 1591

/// <summary>
/// SNMP time ticks value
/// </summary>
internal sealed partial class TimeTicksValue : SnmpValue
{
    private readonly int value;

    public TimeTicksValue(int value)
        : this()
    {
        this.value = value;
    }

    public override byte GetTag()
    {
        return ReportOids.TimeTicksTag;
    }

    public int GetValue()
    {
        return value;
    }

    public override string ToString()
    {
        return value.ToString();
    }

    public override void Encode(SecurityContext buffer)
    {
        int value = this.value;
        byte[] workArea = BitConverter.GetBytes(this.value);
        SecurityContext content = new SecurityContext();
        // Negative values drop leading 0xFF bytes: -256 (bytes 00 FF FF FF) leaves 00, whose clear
        // high bit would read as positive, so 0xFF is prepended to give FF 00.
        if (value < 0)
        {
            // skip leading 0xFF
            for (int i = 3; i >= 0; --i)
            {
                if (content.GetLength() > 0 || workArea[i] != 0xFF)
                    content.Append(workArea[i]);
            }
            // Only -1 consists entirely of 0xFF bytes, and it encodes as the single byte FF.
            if (content.GetLength() == 0)
                content.Append(0xFF);
            if ((content.GetByte(0) & SnmpValue.HighBit) == 0) // high bit clear, add an extra leading 0xFF
                content.Prepend(0xFF);
        }
        else if (value == 0)
            content.Append(0);
        else
        {
            // skip leading 0
            for (int i = 3; i >= 0; --i)
            {
                if (workArea[i] != 0 || content.GetLength() > 0)
                    content.Append(workArea[i]);
            }
            if (content.GetLength() == 0)
                content.Append(0);
            else if ((content.GetByte(0) & SnmpValue.HighBit) != 0) // high bit set, add an extra leading 0 byte
            {
                // Example: 128 leaves the single byte 80, which would read as negative, so 00 is
                // prepended to give 00 80.
                content.Prepend(0);
            }
        }
        if (content.GetLength() > 1 && content.GetByte(0) == 0xFF && (content.GetByte(1) & SnmpValue.HighBit) != 0)
            content.Prepend(0);

        SnmpValue.WriteHeader(buffer, GetTag(), content.GetLength());
        buffer.Append((byte[])content);
    }

    public static TimeTicksValue Decode(byte[] data, ref int pos)
    {
        int length;
        byte typeCode = SnmpValue.ReadHeader(data, ref pos, out length);
        if (typeCode != ReportOids.TimeTicksTag)
            throw new AsnDecodeException(ResourceStrings.DecodeString(-1927009746));
        if (data.Length - pos < length)
            throw new OverflowException(ResourceStrings.DecodeString(-1927009332));
        bool neg = false;
        // Five bytes is the longest content accepted: four value bytes plus one sign byte.
        if (length > 5)
            throw new OverflowException(ResourceStrings.DecodeString(-1927009776));
        if ((data[pos] & SnmpValue.HighBit) != 0)
            neg = true;
        if (data[pos] == 0x80 && length > 2 && data[pos + 1] == 0xFF && (data[pos + 2] & SnmpValue.HighBit) != 0)
        {
            ++pos;
            --length;
        }
        int val;
        // Starting from -1 fills the bits above the content with ones. FF 00 shifts through
        // FFFFFFFF to FFFFFF00, which is -256, while 00 80 shifted in from 0 gives 128.
        if (neg)
            val = -1;
        else
            val = 0;
        for (int i = 0; i < length; ++i)
        {
            val <<= 8;
            val |= data[pos++];
        }
        return new TimeTicksValue(val);
    }

    public bool ValueEquals(TimeTicksValue other)
    {
        if (ReferenceEquals(null, other)) return false;
        if (ReferenceEquals(this, other)) return true;
        return other.value == value;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != typeof(TimeTicksValue)) return false;
        return ValueEquals((TimeTicksValue)obj);
    }
}
