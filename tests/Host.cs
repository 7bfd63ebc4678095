using System.IO;
using System.Linq;
using Sysavik.NetViewer.Example;
using Xunit;

// Under Mono, test classes running on several threads at once made GDI+ fail (FontFamilyNotFound)
// and now and then crashed or hung the test host, so the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sysavik.NetViewer.Tests
{
    /// <summary>
    /// Runs the example host's commands on an options file of the test's own.
    /// </summary>
    public static class Host
    {
        public static string TempFile(string name, string text)
        {
            var dir = Path.Combine(Path.GetTempPath(), "netviewer-tests");
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs "scan" and returns its exit status and output, with "\n" line ends.
        /// </summary>
        public static (int Status, string Output) Scan(string plugin, string address, string options, params string[] account)
        {
            var output = new StringWriter();
            var file = TempFile(plugin + ".opts", options);
            int status = Program.Run(new[] { "scan", plugin, address, file }.Concat(account).ToArray(), output);
            return (status, output.ToString().Replace("\r", ""));
        }
    }
}
