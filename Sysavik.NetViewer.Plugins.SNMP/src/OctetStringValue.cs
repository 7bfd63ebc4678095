using System;
using System.Linq;
using System.Text;

#pragma warning disable 1591

/// <summary>
/// SNMP octet string value
/// </summary>
internal class OctetStringValue : SnmpValue
{
    public readonly byte[] Value;

    public OctetStringValue(byte value)
        : this(new[] { value })
    { }

    public OctetStringValue(byte[] value)
    {
        Value = value;
    }

    public virtual byte Kind()
    {
        return 0x04;
    }

    public override byte GetTag()
    {
        return Kind();
    }

    public int GetLength()
    {
        return Value == null ? 0 : Value.Length;
    }

    public byte GetByte(int index)
    {
        return Value[index];
    }

    public bool ValueEquals(OctetStringValue other)
    {
        return other != null && (Value ?? new byte[0]).SequenceEqual(other.Value ?? new byte[0]);
    }

    public override void Encode(SecurityContext buffer)
    {
        SnmpValue.WriteHeader(buffer, GetTag(), GetLength());
        if (Value != null)
            buffer.Append(Value);
    }

    public static OctetStringValue Decode(byte[] data, ref int pos)
    {
        int length;
        if (SnmpValue.ReadHeader(data, ref pos, out length) != 0x04)
            throw new AsnDecodeException("Octet string expected");
        byte[] bytes = new byte[length];
        Buffer.BlockCopy(data, pos, bytes, 0, length);
        pos += length;
        return new OctetStringValue(bytes);
    }

    /// <summary>
    /// The text, or hex bytes when any byte is a control character other than tab, CR or LF.
    /// </summary>
    public override string ToString()
    {
        if (Value == null)
            return string.Empty;
        if (Value.Any(b => b < 0x20 && b != '\t' && b != '\r' && b != '\n'))
            return BitConverter.ToString(Value).Replace('-', ' ');
        return Encoding.UTF8.GetString(Value);
    }
}
