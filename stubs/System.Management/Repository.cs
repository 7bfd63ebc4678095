// The stand-in's WMI repository: one text file per computer, "<host>.wmi" (the host name in lower
// case) in the folder named by the environment variable WMI_REPOSITORY, or, when that is not set,
// in the program's folder (the build copies localhost.wmi there). Each instance starts with a line
// naming its namespace, its class and, after colons, its base classes; one line per property follows:
//
//   # a comment; blank lines are skipped
//   [root\cimv2 Win32_Processor : CIM_Processor]
//   LoadPercentage = 12                         a number (an integer, or with a decimal point)
//   DeviceID = "CPU0"                           a string: all between the outer double quotes
//   InstallDate = 20240501083000.000000+120     a CIM date-time
//   VolumeName =                                null
//
// A namespace or class exists when an instance names it. Queries: SELECT <properties> or * FROM
// <class> [WHERE <condition>], the condition made of "<property> <op> <literal>" (op =, <>, <, >,
// <=, >=; literal a number or a 'string' with backslash escapes), "<property> IS [NOT] NULL", AND
// and OR. Names and strings compare ignoring case.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace System.Management
{
    internal static class Repository
    {
        private class Instance
        {
            public string Namespace;
            public string[] Classes;
            public readonly List<PropertyData> Properties = new List<PropertyData>();

            public PropertyData Find(string name) => Properties.Find(p => Same(p.Name, name));
        }

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly Regex CimDateTime = new Regex(@"^[0-9*]{14}\.[0-9*]{6}[+-][0-9*]{3}$");
        private static readonly Regex Token = new Regex(@"\G\s*('(?:\\.|[^'\\])*'|-?\d+(?:\.\d+)?|\w+|<>|<=|>=|[=<>,*])");
        private static readonly string[] Operators = { "=", "<>", "<", ">", "<=", ">=" };

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static List<ManagementBaseObject> Query(string host, string ns, string query, bool deep)
        {
            var instances = Load(host).FindAll(i => Same(i.Namespace, ns));
            if (instances.Count == 0)
                throw new ManagementException("Invalid namespace", 0x8004100E);
            return new Wql(query).Run(instances, deep);
        }

        private static List<Instance> Load(string host)
        {
            string folder = Environment.GetEnvironmentVariable("WMI_REPOSITORY");
            string path = Path.Combine(string.IsNullOrEmpty(folder) ? AppDomain.CurrentDomain.BaseDirectory : folder,
                host.ToLowerInvariant() + ".wmi");
            if (host.Length == 0 || !File.Exists(path))
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            var instances = new List<Instance>();
            string[] lines = File.ReadAllLines(path);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                int eq = line.IndexOf('=');
                PropertyData property = null;
                if (line.Length == 0 || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string[] classes = line.Substring(1, line.Length - 2).Split(':').Select(c => c.Trim()).ToArray();
                    string[] head = classes[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (head.Length == 2 && classes.All(c => c.Length > 0))
                    {
                        classes[0] = head[1];
                        instances.Add(new Instance { Namespace = head[0].Replace('/', '\\'), Classes = classes });
                        continue;
                    }
                }
                else if (eq > 0 && instances.Count > 0 && (property = Property(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim())) != null)
                {
                    instances[instances.Count - 1].Properties.Add(property);
                    continue;
                }
                throw new FormatException(string.Format("{0}({1}): not an instance, a property or a value: {2}", path, n + 1, line));
            }
            return instances;
        }

        private static PropertyData Property(string name, string text)
        {
            if (text.Length == 0)
                return new PropertyData(name, null, CimType.None);
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
                return new PropertyData(name, text.Substring(1, text.Length - 2), CimType.String);
            if (CimDateTime.IsMatch(text))
                return new PropertyData(name, text, CimType.DateTime);
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, Invariant, out long signed))
                return new PropertyData(name, signed, CimType.SInt64);
            if (ulong.TryParse(text, NumberStyles.None, Invariant, out ulong unsigned))
                return new PropertyData(name, unsigned, CimType.UInt64);
            if (double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, Invariant, out double real))
                return new PropertyData(name, real, CimType.Real64);
            return null;
        }

        /// <summary>
        /// One parsed query: the names it selects (none for *), its class and its condition.
        /// </summary>
        private class Wql
        {
            private readonly List<string> tokens = new List<string>();
            private readonly List<string> names = new List<string>();
            private readonly List<string> used = new List<string>();
            private readonly string className;
            private readonly Func<Instance, bool> where = i => true;
            private int next;

            public Wql(string query)
            {
                int at = 0;
                for (Match m; (m = Token.Match(query, at)).Success; at = m.Index + m.Length)
                    tokens.Add(m.Groups[1].Value);
                if (query.Substring(at).Trim().Length > 0)
                    throw Invalid();
                Expect("SELECT");
                if (!Take("*"))
                {
                    do
                        names.Add(Word());
                    while (Take(","));
                }
                Expect("FROM");
                className = Word();
                if (Take("WHERE"))
                    where = Or();
                if (next < tokens.Count)
                    throw Invalid();
            }

            public List<ManagementBaseObject> Run(List<Instance> instances, bool deep)
            {
                instances = instances.FindAll(i => i.Classes.Any(c => Same(c, className)));
                if (instances.Count == 0)
                    throw new ManagementException("Invalid class", 0x80041010);
                // A property exists when an instance of the class has it; names take its spelling.
                for (int k = 0; k < names.Count; k++)
                    names[k] = Declared(instances, names[k]);
                foreach (string name in used)
                    Declared(instances, name);
                var result = new List<ManagementBaseObject>();
                foreach (var instance in instances)
                {
                    if ((deep || Same(instance.Classes[0], className)) && where(instance))
                        result.Add(new ManagementBaseObject(names.Count == 0 ? instance.Properties
                            : names.Select(n => instance.Find(n) ?? new PropertyData(n, null, CimType.None)).ToList()));
                }
                return result;
            }

            private static string Declared(List<Instance> instances, string name) =>
                instances.Select(i => i.Find(name)).FirstOrDefault(p => p != null)?.Name ?? throw Invalid();

            private static ManagementException Invalid() => new ManagementException("Invalid query", 0x80041017);

            private string Peek() => next < tokens.Count ? tokens[next] : "";

            private bool Take(string token)
            {
                if (!Same(Peek(), token))
                    return false;
                next++;
                return true;
            }

            private void Expect(string token)
            {
                if (!Take(token))
                    throw Invalid();
            }

            private string Word()
            {
                string token = Peek();
                if (token.Length == 0 || !(char.IsLetter(token[0]) || token[0] == '_'))
                    throw Invalid();
                next++;
                return token;
            }

            private Func<Instance, bool> Or()
            {
                var left = And();
                while (Take("OR"))
                {
                    var a = left;
                    var b = And();
                    left = i => a(i) || b(i);
                }
                return left;
            }

            private Func<Instance, bool> And()
            {
                var left = Comparison();
                while (Take("AND"))
                {
                    var a = left;
                    var b = Comparison();
                    left = i => a(i) && b(i);
                }
                return left;
            }

            private Func<Instance, bool> Comparison()
            {
                string name = Word();
                used.Add(name);
                if (Take("IS"))
                {
                    bool isNull = !Take("NOT");
                    Expect("NULL");
                    return i => (i.Find(name)?.Value == null) == isNull;
                }
                string op = Operators.FirstOrDefault(Take) ?? throw Invalid();
                object literal = Literal();
                return i =>
                {
                    object value = i.Find(name)?.Value;
                    if (value == null)
                        return false;
                    int c = Compare(value, literal);
                    return op == "=" ? c == 0 : op == "<>" ? c != 0 : op == "<" ? c < 0 : op == ">" ? c > 0 : op == "<=" ? c <= 0 : c >= 0;
                };
            }

            private object Literal()
            {
                string token = Peek();
                next++;
                if (token.StartsWith("'"))
                    return Regex.Replace(token.Substring(1, token.Length - 2), @"\\(.)", "$1");
                if (decimal.TryParse(token, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, Invariant, out decimal number))
                    return number;
                throw Invalid();
            }

            /// <summary>
            /// Numbers compare as numbers unless both sides are strings; all else as text ignoring case.
            /// </summary>
            private static int Compare(object value, object literal)
            {
                if (!(value is string && literal is string) && Number(value, out decimal a) && Number(literal, out decimal b))
                    return a.CompareTo(b);
                return string.Compare(Convert.ToString(value, Invariant), Convert.ToString(literal, Invariant), StringComparison.OrdinalIgnoreCase);
            }

            private static bool Number(object value, out decimal number) =>
                decimal.TryParse(Convert.ToString(value, Invariant), NumberStyles.Float, Invariant, out number);
        }
    }
}
