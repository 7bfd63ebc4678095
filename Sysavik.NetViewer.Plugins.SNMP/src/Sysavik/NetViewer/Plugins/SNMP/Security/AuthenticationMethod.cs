/*
 * SNMPv3 authentication choice; with None, CreateSnmpPacket never reads the privacy setting.
 */
namespace Sysavik.NetViewer.Plugins.SNMP.Security
{
	public enum AuthenticationMethod
	{
		None = 0,
		MD5 = 1,
		SHA1 = 2,
	}
}
