/*
 * Reads processor load over WMI from root\cimv2. The configured period chooses which processor
 * class the query reads. GetDetails turns the returned LoadPercentage properties into one text
 * line per value it can decode.
 */
using System.Collections.Generic;
using System.Management;
using System.Text;
using Sysavik.NetViewer.Plugins.WMI;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.CPU
{
    public class CpuScanner : AbstractWmiScanner
    {
        public CpuScanner(string address, Account login, CpuOptions options, ScanCompletedCallback callback, object userObject) : base(address, login, options, callback, userObject) { }

        protected override string Namespace => "root\\cimv2";
        protected override string Query
        {
            get
            {
                // PerSecond reads Win32_Processor; any other period reads CIM_Processor. Both
                // queries ask only for LoadPercentage.
                if (((CpuOptions)Options).Period == CpuPeriod.PerSecond)
                {
                    return "select LoadPercentage from Win32_Processor";
                }
                else
                {
                    return "select LoadPercentage from CIM_Processor";
                }
            }
        }

        protected override string GetDetails(List<PropertyData> values)
        {
            var sb = new StringBuilder();
            var count = values.Count;
            long n = default;
            for (var i = 0; i < count; i++)
            {
                var value = values[i];
                // A value that fails decoding is skipped, but numbering still follows its
                // position. If the second of three fails, the result is "CPU1: 12%\nCPU3: 40%".
                if (DecodeValue(value, out n))
                {
                    // The newline goes only between entries, so there is no trailing separator,
                    // and an empty list yields an empty string.
                    if (sb.Length > 0)
                    {
                        sb.Append('\n');
                    }

                    sb.Append("CPU")
                        .Append(i + 1)
                        .Append(": ")
                        .Append(n)
                        .Append('%');
                }
            }

            return sb.ToString();
        }
    }
}
