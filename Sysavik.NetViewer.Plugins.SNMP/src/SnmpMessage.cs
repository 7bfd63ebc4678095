using System.Text;
using Sysavik.NetViewer.Plugins.SNMP;

#pragma warning disable 1591

/// <summary>
/// An SNMP message: its version and PDU, encoded to and decoded from a datagram.
/// </summary>
internal abstract class SnmpMessage
{
    protected SnmpMessage(SnmpVersion version)
    {
        Version = version;
        Pdu = new SnmpPdu();
    }

    public SnmpVersion Version { get; protected set; }

    public SnmpPdu Pdu { get; private set; }

    public abstract byte[] EncodePacket();

    public abstract void Decode(byte[] data, int offset);
}

/// <summary>
/// SNMPv1 message: SEQUENCE { version, community, PDU }.
/// </summary>
internal class SnmpV1Message : SnmpMessage
{
    private byte[] community;

    public SnmpV1Message(string community)
        : this(SnmpVersion.SNMPv1, community)
    { }

    protected SnmpV1Message(SnmpVersion version, string community)
        : base(version)
    {
        this.community = Encoding.UTF8.GetBytes(community);
    }

    public override byte[] EncodePacket()
    {
        SecurityContext content = new SecurityContext();
        new CounterValue(CounterValue.Integer, (int)Version).Encode(content);
        new OctetStringValue(community).Encode(content);
        Pdu.Encode(content);
        SecurityContext message = new SecurityContext();
        SnmpValue.Wrap(message, ReportOids.SequenceTag, content);
        return (byte[])message;
    }

    public override void Decode(byte[] data, int offset)
    {
        int pos = offset, length;
        SnmpValue.ReadHeader(data, ref pos, out length);
        Version = (SnmpVersion)CounterValue.Decode(data, ref pos).Value;
        community = OctetStringValue.Decode(data, ref pos).Value;
        Pdu.Decode(data, ref pos);
    }
}

/// <summary>
/// SNMPv2c message: the v1 layout with version 1.
/// </summary>
internal sealed class SnmpV2Message : SnmpV1Message
{
    public SnmpV2Message(string community)
        : base(SnmpVersion.SNMPv2, community)
    { }
}
