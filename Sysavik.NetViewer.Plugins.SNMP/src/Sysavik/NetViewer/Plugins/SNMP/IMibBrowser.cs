/*
 * Details of an OID (MIB file, name, syntax), plus a browser call that takes an owner Form and
 * returns success as a bool.
 */
using System.Windows.Forms;

namespace Sysavik.NetViewer.Plugins.SNMP
{
	public class OidInfo
	{
		public string OID;
 		public string MibFile;
		public string Name;
		public string Syntax;
	}

	public interface IMibBrowser
	{
		bool GetOidInfo(Form ownerForm, OidInfo oidInfo);
 	}
}
