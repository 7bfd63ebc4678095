using System;
using System.Linq;
using System.Text;

#pragma warning disable 1591

/// <summary>
/// SNMP octet string value
/// </summary>
internal class OctetStringValue : SnmpValue
{
    public readonly byte[] oi;

    public OctetStringValue(byte value)
        : this(new[] { value })
    { }

    public OctetStringValue(byte[] value)
    {
        oi = value;
    }

    public virtual byte Kind()
    {
        return 0x04;
    }

    public override byte GetTag()
    {
        return Kind();
    }

    public int oj()
    {
        return oi == null ? 0 : oi.Length;
    }

    public byte ol(int index)
    {
        return oi[index];
    }

    public bool oo(OctetStringValue other)
    {
        return other != null && (oi ?? new byte[0]).SequenceEqual(other.oi ?? new byte[0]);
    }

    public override void Encode(SecurityContext buffer)
    {
        SnmpValue.ne(buffer, GetTag(), oj());
        if (oi != null)
            buffer.ed(oi);
    }

    public static OctetStringValue op(byte[] data, ref int pos)
    {
        int length;
        if (SnmpValue.nf(data, ref pos, out length) != 0x04)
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
        if (oi == null)
            return string.Empty;
        if (oi.Any(b => b < 0x20 && b != '\t' && b != '\r' && b != '\n'))
            return BitConverter.ToString(oi).Replace('-', ' ');
        return Encoding.UTF8.GetString(oi);
    }
}
