// Stand-in for Windows PowerShell's engine (System.Management.Automation), which Mono does not
// have. It holds only what PowerShellScanner calls and does the work on this machine:
// - The script text runs with /bin/sh -c. Session variables (ErrorActionPreference) are handed to
//   it as environment variables.
// - Each output line is one result object (its ToString() is the line). A block of "Name : Value"
//   lines (PowerShell's list form), ended by a blank line or the end of the output, is one object
//   with those properties (its ToString() is the block's lines); Properties[name] is null for a
//   name it does not have.
// - A non-zero exit status fails the invocation with the script's error text (as
//   ErrorActionPreference Stop does).
// - A remote runspace first resolves its computer name within OpenTimeout (an unknown name fails
//   as a failed connection), then plays the remote computer by running the script the same way,
//   within OperationTimeout. Credentials, authentication and SSL are not checked.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Security;
using System.Text.RegularExpressions;

namespace System.Management.Automation
{
    public class PSCredential
    {
        public PSCredential(string userName, SecureString password)
        {
        }
    }

    public class PSPropertyInfo
    {
        internal PSPropertyInfo(object value) => Value = value;

        public object Value { get; }
    }

    public class PSPropertyCollection
    {
        private readonly Dictionary<string, PSPropertyInfo> properties = new Dictionary<string, PSPropertyInfo>(StringComparer.OrdinalIgnoreCase);

        public PSPropertyInfo this[string name] => properties.TryGetValue(name, out var p) ? p : null;

        internal void Add(string name, string value) => properties[name] = new PSPropertyInfo(value);
    }

    public class PSObject
    {
        private readonly string text;

        internal PSObject(string text) => this.text = text;

        public PSPropertyCollection Properties { get; } = new PSPropertyCollection();

        public override string ToString() => text;
    }

    public class PowerShell : IDisposable
    {
        private readonly List<string> scripts = new List<string>();

        public static PowerShell Create() => new PowerShell();

        public Runspace Runspace { get; set; }

        public PowerShell AddScript(string script)
        {
            scripts.Add(script);
            return this;
        }

        public Collection<PSObject> Invoke()
        {
            var results = new Collection<PSObject>();
            foreach (var script in scripts)
                foreach (var result in Runspace.Run(script))
                    results.Add(result);
            return results;
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public enum AuthenticationMechanism
    {
        Default,
        Basic,
        Negotiate,
        NegotiateWithImplicitCredential,
        Credssp,
        Digest,
        Kerberos
    }

    public class SessionStateVariableEntry
    {
        public SessionStateVariableEntry(string name, object value, string description)
        {
            Name = name;
            Value = value;
        }

        internal string Name { get; }
        internal object Value { get; }
    }

    public class InitialSessionState
    {
        public static InitialSessionState CreateDefault() => new InitialSessionState();

        public List<SessionStateVariableEntry> Variables { get; } = new List<SessionStateVariableEntry>();
    }

    public class WSManConnectionInfo
    {
        public WSManConnectionInfo(bool useSsl, string computerName, int port, string appName, string shellUri, PSCredential credential)
        {
            ComputerName = computerName;
        }

        internal string ComputerName { get; }
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
        public int OpenTimeout { get; set; }
        public int OperationTimeout { get; set; }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(InitialSessionState initialSessionState) => new Runspace(initialSessionState, null);

        public static Runspace CreateRunspace(WSManConnectionInfo connectionInfo) => new Runspace(null, connectionInfo);
    }

    public class Runspace : IDisposable
    {
        private static readonly Regex PropertyLine = new Regex(@"^(\w+) +: ?(.*)$");
        private readonly InitialSessionState session;
        private readonly WSManConnectionInfo connection;

        internal Runspace(InitialSessionState session, WSManConnectionInfo connection)
        {
            this.session = session;
            this.connection = connection;
        }

        public void Open()
        {
            if (connection == null)
                return;
            var resolve = Dns.GetHostAddressesAsync(connection.ComputerName);
            try
            {
                if (!resolve.Wait(connection.OpenTimeout))
                    throw new TimeoutException("The name was not resolved within " + connection.OpenTimeout + " ms");
            }
            catch (Exception x)
            {
                throw new InvalidOperationException("Connecting to remote server " + connection.ComputerName + " failed",
                    x is AggregateException ? x.InnerException : x);
            }
        }

        internal List<PSObject> Run(string script)
        {
            var start = new ProcessStartInfo("/bin/sh", "-c '" + script.Replace("'", "'\\''") + "'")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var variable in session?.Variables ?? Enumerable.Empty<SessionStateVariableEntry>())
                start.EnvironmentVariables[variable.Name] = Convert.ToString(variable.Value);
            string output;
            using (var process = Process.Start(start))
            {
                var stdout = process.StandardOutput.ReadToEndAsync();
                var stderr = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(connection == null ? -1 : connection.OperationTimeout))
                {
                    process.Kill();
                    throw new TimeoutException("The script did not finish within " + connection.OperationTimeout + " ms");
                }
                output = stdout.Result;
                string error = stderr.Result.Trim();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(error != "" ? error : "The script exited with status " + process.ExitCode);
            }

            var results = new List<PSObject>();
            var block = new List<Match>();
            var reader = new StringReader(output);
            for (string line = reader.ReadLine(); ; line = reader.ReadLine())
            {
                var match = line == null ? Match.Empty : PropertyLine.Match(line);
                if (match.Success)
                {
                    block.Add(match);
                    continue;
                }
                if (block.Count > 0)
                {
                    var result = new PSObject(string.Join("\n", block.Select(m => m.Value)));
                    foreach (var m in block)
                        result.Properties.Add(m.Groups[1].Value, m.Groups[2].Value);
                    results.Add(result);
                    block.Clear();
                    // The blank line ends the block and is no object of its own.
                    if (line == "")
                        continue;
                }
                if (line == null)
                    return results;
                results.Add(new PSObject(line));
            }
        }

        public void Dispose()
        {
        }
    }
}
