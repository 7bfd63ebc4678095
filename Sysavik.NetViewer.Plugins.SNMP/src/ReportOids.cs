#pragma warning disable 1591

/// <summary>
/// Value tags, and the usmStats counters (RFC 3414) that an agent's Report names.
/// </summary>
internal static class ReportOids
{
    public const byte TimeTicksTag = 0x43;
    public const byte Counter64Tag = 0x46;
    public const byte IpAddressTag = 0x40;
    public const byte SequenceTag = 0x30;

    public static readonly ObjectId usmStatsUnsupportedSecLevels = new ObjectId("1.3.6.1.6.3.15.1.1.1.0");
    public static readonly ObjectId usmStatsNotInTimeWindows = new ObjectId("1.3.6.1.6.3.15.1.1.2.0");
    public static readonly ObjectId unknownUserName = new ObjectId("1.3.6.1.6.3.15.1.1.3.0");
    public static readonly ObjectId usmStatsUnknownEngineIDs = new ObjectId("1.3.6.1.6.3.15.1.1.4.0");
    public static readonly ObjectId usmStatsWrongDigests = new ObjectId("1.3.6.1.6.3.15.1.1.5.0");
    public static readonly ObjectId usmStatsDecryptionErrors = new ObjectId("1.3.6.1.6.3.15.1.1.6.0");
    public static readonly ObjectId unknownSecurityLevel = usmStatsUnsupportedSecLevels;
    public static readonly ObjectId unknownEngineID = usmStatsUnknownEngineIDs;
    /// <summary>
    /// The report an agent answers a discovery request with.
    /// </summary>
    public static readonly ObjectId discoveryReport = usmStatsUnknownEngineIDs;
}
