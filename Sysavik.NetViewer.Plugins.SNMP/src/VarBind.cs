#pragma warning disable 1591

/// <summary>
/// SNMP variable binding: an OID and its value (NULL in a request).
/// </summary>
internal sealed class VarBind
{
    private readonly ObjectId id;
    private readonly SnmpValue value;

    public VarBind(ObjectId id)
        : this(id, new NullValue(0x05))
    { }

    public VarBind(ObjectId id, SnmpValue value)
    {
        this.id = id;
        this.value = value;
    }

    public ObjectId GetOid()
    {
        return id;
    }

    public SnmpValue GetValue()
    {
        return value;
    }

    public void Encode(SecurityContext buffer)
    {
        SecurityContext content = new SecurityContext();
        id.Encode(content);
        value.Encode(content);
        SnmpValue.Wrap(buffer, ReportOids.SequenceTag, content);
    }

    public static VarBind Decode(byte[] data, ref int pos)
    {
        int length;
        if (SnmpValue.ReadHeader(data, ref pos, out length) != ReportOids.SequenceTag)
            throw new AsnDecodeException("Variable binding expected");
        ObjectId id = ObjectId.Decode(data, ref pos);
        return new VarBind(id, DecodeValue(data, ref pos));
    }

    private static SnmpValue DecodeValue(byte[] data, ref int pos)
    {
        switch (data[pos])
        {
            case 0x04:
                return OctetStringValue.Decode(data, ref pos);
            case 0x06:
                return ObjectId.Decode(data, ref pos);
            case CounterValue.Integer:
            case 0x41:
            case 0x42:
                return CounterValue.Decode(data, ref pos);
            case ReportOids.IpAddressTag:
                return IpAddressValue.Deserialize(data, ref pos);
            case ReportOids.TimeTicksTag:
                return TimeTicksValue.Decode(data, ref pos);
            case ReportOids.Counter64Tag:
                return IntegerValue.Decode(data, ref pos);
            case 0x05:
            case 0x80:
            case 0x81:
            case 0x82:
                return NullValue.Decode(data, ref pos);
        }
        throw new AsnDecodeException("Unknown value type " + data[pos]);
    }
}
