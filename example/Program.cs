using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.CPU;
using Sysavik.NetViewer.Plugins.Ext;
using Sysavik.NetViewer.Plugins.Memory;
using Sysavik.NetViewer.Plugins.PowerShell;
using Sysavik.NetViewer.Plugins.Service;
using Sysavik.NetViewer.Plugins.SSH;
using Sysavik.NetViewer.Plugins.WMI;

namespace Sysavik.NetViewer.Example
{
    /// <summary>
    /// The host's part, and no more: loads the plugins, loads options, scans once, shows editors.
    /// </summary>
    public static class Program
    {
        public static readonly Plugin[] Plugins =
        {
            new ExternalPlugin(), new SshPlugin(), new WmiPlugin(), new DriveFreeSpacePlugin(),
            new MemoryPlugin(), new CpuPlugin(), new PowerShellPlugin(), new ServicePlugin(),
        };

        private const string Usage = "usage: list | scan <plugin> <address> [options file] [user [password]] [--wizard]"
            + " | edit <plugin> [options file] [--wizard]";

        [STAThread]
        public static int Main(string[] args) => Run(args, Console.Out);

        public static int Run(string[] args, TextWriter output)
        {
            bool wizard = args.Contains("--wizard");
            args = args.Where(a => a != "--wizard").ToArray();
            string Arg(int i) => i < args.Length ? args[i] : null;
            Plugin plugin = Plugins.FirstOrDefault(p => string.Equals(p.Name, Arg(1), StringComparison.OrdinalIgnoreCase));
            foreach (var p in Plugins)
                p.Translation = p.Translation ?? new Translation();

            if (Arg(0) == "list")
            {
                foreach (var p in Plugins)
                    output.WriteLine("{0}\t{1}\tlogin required: {2}", p.Name, p.Description, p.IsLoginRequired);
                return 0;
            }
            if (Arg(0) == "scan" && plugin != null && Arg(2) != null)
                return Scan(plugin, Arg(2), Arg(3), Arg(4), Arg(5), wizard, output);
            if (Arg(0) == "edit" && plugin != null)
                return Edit(plugin, Arg(2), wizard, output);
            output.WriteLine(Usage);
            return 2;
        }

        public static ScannerOptions LoadOptions(Plugin plugin, OptionsFile file, bool wizard)
        {
            var options = plugin.LoadOptions(file);
            options.IsWizard = wizard;
            if (options is WmiOptions wmiOptions)
                wmiOptions.WmiBrowser = new InputDialog.WmiBrowser();
            return options;
        }

        /// <summary>
        /// Exit status 0 for Active, 1 for Inactive.
        /// </summary>
        public static int Scan(Plugin plugin, string address, string optionsFile, string user, string password,
            bool wizard, TextWriter output)
        {
            var options = LoadOptions(plugin, new OptionsFile(optionsFile), wizard);
            var secure = new SecureString();
            foreach (char c in password ?? "")
                secure.AppendChar(c);
            var account = new Account(user ?? "", user ?? "", secure);

            ScanResult result = null;
            using (var done = new ManualResetEvent(false))
            {
                // Only the first result counts: when Main returns, Mono aborts a pool thread still in
                // the callback, and a scanner that catches that reports a second result.
                var scanner = plugin.CreateScanner(address, account, options, (s, r, u) => { if (result == null) { result = r; done.Set(); } }, null);
                scanner.BeginScan();
                while (!done.WaitOne(100))
                    scanner.Tick();
            }
            output.WriteLine("State: {0}", result.State);
            output.WriteLine("Value: {0}", result.StringValue ?? result.LongValue.ToString());
            output.WriteLine("Error: {0}", result.ErrorCode);
            output.WriteLine("Details: {0}", result.Details);
            return result.State == ResultState.Active ? 0 : 1;
        }

        public static int Edit(Plugin plugin, string optionsFile, bool wizard, TextWriter output)
        {
            var file = new OptionsFile(optionsFile);
            var options = LoadOptions(plugin, file, wizard);
            List<IPluginEditor> editors;
            try
            {
                editors = plugin.GetEditors().ToList();
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                editors = null;
            }
            if (editors == null || editors.Any(e => !(e is Control)))
            {
                output.WriteLine("{0}: its editor is a WPF control, which cannot be shown here", plugin.Name);
                return 2;
            }
            using (var form = new EditorForm(plugin, editors, options))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return 1;
                form.Apply(options);
                if (optionsFile != null)
                    file.Save(options);
            }
            return 0;
        }
    }
}
