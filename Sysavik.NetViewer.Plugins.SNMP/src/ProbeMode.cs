#pragma warning disable 1591

/// <summary>
/// What SnmpScanner sends: the v3 discovery request, or the configured get.
/// </summary>
internal enum ProbeMode
{
    Discovery,
    Request
}
