using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

#pragma warning disable 1591

/// <summary>
/// What the privacy ciphers share: the key, localized from the privacy password with the
/// authentication hash, and the salt counter.
/// </summary>
internal abstract class BlockPrivacy : IPrivacyCipher
{
    private static long salt = new Random().Next();

    public abstract int KeySize();

    public abstract int IvSize();

    public abstract int BlockSize();

    public abstract int GetPaddedLength(int length);

    public abstract byte[] Encrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, out byte[] parameters, IAuthenticator authenticator);

    public abstract byte[] Decrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, byte[] parameters);

    public bool IsSupported()
    {
        return true;
    }

    public byte[] Sign(byte[] data, byte[] password, byte[] engineId, IAuthenticator authenticator)
    {
        return authenticator.ComputeHmac(data, password, engineId);
    }

    /// <summary>
    /// A key shorter than the cipher needs is extended (as net-snmp does) part by part.
    /// </summary>
    public byte[] DeriveKey(byte[] password, byte[] engineId, IAuthenticator authenticator)
    {
        byte[] key = authenticator.Hash(password, engineId);
        while (key.Length < KeySize())
            key = key.Concat(Extend(key, engineId, authenticator)).ToArray();
        return authenticator.Truncate(key, 0, KeySize());
    }

    protected abstract byte[] Extend(byte[] key, byte[] engineId, IAuthenticator authenticator);

    protected static long NextSalt()
    {
        return Interlocked.Increment(ref salt);
    }

    protected static byte[] BigEndian(long value, int count)
    {
        byte[] bytes = new byte[count];
        for (int i = count - 1; i >= 0; --i, value >>= 8)
            bytes[i] = (byte)value;
        return bytes;
    }
}

/// <summary>
/// CBC-DES (RFC 3414 8.1.1): the first 8 key bytes are the DES key, the next 8 the pre-IV; the
/// salt (engineBoots and a counter) is XORed into it and sent as the privacy parameters.
/// </summary>
internal class DesPrivacy : BlockPrivacy
{
    public override int KeySize()
    {
        return 16;
    }

    public override int IvSize()
    {
        return 8;
    }

    public override int BlockSize()
    {
        return 8;
    }

    public override int GetPaddedLength(int length)
    {
        return (length + BlockSize() - 1) / BlockSize() * BlockSize();
    }

    protected virtual SymmetricAlgorithm Create()
    {
        return DES.Create();
    }

    /// <summary>
    /// The key so far, taken as a password, localized again (3DES, draft-reeder-snmpv3-usm-3desede).
    /// </summary>
    protected override byte[] Extend(byte[] key, byte[] engineId, IAuthenticator authenticator)
    {
        return authenticator.Hash(key, engineId);
    }

    public override byte[] Encrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, out byte[] parameters, IAuthenticator authenticator)
    {
        parameters = BigEndian(engineBoots, 4).Concat(BigEndian(NextSalt(), 4)).ToArray();
        byte[] padded = new byte[GetPaddedLength(length)];
        Buffer.BlockCopy(data, offset, padded, 0, length);
        return Transform(padded, 0, padded.Length, key, parameters, true);
    }

    public override byte[] Decrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, byte[] parameters)
    {
        return Transform(data, offset, length, key, parameters, false);
    }

    private byte[] Transform(byte[] data, int offset, int length, byte[] key, byte[] parameters, bool encrypt)
    {
        int keyLength = KeySize() - IvSize();
        byte[] cipherKey = new byte[keyLength];
        Buffer.BlockCopy(key, 0, cipherKey, 0, keyLength);
        byte[] iv = new byte[IvSize()];
        for (int i = 0; i < iv.Length; ++i)
            iv[i] = (byte)(key[keyLength + i] ^ parameters[i]);
        using (SymmetricAlgorithm algorithm = Create())
        {
            algorithm.Mode = CipherMode.CBC;
            algorithm.Padding = PaddingMode.None;
            using (ICryptoTransform transform = encrypt ? algorithm.CreateEncryptor(cipherKey, iv) : algorithm.CreateDecryptor(cipherKey, iv))
                return transform.TransformFinalBlock(data, offset, length);
        }
    }
}

/// <summary>
/// 3DES-EDE in CBC mode: DES's scheme with a 24-byte key and the pre-IV after it.
/// </summary>
internal sealed class TripleDesPrivacy : DesPrivacy
{
    public override int KeySize()
    {
        return 32;
    }

    protected override SymmetricAlgorithm Create()
    {
        return TripleDES.Create();
    }
}

/// <summary>
/// AES in CFB-128 mode (RFC 3826): the IV is engineBoots, engineTime and an 8-byte salt, which is
/// sent as the privacy parameters; the data is not padded.
/// </summary>
internal abstract class AesPrivacy : BlockPrivacy
{
    public override int IvSize()
    {
        return 16;
    }

    public override int BlockSize()
    {
        return 16;
    }

    public override int GetPaddedLength(int length)
    {
        return length;
    }

    /// <summary>
    /// The hash of the key so far (AES-192 and AES-256, draft-blumenthal-aes-usm-04).
    /// </summary>
    protected override byte[] Extend(byte[] key, byte[] engineId, IAuthenticator authenticator)
    {
        using (HashAlgorithm hash = ((Authenticator)authenticator).CreateHash())
            return hash.ComputeHash(key);
    }

    public override byte[] Encrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, out byte[] parameters, IAuthenticator authenticator)
    {
        parameters = BigEndian(NextSalt(), 8);
        return Transform(data, offset, length, key, engineBoots, engineTime, parameters, true);
    }

    public override byte[] Decrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, byte[] parameters)
    {
        return Transform(data, offset, length, key, engineBoots, engineTime, parameters, false);
    }

    /// <summary>
    /// Each block is XORed with the encrypted previous ciphertext block (the IV for the first).
    /// </summary>
    private byte[] Transform(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, byte[] parameters, bool encrypt)
    {
        byte[] feedback = BigEndian(engineBoots, 4).Concat(BigEndian(engineTime, 4)).Concat(parameters).ToArray();
        byte[] stream = new byte[BlockSize()];
        byte[] result = new byte[length];
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            using (ICryptoTransform transform = aes.CreateEncryptor())
            {
                for (int block = 0; block < length; block += BlockSize())
                {
                    int count = Math.Min(BlockSize(), length - block);
                    transform.TransformBlock(feedback, 0, BlockSize(), stream, 0);
                    for (int i = 0; i < count; ++i)
                        result[block + i] = (byte)(data[offset + block + i] ^ stream[i]);
                    Buffer.BlockCopy(encrypt ? result : data, encrypt ? block : offset + block, feedback, 0, count);
                }
            }
        }
        return result;
    }
}

internal sealed class Aes128Privacy : AesPrivacy
{
    public override int KeySize()
    {
        return 16;
    }
}

internal sealed class Aes192Privacy : AesPrivacy
{
    public override int KeySize()
    {
        return 24;
    }
}

internal sealed class Aes256Privacy : AesPrivacy
{
    public override int KeySize()
    {
        return 32;
    }
}
