#pragma warning disable 1591

internal sealed partial class IpAddressValue
{
    public IpAddressValue(byte[] data)
        : base(data)
    { }
}
