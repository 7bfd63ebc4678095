using System.Text;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Ext
{
    /// <summary>
    /// External program plugin options
    /// </summary>
    public class ExternalOptions : ScannerOptions
    {
        /// <summary>
        /// Name of external program
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// Arguments to pass to external program
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// If set plugin not to report about external process error if exit code is within range:
        /// <see cref="InactiveMinExitCode"/>-<see cref="InactiveMaxExitCode"/> inclusive
        /// </summary>
        public bool InactiveByExitCode { get; set; }

        /// <summary>
        /// Exit code min
        /// </summary>
        public int InactiveMinExitCode { get; set; }

        /// <summary>
        /// Exit code max
        /// </summary>
        public int InactiveMaxExitCode { get; set; }

        /// <summary>
        /// Test if returning value is to be retrieved from stdout
        /// </summary>
        public bool ExtractValue { get; set; }

        /// <summary>
        /// Prefix, after which value is located
        /// </summary>
        public string ValuePrefix { get; set; }

        /// <summary>
        /// .Regex pattern to find value
        /// </summary>
        public string Regex { get; set; }

        /// <summary>
        /// Name of encoding, used to read output
        /// </summary>
        public string Encoding { get; set; }

        /// <summary>
        /// Initialize with default values
        /// </summary>
        /// <param name="loader"></param>
        public ExternalOptions(IOptionsLoader loader)
            : base(loader)
        {
            // Each default here must match the condition Save uses to skip that key, because a
            // skipped key is read back as this default.
            File = loader.GetStringDef("File", "");
            // Arguments default to the host macro. Save always writes Arguments, so an emptied
            // argument line stays empty after reload instead of reverting to "%HOST%".
            Arguments = loader.GetStringDef("Arguments", "%HOST%");
            InactiveByExitCode = loader.GetBoolDef("InactiveByExitCode", false);
            InactiveMinExitCode = loader.GetIntDef("InactiveMinExitCode", 0);
            InactiveMaxExitCode = loader.GetIntDef("InactiveMaxExitCode", 0);
            ExtractValue = loader.GetBoolDef("ExtractValue", false);
            ValuePrefix = loader.GetStringDef("ValuePrefix", "");
            Regex = loader.GetStringDef("Regex", "");
            Encoding = loader.GetStringDef("Encoding", "UTF-8");
        }

        /// <summary>
        /// Save configuration
        /// </summary>
        /// <param name="writer"></param>
        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            // Only values that differ from the loader defaults are written. An empty File is
            // omitted and loads back as "".
            if (!string.IsNullOrEmpty(File))
                writer.SetString("File", File);
            writer.SetString("Arguments", Arguments);
            if (InactiveByExitCode)
                writer.SetBool("InactiveByExitCode", InactiveByExitCode);
            // A zero bound is omitted because it loads back as the default 0.
            if (InactiveMinExitCode != 0)
                writer.SetInt("InactiveMinExitCode", InactiveMinExitCode);
            if (InactiveMaxExitCode != 0)
                writer.SetInt("InactiveMaxExitCode", InactiveMaxExitCode);
            if (ExtractValue)
                writer.SetBool("ExtractValue", ExtractValue);
            if (!string.IsNullOrEmpty(ValuePrefix))
                writer.SetString("ValuePrefix", ValuePrefix);
            if (!string.IsNullOrEmpty(Regex))
                writer.SetString("Regex", Regex);
            // The comparison is case-sensitive, so "utf-8" is still written out even though it
            // names the default encoding.
            if (Encoding != "UTF-8")
                writer.SetString("Encoding", Encoding);
        }
    }
}
