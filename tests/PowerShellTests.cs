using System.Diagnostics;
using Sysavik.NetViewer.Example;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    public class PowerShellTests
    {
        private static (int Status, string Output) Scan(string script, string options = "") =>
            Host.Scan("PowerShell", "localhost", "Script=" + script + "\n" + options, "admin", "secret");

        [Fact]
        public void ScanReadsThePropertyOfTheListForm()
        {
            var (status, output) = Scan("printf 'Name  : sda1\\nSize  : 42\\n\\n'", "Property=Size\n");
            Assert.Equal(0, status);
            Assert.Contains("Value: 42\nError: 0\nDetails: printf", output);
            Assert.EndsWith("\nSize: 42\n", output);
        }

        [Theory]
        [InlineData("echo up; echo 42", "", 0, "Value: 42\n")]
        [InlineData("echo; echo up; echo down", "", 0, "Value: up\n")]
        [InlineData("echo 7", "Authentication=Basic\n", 0, "Value: 7\n")]
        [InlineData("printf 'Name  : sda1\\n\\n'", "Property=Size\n", 1, "Error: 50005\n")]
        [InlineData("true", "", 1, "Error: 31\n")]
        [InlineData("echo 5; echo failed >&2; exit 3", "", 1, "Error: 0\nDetails: failed\n")]
        public void ScanPicksTheResult(string script, string options, int expectedStatus, string expected)
        {
            var (status, output) = Scan(script, options);
            Assert.Equal(expectedStatus, status);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void DecimalCommaReadsAsDecimalWhereTheCultureHasIt()
        {
            var file = Host.TempFile("comma.opts", "Script=echo 1,5\nMultiplier=10\n");
            var start = new ProcessStartInfo("mono", $"{new System.Uri(typeof(Program).Assembly.CodeBase).LocalPath} scan PowerShell localhost {file} admin secret")
                { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["LANG"] = "de_DE.UTF-8";
            using (var host = Process.Start(start))
                Assert.Contains("Value: 15\n", host.StandardOutput.ReadToEnd());
        }
    }
}
