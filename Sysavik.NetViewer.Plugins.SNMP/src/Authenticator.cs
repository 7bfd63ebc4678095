using System;
using System.Linq;
using System.Security.Cryptography;

#pragma warning disable 1591

/// <summary>
/// HMAC-MD5-96 and HMAC-SHA1-96 (RFC 3414): the key is localized from the password for one
/// engine, the digest cut to its first 12 bytes.
/// </summary>
internal abstract class Authenticator : IAuthenticator
{
    private const int DigestLength = 12;

    public abstract HashAlgorithm CreateHash();

    protected abstract HMAC CreateHmac(byte[] key);

    public int DigestSize()
    {
        using (HashAlgorithm hash = CreateHash())
            return hash.HashSize / 8;
    }

    /// <summary>
    /// Password to key (RFC 3414 A.2): the password repeated to 1 MB and hashed; localized as
    /// H(key | engineID | key).
    /// </summary>
    public byte[] Hash(byte[] password, byte[] engineId)
    {
        byte[] stretched = new byte[1048576];
        for (int i = 0; i < stretched.Length; ++i)
            stretched[i] = password[i % password.Length];
        using (HashAlgorithm hash = CreateHash())
        {
            byte[] key = hash.ComputeHash(stretched);
            return hash.ComputeHash(key.Concat(engineId).Concat(key).ToArray());
        }
    }

    public byte[] ComputeDigest(byte[] data, byte[] key)
    {
        using (HMAC hmac = CreateHmac(key))
            return hmac.ComputeHash(data);
    }

    public byte[] ComputeHmac(byte[] data, byte[] password, byte[] engineId)
    {
        return Truncate(ComputeDigest(data, Hash(password, engineId)), 0, DigestLength);
    }

    public byte[] Truncate(byte[] data, int offset, int length)
    {
        byte[] part = new byte[length];
        Buffer.BlockCopy(data, offset, part, 0, length);
        return part;
    }

    public bool Verify(byte[] hash, byte[] key, SecurityContext context)
    {
        return Truncate(ComputeDigest((byte[])context, key), 0, DigestLength).SequenceEqual(hash);
    }

    public bool VerifyHmac(byte[] hash, byte[] password, byte[] engineId, SecurityContext context)
    {
        return Verify(hash, Hash(password, engineId), context);
    }
}

internal sealed class Md5Authenticator : Authenticator
{
    public override HashAlgorithm CreateHash()
    {
        return MD5.Create();
    }

    protected override HMAC CreateHmac(byte[] key)
    {
        return new HMACMD5(key);
    }
}

internal sealed class Sha1Authenticator : Authenticator
{
    public override HashAlgorithm CreateHash()
    {
        return SHA1.Create();
    }

    protected override HMAC CreateHmac(byte[] key)
    {
        return new HMACSHA1(key);
    }
}
