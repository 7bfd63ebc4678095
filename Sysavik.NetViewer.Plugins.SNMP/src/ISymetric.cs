/// <summary>
/// Contracts for password-based message security. A privacy cipher derives keys from a password and
/// engine ID, reports its key, IV and block sizes, and encrypts or decrypts using engine boots and
/// time. Its key, sign and encrypt calls also take an IAuthenticator, which computes, truncates and
/// verifies digests.
/// </summary>
internal interface IPrivacyCipher
{
	byte[] Sign(byte[] data, byte[] password, byte[] engineId, IAuthenticator authenticator);
	bool IsSupported();
	byte[] DeriveKey(byte[] password, byte[] engineId, IAuthenticator authenticator);
	int KeySize();
	int IvSize();
	byte[] Encrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, out byte[] parameters, IAuthenticator authenticator);
	byte[] Decrypt(byte[] data, int offset, int length, byte[] key, int engineBoots, int engineTime, byte[] parameters);
	int BlockSize();
	int GetPaddedLength(int length);
}

internal interface IAuthenticator
{
	byte[] ComputeDigest(byte[] data, byte[] key);
	bool VerifyHmac(byte[] hash, byte[] password, byte[] engineId, SecurityContext context);
	int DigestSize();
	byte[] Hash(byte[] password, byte[] engineId);
	byte[] ComputeHmac(byte[] data, byte[] password, byte[] engineId);
	byte[] Truncate(byte[] data, int offset, int length);
	bool Verify(byte[] hash, byte[] key, SecurityContext context);
}
