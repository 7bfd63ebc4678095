/*
 * Runs a configured external program for one address on a thread-pool thread and reports the
 * result through OnError or OnSucceeded. BeginScan lets the base DNS scanner resolve the address
 * only when the arguments contain %IP% or %HOST%. Otherwise, or once OnAddressResolved fires,
 * QueueProcess hands ExecuteProcess the first resolved address or null. ExecuteProcess builds the
 * command line, waits up to the timeout, and reports either the elapsed milliseconds or a number
 * taken from standard output.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Ext
{
    /// <summary>
    /// External process scanner.
    /// 
    /// To take this job available, make executable and arguments to maintain comamnd:
    /// $ chk_external -h 10.56.86.4
    /// Note that default output format - is milliseconds of execution time, so we can collect it
    /// without return value transformation.
    /// </summary>
    public class ExternalScanner : DnsScanner
    {
        /// <summary>
        /// %IP% and %HOST% make BeginScan resolve the address first, and %IP% is replaced in
        /// ExecuteProcess with the resolved address.
        /// </summary>
        public const string MACROS_ADDRESS = "%ADDRESS%";
        public const string MACROS_IP = "%IP%";
        public const string MACROS_HOST = "%HOST%";
        /// <summary>
        /// Plugin-specific codes passed to OnError, one per failure point in ExecuteProcess, so a
        /// report shows which step failed.
        /// </summary>
        private const int ErroneousExitCodeError = 50001;
        private const int TextPrefixNotFoundError = 50002;
        private const int ValueNotFoundError = 50003;
        private const int UnableToExecuteError = 50004;

        /// <summary>
        /// Prepare to host accuisition
        /// </summary>
        /// <param name="address"></param>
        /// <param name="options"></param>
        /// <param name="userObject"></param>
        public ExternalScanner(string address, ExternalOptions options, ScanCompletedCallback callback, object userObject)
            : base(address, options, callback, userObject)
        {
        }

        /// <summary>
        /// Start polling process
        /// </summary>
        public override void BeginScan()
        {
            ExternalOptions options = (ExternalOptions)Options;
            // Without these macros no address is needed, so the DNS lookup is skipped and the
            // process is queued with a null state.
            if (options.Arguments.Contains(MACROS_IP) || options.Arguments.Contains(MACROS_HOST))
            {
                base.BeginScan();
                return;
            }
            QueueProcess(null);
        }

        /// <summary>
        /// Implement to perform check after resolving
        /// </summary>
        /// <param name="ipAddresses"></param>
        protected override void OnAddressResolved(IPAddress[] ipAddresses)
        {
            QueueProcess(ipAddresses[0]);
        }

        private void QueueProcess(IPAddress ipAddress)
        {
            try
            {
                // Running the program on a pool thread lets BeginScan return at once; a failure to
                // queue is reported as UnknownError.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ExecuteProcess), ipAddress);
            }
            catch (Exception exc)
            {
                OnError(UnknownError, exc);
            }
        }

        private void ExecuteProcess(object state)
        {
            try
            {
                ExternalOptions options = (ExternalOptions)Options;
                string file = ExternalPluginUtils.ExpandEnvironmentVariables(options.File);
                // Macros are replaced before environment variables are expanded, so %HOST% and the
                // like are never taken for environment variable names. %IP% takes the address
                // resolved for this scan, when there is one.
                string args = state == null ? options.Arguments : options.Arguments.Replace(MACROS_IP, state.ToString());
                args = ScannerUtils.ReplaceMacros(args, Address);
                args = ExternalPluginUtils.ExpandEnvironmentVariables(args);
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = file;
                    p.StartInfo.Arguments = args;
                    // UseShellExecute must be false for standard output to be redirected, and no
                    // window or error dialog appears.
                    p.StartInfo.ErrorDialog = false;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.UseShellExecute = false;
                    Encoding enc = null;
                    if (options.ExtractValue)
                    {
                        p.StartInfo.RedirectStandardOutput = true;
                        // An unknown encoding name makes GetEncoding throw, which ends in the
                        // catch below as UnableToExecuteError.
                        enc = Encoding.GetEncoding(options.Encoding);
                        p.StartInfo.StandardOutputEncoding = enc;
                    }
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    p.Start();
                    // The output is read while the process runs, so a full pipe cannot block it.
                    Task<string> output = options.ExtractValue ? p.StandardOutput.ReadToEndAsync() : null;
                    bool exited = p.WaitForExit(options.TimeoutSec * 1000);
                    if (!exited)
                    {
                        try
                        {
                            // Kill can throw if the process exits between the wait and this call,
                            // so that failure is ignored and the timeout is still reported.
                            p.Kill();
                        }
                        catch
                        {/* ignore */}
                        OnError(TimeoutError, "");
                        return;
                    }
                    sw.Stop();
                    long timeMs = sw.ElapsedMilliseconds;
                    int exitCode = p.ExitCode;
                    // With extraction, Result waits for the output read to finish and the trimmed
                    // text is used. Otherwise the message summarizes time and exit code.
                    string messageStr;
                    if (options.ExtractValue)
                        messageStr = output.Result.Trim();
                    else
                        messageStr = string.Format("Command completed in {0} ms, exit code: {1}", timeMs, exitCode);
                    // The inactive range is tested before any parsing, so a matching exit code is
                    // an error even when the output holds a valid value.
                    if (options.InactiveByExitCode && ScannerUtils.Between(exitCode, options.InactiveMinExitCode, options.InactiveMaxExitCode))
                    {
                        OnError(ErroneousExitCodeError, messageStr);
                        return;
                    }
                    if (!options.ExtractValue)
                    {
                        OnSucceeded(timeMs, messageStr);
                        return;
                    }

                    // The value search begins at 0, or just past the prefix after macro
                    // replacement. For output "Time: 42 ms" and prefix "Time:", start becomes 5.
                    int start = 0;
                    string prefixStr;
                    if (!string.IsNullOrEmpty(options.ValuePrefix))
                    {
                        prefixStr = ScannerUtils.ReplaceMacros(options.ValuePrefix, Address);
                        start = messageStr.IndexOf(prefixStr, StringComparison.CurrentCulture);
                        if (start < 0)
                        {
                            OnError(TextPrefixNotFoundError, messageStr);
                            return;
                        }
                        start = start + prefixStr.Length;
                    }
                    string valueStr = "";
                    if (!string.IsNullOrEmpty(options.Regex))
                    {
                        Regex regex = new Regex(options.Regex);
                        Match m = regex.Match(messageStr, start);
                        // The loop keeps the last group that matched, so a capture group wins over
                        // the whole match: "(\d+) ms" on " 42 ms" gives "42". With no match the
                        // value stays empty.
                        foreach (System.Text.RegularExpressions.Group g in m.Groups)
                        {
                            if (g.Success)
                                valueStr = g.Value;
                        }
                    }
                    else
                    {
                        // Without a pattern the first run of digits is taken: " 42 ms" gives "42",
                        // and "-3.5" gives "3" because sign and decimal point are not digits.
                        for (int i = start; i < messageStr.Length; i++)
                        {
                            char ch = messageStr[i];
                            if (ch >= '0' && ch <= '9')
                                valueStr = valueStr + ch;
                            else if (valueStr != "") // end of number
                                break;
                        }
                    }
                    if (string.IsNullOrEmpty(valueStr))
                    {
                        OnError(ValueNotFoundError, messageStr);
                        return;
                    }
                    long valueLong;
                    // A value that is not a valid long, such as a regex match "4.2" or a digit run
                    // too large for long, is reported as the raw string instead.
                    if (long.TryParse(valueStr, NumberStyles.Integer, NumberFormatInfo.CurrentInfo, out valueLong))
                        OnSucceeded(valueLong, messageStr);
                    else
                        OnSucceeded(valueStr, messageStr);
                }
            }
            catch (Exception exc)
            {
                // Any other failure, such as a program that cannot be started or an invalid regex,
                // lands here.
                OnError(UnableToExecuteError, exc);
            }
        }
    }
}
