/*
 * Privacy cipher choice for SNMPv3; it is only read when authentication is not None.
 */
namespace Sysavik.NetViewer.Plugins.SNMP.Security
{
	public enum PrivacyProtocol
	{
		None = 0,
		DES = 1,
		AES128 = 2,
		AES192 = 3,
		AES256 = 4,
		TripleDES = 5
	}
}
