using System.Collections.Generic;

#pragma warning disable 1591

/// <summary>
/// Growable byte buffer that values are encoded into; a whole received message is handed to
/// IAuthenticator in one to be verified.
/// </summary>
internal sealed class SecurityContext
{
    private readonly List<byte> bytes = new List<byte>();

    public int GetLength()
    {
        return bytes.Count;
    }

    public void Append(byte value)
    {
        bytes.Add(value);
    }

    public void Append(byte[] data)
    {
        bytes.AddRange(data);
    }

    public void Prepend(byte value)
    {
        bytes.Insert(0, value);
    }

    public byte GetByte(int index)
    {
        return bytes[index];
    }

    public static explicit operator byte[](SecurityContext buffer)
    {
        return buffer.bytes.ToArray();
    }
}
