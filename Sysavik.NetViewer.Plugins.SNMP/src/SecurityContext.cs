using System.Collections.Generic;

#pragma warning disable 1591

/// <summary>
/// Growable byte buffer that values are encoded into; a whole received message is handed to
/// IAuthenticator in one to be verified.
/// </summary>
internal sealed class SecurityContext
{
    private readonly List<byte> bytes = new List<byte>();

    public int dy()
    {
        return bytes.Count;
    }

    public void ee(byte value)
    {
        bytes.Add(value);
    }

    public void ed(byte[] data)
    {
        bytes.AddRange(data);
    }

    public void eg(byte value)
    {
        bytes.Insert(0, value);
    }

    public byte eh(int index)
    {
        return bytes[index];
    }

    public static explicit operator byte[](SecurityContext buffer)
    {
        return buffer.bytes.ToArray();
    }
}
