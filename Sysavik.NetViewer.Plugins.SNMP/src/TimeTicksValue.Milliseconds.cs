#pragma warning disable 1591

internal sealed partial class TimeTicksValue
{
    private TimeTicksValue()
    { }

    /// <summary>
    /// Ticks are hundredths of a second.
    /// </summary>
    public long ElapsedMilliseconds
    {
        get { return value * 10L; }
    }
}
