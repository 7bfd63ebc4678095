/*
 * Authentication choices for the scanner; the editor maps list positions to these values by order.
 */
namespace Sysavik.NetViewer.Plugins.PowerShell
{
	public enum PowerShellAuth
	{
		None,
		Basic,
		Credssp,
		Digest,
		Kerberos,
		Negotiate,
		NegotiateWithImplicitCredential
	}
}
