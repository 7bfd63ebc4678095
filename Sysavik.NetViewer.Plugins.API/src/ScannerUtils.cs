/*
 * Static helpers shared by scanners. They pull the host and port out of the address forms users
 * type (quoted strings, UNC paths, URLs, bracketed IPv6, host:port), turn scanned text or objects
 * into long values scaled by a factor, and expand the %ADDRESS%, %IP% and %HOST% macros. Macro
 * expansion takes %IP% from DnsCache, so it fills in only literal dotted addresses or hosts that
 * an earlier lookup resolved.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security;
using System.Net;
using System.Runtime.InteropServices;

namespace Sysavik.NetViewer.Plugins.API
{
    public static class ScannerUtils
    {
        public static string GetHostFromAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return "";
            if (address.StartsWith("\"") && address.EndsWith("\""))
                address = address.Substring(1, address.Length - 2);

            if (address.StartsWith(@"\\", StringComparison.Ordinal) || address.StartsWith(@"//", StringComparison.Ordinal))
            {
                if (address.Length == 2)
                    return "";
                // "\\server\share" gives "server", and "//host" with no further separator gives
                // "host".
                var n = address.IndexOfAny(new[] { '\\', '/' }, 2);
                if (n >= 0)
                    return address.Substring(2, n - 2);
                return address.Substring(2);
            }

            var pos = address.IndexOf("://", StringComparison.Ordinal);
            if (pos >= 0)
            {
                pos += 3;
                if (pos >= address.Length)
                    return "";
                var j = address.IndexOfAny(new[] { '\\', '/' }, pos);
                address = j < 0 ? 
                    address.Substring(pos) :
                    address.Substring(pos, j - pos);
            }
                
            if (address.StartsWith("[", StringComparison.Ordinal) && address.Length > 1)
            {
                var n = address.IndexOf(']', 1);
                if (n >= 0)
                    return address.Substring(1, n - 1);
            }

            pos = address.IndexOf(':');
            // Two or more colons mark a bare IPv6 address such as "fe80::1", which is returned
            // whole because no port can be split off. A single colon turns "host:80" into "host".
            if (pos >= 0 && pos < address.Length - 1 && address.IndexOf(':', pos + 1) >= 0)
                return address;

            return pos >= 0 ? address.Substring(0, pos) : address;
        }

        /// <summary>
        /// Follows the same steps as GetHostFromAddress but returns the number after the host, and
        /// falls back to defaultPort whenever no port can be parsed. For example, "[::1]:8080"
        /// gives 8080 and "fe80::1" gives defaultPort.
        /// </summary>
        public static int GetPortFromAddressDef(string address, int defaultPort)
        {
            // Without any colon no port can be present, so the parsing below is skipped.
            if (string.IsNullOrEmpty(address) || address.IndexOf(':') < 0)
                return defaultPort;

            if (address.StartsWith("\"") && address.EndsWith("\""))
                address = address.Substring(1, address.Length - 2);

            // UNC paths never carry a port.
            if (address.StartsWith(@"\\", StringComparison.Ordinal) || address.StartsWith(@"//", StringComparison.Ordinal))
                return defaultPort;
            
            var pos = address.IndexOf("://", StringComparison.Ordinal);
            if (pos >= 0)
            {
                pos += 3;
                if (pos >= address.Length)
                    return defaultPort;
                var j = address.IndexOfAny(new[] { '\\', '/' }, pos);
                address = j < 0 ?
                    address.Substring(pos) :
                    address.Substring(pos, j - pos);
            }

            int p;
            if (address.StartsWith("[", StringComparison.Ordinal) && address.Length > 1)
            {
                var n = address.IndexOf(']', 1);
                // For "[::1]:8080", n is 4, the colon sits at 5, and "8080" is parsed from index
                // 6. A bracket with no colon after it falls back to the default.
                if (n >= 0 &&
                    n + 2 < address.Length &&
                    address[n + 1] == ':' &&
                    int.TryParse(address.Substring(n + 2), out p))
                {
                    return p;
                }
                else
                    return defaultPort;
            }

            pos = address.IndexOf(':');
            if (pos >= 0 && pos < address.Length - 1 && address.IndexOf(':', pos + 1) >= 0)
                return defaultPort;

            // A non-numeric suffix such as "host:abc" fails TryParse and yields defaultPort.
            if (pos >= 0 && pos + 1 < address.Length && int.TryParse(address.Substring(pos + 1), out p))
                return p;

            return defaultPort;
        }

        /// <summary>
        /// The host is converted to its ASCII form so internationalized names can be requested. The
        /// Uri constructor throws UriFormatException for a string that is not an absolute URI.
        /// </summary>
        public static System.Net.WebRequest CreateRequest(string address)
        {
            var idn = new IdnMapping();
            var ub = new UriBuilder(new Uri(address));
            ub.Host = idn.GetAscii(ub.Host);
            return System.Net.WebRequest.Create(ub.Uri);
        }

        public static string SecureStringToString(this SecureString password)
        {
            if (password == null || password.Length == 0)
                return "";

            // The plaintext passes through an unmanaged BSTR, which is freed once its content has
            // been copied into the managed string that is returned.
            var unmanagedString = Marshal.SecureStringToBSTR(password);
            var s = Marshal.PtrToStringBSTR(unmanagedString);
            Marshal.FreeBSTR(unmanagedString);
            return s;
        }

        public static bool Between(long value, long from, long to)
        {
            // The bounds may come in either order, so Between(5, 10, 1) is true, and both ends
            // count as inside.
            return (value >= Math.Min(from, to)) && (value <= Math.Max(from, to));
        }

        public static bool TryParseLong(object value, string regex, double k, out long longValue, out string stringValue)
        {
            if (value is string)
                return TryParseLong((string)value, regex, k, out longValue, out stringValue);
            
            if (value != null)
            {
                try
                {
                    // The cast truncates toward zero: 2.5 with k 1000 gives 2500, and 0.0019 with
                    // k 1000 gives 1.
                    longValue = (long)(System.Convert.ToDouble(value) * k);
                    stringValue = null;
                    return true;
                }
                catch
                { 
                }
            }               
            longValue = 0;
            stringValue = value != null ? value.ToString() : null;
            return false;
        }

        /// <summary>
        /// With a regex, only the text of the last successful group is parsed. Without one, the
        /// whole string is tried first, and then a leading number is salvaged from text such as
        /// "12.5 ms", which gives 12 for k 1. On failure stringValue holds the unparsed text, but
        /// it stays null for empty input or when the regex finds nothing.
        /// </summary>
        public static bool TryParseLong(string s, string regex, double k, out long longValue, out string stringValue)
        {
            longValue = 0;
            stringValue = null;

            if (string.IsNullOrEmpty(s))
                return false;

            if (!string.IsNullOrEmpty(regex))
            {
                s = FindRegex(s, regex);
                if (string.IsNullOrEmpty(s))
                    return false;

                double d;
                if (TryParseDouble(s, out d))
                {
                    longValue = (long)(d * k);
                    return true;
                }
                stringValue = s;
                return false; 
            }

            double d1;
            if (TryParseDouble(s, out d1))
            {
                longValue = (long)(d1 * k);
                return true;   
            }
            // Text that does not start with a number, meaning a digit or a sign or separator
            // followed by a digit, is handed back as a string value.
            if (!IsNumber(s, 0))
            {
                stringValue = s;
                return false;
            }

            // Collects digits, a sign only at the start, and the first '.' or ',' as the decimal
            // point, skips apostrophes, and stops at anything else. For example, "1'234,5 kB"
            // gives "1234.5".
            var sb = new StringBuilder();
            var afterdot = false;
            foreach (char c in s)
            {
                if (char.IsDigit(c))
                    sb.Append(c);
                else if ((c == '-' || c == '+') && sb.Length == 0)
                    sb.Append(c);
                else if ((c == '.' || c == ',') && !afterdot)
                {
                    sb.Append('.');
                    afterdot = true;
                }
                else if (c == '\'')
                    continue;
                else
                    break;
            }

            double d2;
            if (TryParseDouble(sb.ToString(), out d2))
            {
                longValue = (long)(d2 * k);
                return true;
            }
            else
            {
                stringValue = s;
                return false;
            }            
        }

        /// <summary>
        /// Returns the index where the first number starts under IsNumber's rule, or -1. For
        /// example, "abc -7" gives 4.
        /// </summary>
        public static int FindFirstNumber(string s)
        {
            var n = s.Length;
            for (var i = 0; i < n; i++)
            {
                if (IsNumber(s, i))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// A sign or separator counts only when a digit follows it, so ".5" and "-7" start numbers
        /// while "-" alone or "-x" do not.
        /// </summary>
        static bool IsNumber(string s, int i)
        {
            var c = s[i];
            if (!char.IsDigit(c))
            {
                if ((c == '-' || c == '+' || c == '.' || c == ','))
                {
                    return i < s.Length - 1 && char.IsDigit(s[i + 1]);
                }
                return false;
            }
            return true;
        }

        static string FindRegex(string s, string regex)
        {
            if (string.IsNullOrEmpty(s))
                return null;

            var re = new Regex(regex);
            var m = re.Match(s);
            string res = null;
            // Groups[0] is the whole match and comes first, so the last successful capture group
            // wins: with "(\d+) ms" only the digits are returned. A pattern without groups returns
            // the whole match, and no match returns null. An invalid pattern throws
            // ArgumentException out to the caller.
            foreach (Group g in m.Groups)
            {
                if (g.Success)
                {
                    res = g.Value;
                }
            }
            return res;
        }

        /// <summary>
        /// The invariant culture is tried first, without group separators, so "1.5" reads the same
        /// on every machine; the current culture then covers local formats, such as "1,5" where
        /// the comma is the decimal separator.
        /// </summary>
        static bool TryParseDouble(string s, out double d)
        {
            return
                double.TryParse(s, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d) ||
                double.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d);
        }


        public static string ReplaceMacros(string s, string address)
        {
            if (s.IndexOf('%') >= 0)
            {
                if (s.Contains("%ADDRESS%"))
                    s = s.Replace("%ADDRESS%", address);

                if (s.Contains("%IP%"))
                {
                    var ips = DnsCache.GetIPAddresses(ScannerUtils.GetHostFromAddress(address));
                    if (ips != null && ips.Length > 0)
                        s = s.Replace("%IP%", ips[0].ToString());
                }

                if (s.Contains("%HOST%"))
                {
                    var host = ScannerUtils.GetHostFromAddress(address);
                    s = s.Replace("%HOST%", host);
                }
            }

            return s;
        }
    }

}
