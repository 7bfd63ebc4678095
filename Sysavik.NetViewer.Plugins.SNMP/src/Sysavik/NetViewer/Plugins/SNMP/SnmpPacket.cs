/*
 * Versions use their wire numbers, so v3 is 3, and PDU types use their one-byte BER tags 0xA0 to
 * 0xA8.
 */
namespace Sysavik.NetViewer.Plugins.SNMP
{
	public enum SnmpVersion
	{
		SNMPv1 = 0,
		SNMPv2 = 1,
		SNMPv3 = 3
	}

	public enum PduType : byte
	{
		Get = 0xA0,
		GetNext = 0xA1,
		Response = 0xA2,
		Set = 0xA3,
		Trap = 0xA4,
		GetBulk = 0xA5,
		Inform = 0xA6,
		V2Trap = 0xA7,
		Report = 0xA8
	}
}
