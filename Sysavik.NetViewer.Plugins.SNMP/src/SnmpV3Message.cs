using System;
using Sysavik.NetViewer.Plugins.SNMP;
using Sysavik.NetViewer.Plugins.SNMP.Security;

#pragma warning disable 1591

/// <summary>
/// The authoritative engine's values that a v3 message carries.
/// </summary>
internal sealed class SnmpEngine
{
    public byte[] EngineID = new byte[0];
    public int EngineBoots;
    public int EngineTime;
}

/// <summary>
/// SNMPv3 message with the user-based security model (RFC 3412, RFC 3414): SEQUENCE { version,
/// SEQUENCE { msgID, maxSize, flags, securityModel }, OCTET STRING { SEQUENCE { engineID, boots,
/// time, user, authParams, privParams } }, scoped PDU or its encrypted octet string }.
/// </summary>
internal sealed class SnmpV3Message : SnmpMessage
{
    private const int UserSecurityModel = 3;
    private const int DigestLength = 12;

    private readonly MessageFlags flags = new MessageFlags(false, false, true);
    private byte[] userName;
    private byte[] authPassword;
    private byte[] privacyPassword;
    private IAuthenticator authenticator;
    private IPrivacyCipher cipher;

    public SnmpV3Message()
        : base(SnmpVersion.SNMPv3)
    {
        Engine = new SnmpEngine();
        ContextEngineID = new byte[0];
        SetNoSecurity();
    }

    public SnmpEngine Engine { get; private set; }

    public byte[] ContextEngineID { get; set; }

    /// <summary>
    /// A request with no user and no engine ID, which an agent answers with a Report that
    /// carries its engine ID, boots and time.
    /// </summary>
    public static SnmpV3Message CreateDiscovery()
    {
        return new SnmpV3Message();
    }

    public void SetNoSecurity()
    {
        SetNoAuthNoPriv(new byte[0]);
    }

    public void SetNoAuthNoPriv(byte[] user)
    {
        userName = user;
        authenticator = null;
        cipher = null;
        flags.SetAuthentication(false);
        flags.SetPrivacy(false);
    }

    public void SetAuthNoPriv(byte[] user, byte[] password, AuthenticationMethod method)
    {
        SetNoAuthNoPriv(user);
        authPassword = password;
        authenticator = method == AuthenticationMethod.MD5 ? (IAuthenticator)new Md5Authenticator() : new Sha1Authenticator();
        flags.SetAuthentication(true);
    }

    public void SetAuthPriv(byte[] user, byte[] password, AuthenticationMethod method, byte[] privacy, PrivacyProtocol protocol)
    {
        SetAuthNoPriv(user, password, method);
        privacyPassword = privacy;
        cipher = PrivacyCipherFactory.CreatePrivacyCipher(protocol);
        flags.SetPrivacy(true);
    }

    /// <summary>
    /// The digest is computed over the whole message with zeros in its place, then written there.
    /// </summary>
    public override byte[] EncodePacket()
    {
        SecurityContext scoped = new SecurityContext();
        new OctetStringValue(ContextEngineID).Encode(scoped);
        new OctetStringValue(new byte[0]).Encode(scoped);
        Pdu.Encode(scoped);
        SecurityContext data = new SecurityContext();
        SnmpValue.Wrap(data, ReportOids.SequenceTag, scoped);

        byte[] privParams = new byte[0];
        if (cipher != null)
        {
            byte[] plain = (byte[])data;
            byte[] key = cipher.DeriveKey(privacyPassword, Engine.EngineID, authenticator);
            byte[] encrypted = cipher.Encrypt(plain, 0, plain.Length, key, Engine.EngineBoots, Engine.EngineTime, out privParams, authenticator);
            data = new SecurityContext();
            new OctetStringValue(encrypted).Encode(data);
        }
        if (authenticator == null)
            return Encode(new byte[0], privParams, data);
        byte[] packet = Encode(new byte[DigestLength], privParams, data);
        return Encode(authenticator.ComputeHmac(packet, authPassword, Engine.EngineID), privParams, data);
    }

    private byte[] Encode(byte[] authParams, byte[] privParams, SecurityContext data)
    {
        SecurityContext usm = new SecurityContext();
        new OctetStringValue(Engine.EngineID).Encode(usm);
        new CounterValue(CounterValue.Integer, Engine.EngineBoots).Encode(usm);
        new CounterValue(CounterValue.Integer, Engine.EngineTime).Encode(usm);
        new OctetStringValue(userName).Encode(usm);
        new OctetStringValue(authParams).Encode(usm);
        new OctetStringValue(privParams).Encode(usm);
        SecurityContext usmSequence = new SecurityContext();
        SnmpValue.Wrap(usmSequence, ReportOids.SequenceTag, usm);

        SecurityContext header = new SecurityContext();
        new CounterValue(CounterValue.Integer, Pdu.RequestId).Encode(header);
        new CounterValue(CounterValue.Integer, 65507).Encode(header);
        flags.Encode(header);
        new CounterValue(CounterValue.Integer, UserSecurityModel).Encode(header);

        SecurityContext content = new SecurityContext();
        new CounterValue(CounterValue.Integer, (int)Version).Encode(content);
        SnmpValue.Wrap(content, ReportOids.SequenceTag, header);
        SnmpValue.Wrap(content, 0x04, usmSequence);
        content.Append((byte[])data);
        SecurityContext message = new SecurityContext();
        SnmpValue.Wrap(message, ReportOids.SequenceTag, content);
        return (byte[])message;
    }

    /// <summary>
    /// An authenticated message whose digest does not match throws; an encrypted one is decrypted
    /// with the engine values it carries.
    /// </summary>
    public override void Decode(byte[] data, int offset)
    {
        int pos = offset, length;
        SnmpValue.ReadHeader(data, ref pos, out length);
        int end = pos + length;
        Version = (SnmpVersion)CounterValue.Decode(data, ref pos).Value;
        SnmpValue.ReadHeader(data, ref pos, out length);
        CounterValue.Decode(data, ref pos);
        CounterValue.Decode(data, ref pos);
        MessageFlags received = MessageFlags.Decode(data, ref pos);
        CounterValue.Decode(data, ref pos);
        SnmpValue.ReadHeader(data, ref pos, out length);
        SnmpValue.ReadHeader(data, ref pos, out length);
        Engine.EngineID = OctetStringValue.Decode(data, ref pos).Value;
        Engine.EngineBoots = (int)CounterValue.Decode(data, ref pos).Value;
        Engine.EngineTime = (int)CounterValue.Decode(data, ref pos).Value;
        OctetStringValue.Decode(data, ref pos);
        byte[] authParams = OctetStringValue.Decode(data, ref pos).Value;
        int authEnd = pos;
        byte[] privParams = OctetStringValue.Decode(data, ref pos).Value;

        if (received.GetAuthentication())
        {
            byte[] whole = new byte[end - offset];
            Buffer.BlockCopy(data, offset, whole, 0, whole.Length);
            Array.Clear(whole, authEnd - offset - authParams.Length, authParams.Length);
            SecurityContext context = new SecurityContext();
            context.Append(whole);
            if (!authenticator.VerifyHmac(authParams, authPassword, Engine.EngineID, context))
                throw new AsnDecodeException("Message digest does not match");
        }
        if (received.GetPrivacy())
        {
            byte[] encrypted = OctetStringValue.Decode(data, ref pos).Value;
            byte[] key = cipher.DeriveKey(privacyPassword, Engine.EngineID, authenticator);
            data = cipher.Decrypt(encrypted, 0, encrypted.Length, key, Engine.EngineBoots, Engine.EngineTime, privParams);
            pos = 0;
        }
        SnmpValue.ReadHeader(data, ref pos, out length);
        ContextEngineID = OctetStringValue.Decode(data, ref pos).Value;
        OctetStringValue.Decode(data, ref pos);
        Pdu.Decode(data, ref pos);
    }
}
