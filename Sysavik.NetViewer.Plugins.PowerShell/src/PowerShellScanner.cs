/*
 * Runs a PowerShell script for one address on a thread-pool thread and reports one value. With
 * None authentication the script runs in a local runspace; otherwise it connects over
 * WS-Management to the scanned host with the account's credentials. The inner ExecuteScript opens
 * the runspace, invokes the script and turns the results into a number, a string or an error,
 * which it reports through OnSucceeded or OnError. Any exception along the way is reported as
 * UnknownError.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Threading;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.PowerShell
{
	public class PowerShellScanner : Scanner
	{
		private readonly Account account;
		private readonly PowerShellOptions options;

		const int
			UnableToExecuteScriptError = 50004,
			PropertyNotFoundError      = 50005;

		public PowerShellScanner(string address, Account account, PowerShellOptions options, ScanCompletedCallback callback, object userObject)
			: base(address, options, callback, userObject)
		{
			this.account = account;
			this.options = options;
		}

		public override void BeginScan()
		{
			try
			{
				// The scan runs asynchronously; results arrive later through the callback methods.
				ThreadPool.QueueUserWorkItem(ExecuteScript);
			}
			catch (Exception x)
			{
				OnError(UnknownError, x);
			}
		}

		private void ExecuteScript(object state)
		{
			try
			{
				string script = ScannerUtils.ReplaceMacros(options.Script, Address);

				// no authentication means that we work on local computer
				if (options.Authentication == PowerShellAuth.None)
				{
					var sessionState = InitialSessionState.CreateDefault();
					sessionState.Variables.Add(
						// fail immediately on errors
						new SessionStateVariableEntry("ErrorActionPreference", "Stop", null));
					using (var runspace = RunspaceFactory.CreateRunspace(sessionState))
					{
						ExecuteScript(runspace, script);
					}
				}
				else
				{
					// user account to use when connecting
					var credentials = string.IsNullOrEmpty(account.User) ? null : new PSCredential(account.GetFinalUser(Address), account.Password);

					// 5985 and 5986 are the standard WinRM ports for HTTP and HTTPS.
					int port = options.UseSSL ? 5986 : 5985;
					var connection = new WSManConnectionInfo(
						options.UseSSL,
						Host,
						port,
						"/wsman",
						"http://schemas.microsoft.com/powershell/Microsoft.PowerShell",
						credentials
					);
					connection.AuthenticationMechanism = GetAuthentication(options);
					// Timeouts are set in seconds but WSManConnectionInfo takes milliseconds: 30
					// becomes 30000.
					connection.OpenTimeout = options.TimeoutSec * 1000;
					connection.OperationTimeout = options.TimeoutSec * 1000;
					using (var runspace = RunspaceFactory.CreateRunspace(connection))
					{
						ExecuteScript(runspace, script);
					}
				}
			}
			catch (Exception x)
			{
				OnError(UnknownError, x);
			}
		}

		private AuthenticationMechanism GetAuthentication(PowerShellOptions options)
		{
			switch (options.Authentication)
			{
				case PowerShellAuth.Basic:
					return AuthenticationMechanism.Basic;
				case PowerShellAuth.Credssp:
					return AuthenticationMechanism.Credssp;
				case PowerShellAuth.Digest:
					return AuthenticationMechanism.Digest;
				case PowerShellAuth.Kerberos:
					return AuthenticationMechanism.Kerberos;
				case PowerShellAuth.Negotiate:
					return AuthenticationMechanism.Negotiate;
				case PowerShellAuth.NegotiateWithImplicitCredential:
					return AuthenticationMechanism.NegotiateWithImplicitCredential;
				default:
					// None never reaches here, because it takes the local path, so default is only
					// a fallback.
					return AuthenticationMechanism.Default;
			}
		}

		private void ExecuteScript(Runspace runspace, string script)
		{
			var sb = new StringBuilder();
			// The report text starts with the script itself, and each result then follows on its
			// own line.
			sb.Append(script);
			runspace.Open();
			using (var pipeline = System.Management.Automation.PowerShell.Create())
			{
				pipeline.Runspace = runspace;
				pipeline.AddScript(script);
				string stringValue = null;
				var numValue = 0L;
				var success = false;
				var results = pipeline.Invoke();
				foreach (var result in results)
				{
					object value;
					sb.AppendLine();

					// get return value
					if (!string.IsNullOrEmpty(options.Property))
					{ // property
						var p = result.Properties[options.Property];
						if (p == null)
						{
							// A result lacking the property ends the scan with an error at once,
							// even if earlier results gave a value.
							OnError(PropertyNotFoundError, sb.ToString());
							return;
						}
						sb.Append(options.Property);
						sb.Append(": ");
						value = p.Value;
					}
					else
					{ // string output
						value = result.ToString();
					}

					sb.Append(value);

					// decide the final result
					if (!success || stringValue == null)
					{
						// Parsing stops once both a number and a string are held. Until a string
						// is taken, each parsed number overwrites the previous one: if outputs
						// parse as 5, then 7, then one fails with text, then 9, the number
						// reported is 7.
						long numValue2;
						string stringValue2;

						// if no success or strings are allowed
						if (ScannerUtils.TryParseLong(value, options.Regex, options.Multiplier, out numValue2, out stringValue2))
						{
							numValue = numValue2;
							success = true;
						}
						else if (string.IsNullOrEmpty(stringValue) && !string.IsNullOrEmpty(stringValue2))
						{ // the first non-empty string goes to output as it is
							stringValue = stringValue2;
						}
					}
				}

				// A number takes priority over a string; no results at all, or none usable, give
				// ValueNotFoundError with the collected text.
				if (success)
					OnSucceeded(numValue, sb.ToString());
				else if (stringValue != null)
					OnSucceeded(stringValue, sb.ToString());
				else
					OnError(ValueNotFoundError, sb.ToString());
			}
		}
	}
}
