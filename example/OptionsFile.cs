using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Example
{
    /// <summary>
    /// The host's option store: a text file of Name=Value lines. A line that starts with a tab
    /// continues the value above it on a new line (multi-line commands and scripts).
    /// </summary>
    public class OptionsFile : IOptionsLoader, IOptionsWriter
    {
        private readonly string path;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public OptionsFile(string path)
        {
            this.path = path;
            if (path == null || !File.Exists(path))
                return;
            string last = null;
            foreach (var line in File.ReadAllLines(path))
            {
                if (line.StartsWith("\t") && last != null)
                    values[last] += "\n" + line.Substring(1);
                else if (line.IndexOf('=') > 0)
                {
                    last = line.Substring(0, line.IndexOf('=')).Trim();
                    values[last] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        /// <summary>
        /// Rewrites the file with what Save wrote.
        /// </summary>
        public void Save(ScannerOptions options)
        {
            values.Clear();
            options.Save(this);
            var sb = new StringBuilder();
            foreach (var pair in values)
                sb.Append(pair.Key).Append('=').Append(pair.Value.Replace("\r", "").Replace("\n", "\n\t")).Append('\n');
            File.WriteAllText(path, sb.ToString());
        }

        private string Get(string name) => values.TryGetValue(name, out var value) ? value : null;

        public int GetIntDef(string name, int def) => Get(name) == null ? def : int.Parse(Get(name), CultureInfo.InvariantCulture);
        public long GetLongDef(string name, long def) => Get(name) == null ? def : long.Parse(Get(name), CultureInfo.InvariantCulture);
        public double GetDoubleDef(string name, double def) => Get(name) == null ? def : double.Parse(Get(name), CultureInfo.InvariantCulture);
        public bool GetBoolDef(string name, bool def) => Get(name) == null ? def : bool.Parse(Get(name));
        public string GetStringDef(string name, string def) => Get(name) ?? def;
        public string GetPassword(string name) => Get(name) ?? "";

        public void SetInt(string name, int value) => values[name] = value.ToString(CultureInfo.InvariantCulture);
        public void SetLong(string name, long value) => values[name] = value.ToString(CultureInfo.InvariantCulture);
        public void SetDouble(string name, double value) => values[name] = value.ToString("R", CultureInfo.InvariantCulture);
        public void SetBool(string name, bool value) => values[name] = value.ToString();
        public void SetString(string name, string value) => values[name] = value ?? "";
        public void SetPassword(string name, string value) => values[name] = value ?? "";
    }
}
