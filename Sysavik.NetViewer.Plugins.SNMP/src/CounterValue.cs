#pragma warning disable 1591

/// <summary>
/// A 32-bit number: INTEGER (0x02, signed), Counter32 (0x41) or Gauge32 (0x42), both unsigned.
/// </summary>
internal sealed class CounterValue : SnmpValue
{
    public const byte Integer = 0x02;

    private readonly byte tag;

    public CounterValue(byte tag, long value)
    {
        this.tag = tag;
        Value = value;
    }

    public long Value { get; private set; }

    public override byte GetTag()
    {
        return tag;
    }

    public override string ToString()
    {
        return Value.ToString();
    }

    /// <summary>
    /// Shortest two's complement: bytes are taken until what is left is the sign of the first.
    /// </summary>
    public override void Encode(SecurityContext buffer)
    {
        SecurityContext content = new SecurityContext();
        long rest = Value;
        do
        {
            content.Prepend((byte)rest);
            rest >>= 8;
        } while (rest != ((content.GetByte(0) & SnmpValue.HighBit) == 0 ? 0 : -1));
        SnmpValue.Wrap(buffer, tag, content);
    }

    public static CounterValue Decode(byte[] data, ref int pos)
    {
        int length;
        byte tag = SnmpValue.ReadHeader(data, ref pos, out length);
        long value = tag == Integer && length > 0 && (data[pos] & SnmpValue.HighBit) != 0 ? -1 : 0;
        for (int i = 0; i < length; ++i)
            value = (value << 8) | data[pos++];
        return new CounterValue(tag, value);
    }
}
