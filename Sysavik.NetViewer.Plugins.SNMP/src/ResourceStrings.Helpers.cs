#pragma warning disable 1591

// The helpers ResourceStrings calls, in their plainest form; no string table is added.
internal static class h
{
    public static long df()
    {
        return 0;
    }
}

internal static class w
{
    public static byte[] er(byte[] prefix, byte[] data)
    {
        SecurityContext joined = new SecurityContext();
        if (prefix != null)
            joined.Append(prefix);
        joined.Append(data);
        return (byte[])joined;
    }
}
