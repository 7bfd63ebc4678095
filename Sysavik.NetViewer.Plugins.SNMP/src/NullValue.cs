#pragma warning disable 1591

/// <summary>
/// NULL (0x05), the value of a request's bindings, and the v2 exceptions an agent answers in its
/// place: noSuchObject (0x80), noSuchInstance (0x81), endOfMibView (0x82).
/// </summary>
internal sealed class NullValue : SnmpValue
{
    private readonly byte tag;

    public NullValue(byte tag)
    {
        this.tag = tag;
    }

    public override byte GetTag()
    {
        return tag;
    }

    public override string ToString()
    {
        switch (tag)
        {
            case 0x80:
                return "noSuchObject";
            case 0x81:
                return "noSuchInstance";
            case 0x82:
                return "endOfMibView";
        }
        return "Null";
    }

    public override void Encode(SecurityContext buffer)
    {
        SnmpValue.WriteHeader(buffer, tag, 0);
    }

    public static NullValue Decode(byte[] data, ref int pos)
    {
        int length;
        byte tag = SnmpValue.ReadHeader(data, ref pos, out length);
        pos += length;
        return new NullValue(tag);
    }
}
