/*
 * Maps a PrivacyProtocol value to a new cipher object on each call; None and any value not listed
 * yield null, so callers must handle a null result.
 */
using Sysavik.NetViewer.Plugins.SNMP.Security;

#pragma warning disable 1591

internal static class PrivacyCipherFactory
{
    public static IPrivacyCipher CreatePrivacyCipher(PrivacyProtocol privacyProtocol)
    {
        switch (privacyProtocol)
        {
            case PrivacyProtocol.None:
                return null;
            case PrivacyProtocol.DES:
                return new DesPrivacy();
            case PrivacyProtocol.AES128:
                return new Aes128Privacy();
            case PrivacyProtocol.AES192:
                return new Aes192Privacy();
            case PrivacyProtocol.AES256:
                return new Aes256Privacy();
            case PrivacyProtocol.TripleDES:
                return new TripleDesPrivacy();
            // An unlisted enum value is not rejected; it gives the same null as None.
            default:
                return null;
        }
    }
}
