using System;
using System.IO;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    /// <summary>
    /// The WMI-based plugins scan "testhost" from a WMI repository of the tests' own.
    /// </summary>
    public class WmiTests
    {
        private const string Repository = @"
[root\cimv2 Win32_OperatingSystem]
Version = ""10.0.19045""
FreePhysicalMemory = 3000
TotalVisibleMemorySize = 8000
LastBootUpTime = 20240501083000.000000+120
InstallDate = 20241301083000.000000+120
[root\cimv2 Win32_Processor : CIM_Processor]
LoadPercentage = 3
[root\cimv2 Win32_Processor : CIM_Processor]
LoadPercentage = 4
[root\cimv2 Win32_Processor : CIM_Processor]
LoadPercentage = 4
[root\cimv2 Win32_Volume]
DriveLetter = ""C:""
DriveType = 3
FreeSpace = 5368709120
[root\cimv2 Win32_Volume]
DriveLetter = ""D:""
DriveType = 3
FreeSpace = 1572864
[root\cimv2 Win32_Volume]
DriveLetter = ""E:""
DriveType = 2
FreeSpace = 3145728
[root\cimv2 Win32_Volume]
DriveLetter =
DriveType = 3
FreeSpace = 104857600
[root\cimv2 Win32_Service]
Name = ""Spooler""
State = ""Running""
[root\cimv2 Win32_Service]
Name = ""wuauserv""
State = ""Stopped""
[root\cimv2 Win32_Service]
Name = ""it's\x""
State = ""Running""
";

        static WmiTests()
        {
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", Path.GetDirectoryName(Host.TempFile("testhost.wmi", Repository)));
        }

        private static (int Status, string Output) Scan(string plugin, string options, string address = "testhost")
        {
            return Host.Scan(plugin, address, options.Replace("|", "\n") + "\n");
        }

        /// <summary>
        /// WMI reports the largest value; a string goes through the regex; the first value in the
        /// inactive range (bounds in either order) stops the scan.
        /// </summary>
        [Theory]
        [InlineData("testhost", "Query=SELECT FreeSpace FROM Win32_Volume WHERE DriveType = 2 OR DriveLetter IS NULL", 0, "Value: 104857600\n")]
        [InlineData("testhost", "Query=SELECT Version FROM Win32_OperatingSystem|Regex=\\.(\\d+)$", 0, "Value: 19045\n")]
        [InlineData("testhost", "Query=SELECT LoadPercentage FROM Win32_Processor|InactiveByValue=True|InactiveMinValue=10|InactiveMaxValue=4", 1, "Error: 50001\n")]
        [InlineData("testhost", "Query=SELECT FROM Win32_Volume", 1, "Error: 50004\nDetails: Invalid query")]
        [InlineData("otherhost", "Query=SELECT FreeSpace FROM Win32_Volume", 1, "Error: 50004\nDetails: The RPC server is unavailable")]
        public void WmiScan(string address, string options, int expectedStatus, string expected)
        {
            var (status, output) = Scan("WMI", "Namespace=root\\cimv2|" + options, address);
            Assert.Equal(expectedStatus, status);
            Assert.Contains(expected, output);
        }

        /// <summary>
        /// A CIM date-time shows as local time; one that does not convert shows as it is.
        /// </summary>
        [Fact]
        public void WmiShowsCimDateTimeAsLocalTime()
        {
            var (status, output) = Scan("WMI", "Namespace=root\\cimv2|Query=SELECT LastBootUpTime, InstallDate FROM Win32_OperatingSystem");
            Assert.Equal(0, status);
            Assert.Contains("Value: " + new DateTimeOffset(2024, 5, 1, 8, 30, 0, TimeSpan.FromHours(2)).LocalDateTime + "\n", output);
            Assert.Contains("InstallDate: 20241301083000.000000+120\n", output);
        }

        /// <summary>
        /// Free megabytes are rounded and added up: all fixed disks with a letter, or the letters given.
        /// </summary>
        [Theory]
        [InlineData("", "Value: 5122\nError: 0\nDetails: C: 5120 Mb\nD: 2 Mb\n")]
        [InlineData("e, C:", "Value: 5123\nError: 0\nDetails: C: 5120 Mb\nE: 3 Mb\n")]
        public void DriveFreeSpaceScan(string drives, string expected)
        {
            var (status, output) = Scan("DriveFreeSpace", "Drives=" + drives);
            Assert.Equal(0, status);
            Assert.Contains(expected, output);
        }

        /// <summary>
        /// Percentages are truncated: 3000 free of 8000 gives 37, used 62.
        /// </summary>
        [Theory]
        [InlineData("Free", "Value: 3000\n")]
        [InlineData("Used", "Value: 5000\n")]
        [InlineData("FreeInPercentage", "Value: 37\n")]
        [InlineData("UsedInPercentage", "Value: 62\n")]
        public void MemoryScan(string measure, string expected)
        {
            var (status, output) = Scan("Memory", "MemoryMeasure=" + measure);
            Assert.Equal(0, status);
            Assert.Contains(expected + "Error: 0\nDetails: Free: 3000 KB.\nUsed: 5000 KB.\nTotal: 8000 KB.", output);
        }

        /// <summary>
        /// Per minute reads CIM_Processor (the base class), per second Win32_Processor; the average
        /// of 3, 4 and 4 rounds to 4.
        /// </summary>
        [Theory]
        [InlineData("PerMinute")]
        [InlineData("PerSecond")]
        public void CpuScan(string period)
        {
            var (status, output) = Scan("CPU", "Period=" + period);
            Assert.Equal(0, status);
            Assert.Contains("Value: 4\nError: 0\nDetails: CPU1: 3%\nCPU2: 4%\nCPU3: 4%", output);
        }

        /// <summary>
        /// The service name is matched ignoring case, with its quote and backslash escaped.
        /// </summary>
        [Theory]
        [InlineData("spooler", 0, "Value: Running\nError: 0\nDetails: Service 'spooler' is running")]
        [InlineData("wuauserv", 1, "Error: 50100\nDetails: Service 'wuauserv' is stopped")]
        [InlineData("it's\\x", 0, "Value: Running\n")]
        [InlineData("NoSuch", 1, "Error: 50101\nDetails: Service name: NoSuch")]
        public void ServiceScan(string name, int expectedStatus, string expected)
        {
            var (status, output) = Scan("Service", "ServiceName=" + name);
            Assert.Equal(expectedStatus, status);
            Assert.Contains(expected, output);
        }
    }
}
