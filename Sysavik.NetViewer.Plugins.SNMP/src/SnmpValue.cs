#pragma warning disable 1591

/// <summary>
/// A BER-encoded SNMP value: tag, length, content.
/// </summary>
internal abstract class SnmpValue
{
    /// <summary>
    /// High bit: a long-form length byte, a base-128 continuation, or a negative first byte.
    /// </summary>
    public const byte HighBit = 0x80;

    public abstract byte GetTag();

    public abstract void Encode(SecurityContext buffer);

    /// <summary>
    /// Lengths below 128 take one byte; longer ones 0x80 plus the count of the bytes that follow.
    /// </summary>
    public static void WriteHeader(SecurityContext buffer, byte tag, int length)
    {
        buffer.Append(tag);
        if (length < HighBit)
        {
            buffer.Append((byte)length);
            return;
        }
        SecurityContext bytes = new SecurityContext();
        for (int rest = length; rest > 0; rest >>= 8)
            bytes.Prepend((byte)rest);
        buffer.Append((byte)(HighBit | bytes.GetLength()));
        buffer.Append((byte[])bytes);
    }

    /// <summary>
    /// Reads a tag and its length, leaving pos at the content.
    /// </summary>
    public static byte ReadHeader(byte[] data, ref int pos, out int length)
    {
        byte tag = data[pos++];
        length = data[pos++];
        if ((length & HighBit) != 0)
        {
            int count = length & 0x7F;
            length = 0;
            while (count-- > 0)
                length = (length << 8) | data[pos++];
        }
        return tag;
    }

    /// <summary>
    /// Writes content under a header of the given tag, e.g. a SEQUENCE.
    /// </summary>
    public static void Wrap(SecurityContext buffer, byte tag, SecurityContext content)
    {
        WriteHeader(buffer, tag, content.GetLength());
        buffer.Append((byte[])content);
    }
}
