/*
 * Packs the SNMPv3 authentication, privacy and reportable switches into a one-byte octet string
 * and unpacks them again. Encode sets bit 1, 2 or 4 for each true flag and lets OctetStringValue
 * write the header and byte, so the tag written comes from the octet string rather than from
 * GetTag's 0. Decode reads an octet string, tests the same bits in its first byte and rejects an
 * empty string.
 */
using System;

#pragma warning disable 1591

/// <summary>
/// Message flags used in SNMP v3
/// </summary>
internal sealed class MessageFlags : SnmpValue
{
    protected bool Authentication;
    protected bool Privacy;
    protected bool Reportable;

    public MessageFlags()
        : this(false, false, false)
    { }

    public MessageFlags(bool authentication, bool privacy, bool reportable)
    {
        this.Authentication = authentication;
        this.Privacy = privacy;
        this.Reportable = reportable;
    }

    /// <summary>
    /// Encode and Decode both use these masks, so changing one changes both the written format and
    /// the parsing.
    /// </summary>
    public static byte AuthFlag = 1;
    public static byte PrivacyFlag = 2;
    public static byte ReportableFlag = 4;

    public bool GetAuthentication()
    {
        return Authentication;
    }

    public void SetAuthentication(bool value)
    {
        Authentication = value;
    }

    public bool GetPrivacy()
    {
        return Privacy;
    }

    public void SetPrivacy(bool value)
    {
        Privacy = value;
    }

    public bool GetReportable()
    {
        return Reportable;
    }

    public void SetReportable(bool value)
    {
        Reportable = value;
    }

    public override byte GetTag()
    {
        return 0;
    }

    public override void Encode(SecurityContext buffer)
    {
        byte flags = 0;
        // Example: with authentication and privacy set and reportable clear, the byte is 1 | 2 =
        // 3.
        if (Authentication)
            flags |= AuthFlag;
        if (Privacy)
            flags |= PrivacyFlag;
        if (Reportable)
            flags |= ReportableFlag;
        OctetStringValue os = new OctetStringValue(flags);
        os.Encode(buffer);
    }

    public static MessageFlags Decode(byte[] data, ref int pos)
    {
        MessageFlags result = new MessageFlags();
        result.Authentication = false;
        result.Privacy = false;
        result.Reportable = false;
        OctetStringValue flags = OctetStringValue.Decode(data, ref pos);
        // Only the first byte is inspected; any further bytes and any other bits are ignored.
        if (flags.GetLength() > 0)
        {
            if ((flags.GetByte(0) & AuthFlag) != 0)
                result.Authentication = true;
            if ((flags.GetByte(0) & PrivacyFlag) != 0)
                result.Privacy = true;
            if ((flags.GetByte(0) & ReportableFlag) != 0)
                result.Reportable = true;
        }
        else
            throw new AsnFormatException(ResourceStrings.DecodeString(-1927005285));
        return result;
    }

    public override string ToString()
    {
        // The values are passed as format arguments 0, 1 and 2 in the order reportable,
        // authentication, privacy.
        return
          String.Format(
            ResourceStrings.DecodeString(-1927005582),
            this.Reportable.ToString(), this.Authentication.ToString(), this.Privacy.ToString());
    }
}
