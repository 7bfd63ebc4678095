/*
 * Runs the configured commands on a host over SSH and reports either the time taken or a number
 * taken from their output. BeginScan resolves the address first when the commands use %IP% or
 * %HOST%, and otherwise queues the work at once. Either path ends in ExecuteProcess on a
 * thread-pool thread, with the resolved address or null as its state. ExecuteProcess connects,
 * runs each command line in turn, joins the outputs and then reports the elapsed time or hands the
 * text to AnalyzeContent.
 */
using Sysavik.NetViewer.Plugins.API;
using Renci.SshNet;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Sysavik.NetViewer.Plugins.SSH
{
    public class SshScanner : DnsScanner
    {
        public const string MACROS_ADDRESS = "%ADDRESS%";
        public const string MACROS_IP = "%IP%";
        public const string MACROS_HOST = "%HOST%";

        private const int TextPrefixNotFoundError = 50002;
        private const int UnableToExecuteError = 50004;
        /// <summary>
        /// Values that fall in the inactive range are reported with the base class's out-of-range
        /// code.
        /// </summary>
        private const int ValueInactive = ValueOutOfRangeError;
        private const int NumberNotFoundError = ValueNotFoundError;

        private readonly Account account;
        private readonly SshOptions options;

        public SshScanner(string address, Account account, SshOptions options, ScanCompletedCallback callback, object userObject)
            : base(address, options, callback, userObject)
        {
            this.account = account;
            this.options = options;
        }

        public override void BeginScan()
        {
            if (options.Command.Contains(MACROS_IP) || options.Command.Contains(MACROS_HOST))
                base.BeginScan(); // Need dns address to substitute macros
            else
                QueueProcess(null);
        }

        protected override void OnAddressResolved(IPAddress[] ipAddresses)
        {
            // Only the first resolved address is used for %IP%.
            QueueProcess(ipAddresses[0]);
        }

        private void QueueProcess(IPAddress ipAddress)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteProcess), ipAddress);
            }
            catch (Exception e)
            {
                OnError(UnknownError, e);
            }
        }

        private void ExecuteProcess(Object state)
        {
            try
            {
                string user = account.GetFinalUser(Address);
                ConnectionInfo connectionInfo;
                if (string.IsNullOrEmpty(options.PrivateKeyFile))
                {
                    string password = account.Password.SecureStringToString();
                    connectionInfo = new PasswordConnectionInfo(Address, options.Port, user, password);
                }
                else
                {
                    var privateKeyFile = new PrivateKeyFile(options.PrivateKeyFile, options.KeyPassPhrase);
                    var keyFiles = new[] { privateKeyFile };
                    connectionInfo = new PrivateKeyConnectionInfo(Address, options.Port, user, keyFiles);
                }
                // The same timeout limits the connection here and each command below.
                connectionInfo.Timeout = TimeSpan.FromSeconds(options.TimeoutSec);
                connectionInfo.Encoding = Encoding.GetEncoding(options.Encoding);

                using (var client = new SshClient(connectionInfo))
                {
                    var sw = new Stopwatch();
                    sw.Start();
                    client.Connect();
                    var resp = new StringBuilder();
                    // Split into individual commands
                    var cmds = options.Command.Split(new char[] { '\n' }); 
                    // Each line of Command is a separate command run over the same connection.
                    // Trim also removes a trailing '\r' from Windows line ends, and blank lines
                    // are skipped.
                    foreach (var line in cmds)
                    {
                        // %IP% takes the address resolved for this scan, when there is one.
                        var cmd = ScannerUtils.ReplaceMacros(state == null ? line.Trim() : line.Trim().Replace(MACROS_IP, state.ToString()), Address);
                        if (!string.IsNullOrEmpty(cmd))
                        {
                            using (var command = client.CreateCommand(cmd.Trim()))
                            {
                                command.CommandTimeout = TimeSpan.FromSeconds(options.TimeoutSec);
                                string r = command.Execute();
                                // Outputs are joined with '\n', with no separator before the first
                                // one; outputs "a" and "b" give "a\nb".
                                if (resp.Length > 0) 
                                    resp.Append('\n');
                                resp.Append(r);
                            }
                        }
                    }
                    client.Disconnect();
                    sw.Stop();
                    // The elapsed time covers connecting, all commands and disconnecting.
                    var elapsed = sw.ElapsedMilliseconds;

                    var content = resp.ToString();
                    // The whole output is passed both as the text to search and as the details
                    // shown with the result.
                    if (options.ExtractValue)
                        AnalyzeContent(content, content);
                    else
                        OnSucceeded(elapsed, content);
                }
            }
            catch (Exception e)
            {
                // Any failure is reported as UnableToExecuteError, including an unreadable key
                // file, an unknown encoding name, or a connection or command error.
                OnError(UnableToExecuteError, e);
            }
        }

        /// <summary>
        /// Turns the command output into a value: it cuts the text after ValuePrefix, moves to the
        /// first number when no Regex is set, and then parses. The full output is kept as the
        /// details of every result.
        /// </summary>
        private void AnalyzeContent(string content, string details)
        {
            long longValue;
            string standardValue;
            if (!string.IsNullOrEmpty(options.ValuePrefix))
            {
                var prefix = ScannerUtils.ReplaceMacros(options.ValuePrefix, Address);
                int pos = content.IndexOf(prefix, StringComparison.CurrentCulture);
                if (pos < 0)
                {
                    OnError(TextPrefixNotFoundError, details);
                    return;
                }

                // For example, content "load: 42 ms" with prefix "load:" gives pos 0, then 5,
                // which leaves " 42 ms". A prefix at the very end leaves an empty string.
                pos += prefix.Length;
                content = pos < content.Length ? content.Substring(pos) : "";
            }

            if (string.IsNullOrEmpty(options.Regex))
            {
                // Without a Regex, the text is cut to start where FindFirstNumber finds a number,
                // and a negative position means there is none.
                int pos = ScannerUtils.FindFirstNumber(content);
                if (pos < 0)
                {
                    OnError(NumberNotFoundError, details);
                    return;
                }
                content = content.Substring(pos);
            }

            if (ScannerUtils.TryParseLong(content, options.Regex, options.Multiplier, out longValue, out standardValue))
            {
                if (options.InactiveByValue && ScannerUtils.Between(longValue, options.InactiveMinValue, options.InactiveMaxValue))
                    OnError(ValueInactive, details);
                else
                    OnSucceeded(longValue, details);
            }
            else
            {
                // When parsing fails but a Regex is set and standardValue is not empty, that text
                // is reported instead of a number.
                if (!string.IsNullOrEmpty(options.Regex) && !string.IsNullOrEmpty(standardValue))
                    OnSucceeded(standardValue, details);
                else
                    OnError(NumberNotFoundError, details);
            }
        }
    }
}
