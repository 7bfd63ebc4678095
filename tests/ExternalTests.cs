using System.IO;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    public class ExternalTests
    {
        private static string Script(string body)
        {
            var path = Host.TempFile("external.sh", "#!/bin/sh\n" + body + "\n");
            File.SetAttributes(path, FileAttributes.Normal);
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        [Fact]
        public void ScanReportsRunTimeInMilliseconds()
        {
            var (status, output) = Host.Scan("External", "localhost", "File=" + Script("sleep 0.3") + "\n");
            Assert.Equal(0, status);
            Assert.Matches(@"Value: (3\d\d|[4-9]\d\d|\d{4})\n", output);
            Assert.Contains("exit code: 0", output);
        }

        [Theory]
        [InlineData("localhost", "echo 'cpu 7 load: 42 %'", "Value: 42\n")]
        [InlineData("localhost", "yes | head -c 200000; echo load: 7", "Value: 7\n")] // more than a pipe holds
        [InlineData("::1", "echo load: $1 5", "Details: load: ::1 5\n")] // %IP% of an IPv6 address
        public void ScanReadsTheNumberAfterThePrefix(string address, string script, string expected)
        {
            var file = Script(script);
            var (status, output) = Host.Scan("External", address, "File=" + file + "\nArguments=%IP%\nExtractValue=True\nValuePrefix=load:\nTimeout=5\n");
            Assert.Equal(0, status);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void ExitCodeInTheRangeIsInactive()
        {
            var file = Script("exit 3");
            var (status, output) = Host.Scan("External", "localhost",
                "File=" + file + "\nInactiveByExitCode=True\nInactiveMinExitCode=2\nInactiveMaxExitCode=4\n");
            Assert.Equal(1, status);
            Assert.Contains("Error: 50001", output);
        }

        [Fact]
        public void MissingPrefixIsAnError()
        {
            var file = Script("echo 'no value here'");
            var (status, output) = Host.Scan("External", "localhost", "File=" + file + "\nExtractValue=True\nValuePrefix=load:\n");
            Assert.Equal(1, status);
            Assert.Contains("Error: 50002", output);
        }
    }
}
