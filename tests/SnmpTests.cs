using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Sysavik.NetViewer.Example;
using Sysavik.NetViewer.Plugins.SNMP;
using Sysavik.NetViewer.Plugins.SNMP.Security;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    /// <summary>
    /// Debian's snmpd with a config and state of the tests' own in a temp folder, on 127.0.0.1 and
    /// ::1, port 161 (the scanner's own); a system snmpd holding the port is stopped first.
    /// </summary>
    public sealed class SnmpAgent : IDisposable
    {
        private const string Config = @"rocommunity public 127.0.0.1
rocommunity6 public ::1
sysDescr NetViewer test agent
sysName netviewer
sysLocation rack 42
override .1.3.6.1.4.1.8072.9999.1.0 integer -5
override .1.3.6.1.4.1.8072.9999.2.0 counter 4000000000
override .1.3.6.1.4.1.8072.9999.3.0 unsigned 7
createUser plain
createUser md5 MD5 md5password
createUser sha SHA shapassword
createUser des MD5 despassword DES desprivacy
createUser aes SHA aespassword AES aesprivacy
createUser aes192 MD5 aespassword AES-192 aesprivacy
createUser aes256 SHA aespassword AES-256 aesprivacy
rouser plain noauth
rouser md5 auth
rouser sha auth
rouser des priv
rouser aes priv
rouser aes192 priv
rouser aes256 priv
";
        private readonly Process process;

        public SnmpAgent()
        {
            try
            {
                new UdpClient(new IPEndPoint(IPAddress.Loopback, 161)).Close();
            }
            catch (SocketException)
            {
                Process.Start("service", "snmpd stop").WaitForExit();
            }
            var dir = Path.Combine(Path.GetTempPath(), "netviewer-snmpd");
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "snmpd.conf"), Config);
            var log = Path.Combine(dir, "snmpd.log");
            var start = new ProcessStartInfo("/usr/sbin/snmpd", "-f -C -c " + dir + "/snmpd.conf -Lf " + log + " udp:127.0.0.1:161,udp6:[::1]:161")
                { UseShellExecute = false };
            start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = dir;
            process = Process.Start(start);
            for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains("NET-SNMP version")); i++)
                Thread.Sleep(100);
            if (process.HasExited)
                throw new InvalidOperationException("snmpd did not start: " + File.ReadAllText(log));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    public class SnmpTests : IClassFixture<SnmpAgent>
    {
        private static (int Status, string Output) Scan(string address, string options, out string value)
        {
            var (status, output) = Host.Scan("SNMP", address, options.Replace("|", "\n") + "\n");
            value = output.Split('\n').First(l => l.StartsWith("Value: ")).Substring(7);
            return (status, output);
        }

        [Theory]
        [InlineData("localhost", "Version=0|Oid=1.3.6.1.2.1.1.1.0", "NetViewer test agent")]
        [InlineData("127.0.0.1", "Version=1|Oid=1.3.6.1.2.1.1.3.0", @"^\d+0$")] // TimeTicks in ms
        public void CommunityGetReturnsTextOrTime(string address, string options, string expected)
        {
            var (status, _) = Scan(address, options, out var value);
            Assert.Equal(0, status);
            Assert.Matches(expected, value);
        }

        /// <summary>
        /// INTEGER is signed, Counter32 and Gauge32 unsigned; a value in the range is inactive.
        /// </summary>
        [Theory]
        [InlineData("1.0|InactiveMinValue=-10|InactiveMaxValue=0", 1, "0")]
        [InlineData("2.0|InactiveMinValue=0|InactiveMaxValue=10", 0, "4000000000")]
        [InlineData("3.0|InactiveMinValue=8|InactiveMaxValue=9", 0, "7")]
        public void NumbersMeetTheInactiveRange(string oidAndRange, int expectedStatus, string expected)
        {
            var (status, output) = Scan("127.0.0.1", "Version=1|InactiveByValue=True|Oid=1.3.6.1.4.1.8072.9999." + oidAndRange, out var value);
            Assert.Equal(expectedStatus, status);
            Assert.Equal(expected, value);
            Assert.Contains(expectedStatus == 1 ? "Error: 50001" : "Error: 0", output);
        }

        [Fact]
        public void RegexTakesTheNumberFromText()
        {
            Scan("127.0.0.1", @"Version=1|Oid=1.3.6.1.2.1.1.6.0|Regex=(\d+)", out var value);
            Assert.Equal("42", value);
        }

        /// <summary>
        /// v1 answers noSuchName (error status 2); v2c answers noSuchObject in the value's place,
        /// which the scanner reports as text.
        /// </summary>
        [Theory]
        [InlineData("Version=0", 1, "Error: 60002")]
        [InlineData("Version=1", 0, "Value: noSuchObject")]
        public void MissingOid(string version, int expectedStatus, string expected)
        {
            var (status, output) = Scan("127.0.0.1", version + "|Oid=1.3.6.1.2.1.1.99.0", out _);
            Assert.Equal(expectedStatus, status);
            Assert.Contains(expected, output);
        }

        [Fact]
        public void WrongCommunityTimesOut()
        {
            var (status, output) = Scan("127.0.0.1", "Version=1|Community=wrong|Timeout=1", out _);
            Assert.Equal(1, status);
            Assert.Contains("Error: 20", output);
        }

        [Theory]
        [InlineData("plain", "", "", "", "")]
        [InlineData("md5", "MD5", "md5password", "", "")]
        [InlineData("sha", "SHA1", "shapassword", "", "")]
        [InlineData("des", "MD5", "despassword", "DES", "desprivacy")]
        [InlineData("aes", "SHA1", "aespassword", "AES128", "aesprivacy")]
        [InlineData("aes192", "MD5", "aespassword", "AES192", "aesprivacy")]
        [InlineData("aes256", "SHA1", "aespassword", "AES256", "aesprivacy")]
        public void V3GetAtEachSecurityLevel(string user, string auth, string authPassword, string privacy, string privacyPassword)
        {
            var (status, _) = Scan("localhost", $"Version=3|Oid=1.3.6.1.2.1.1.5.0|UserName={user}|Authentication={auth}" +
                $"|AuthPassword={authPassword}|Privacy={privacy}|PrivacyPassword={privacyPassword}", out var value);
            Assert.Equal(0, status);
            Assert.Equal("netviewer", value);
        }

        /// <summary>
        /// The agent's Report names what failed: usmStatsWrongDigests, usmStatsUnknownUserNames.
        /// </summary>
        [Theory]
        [InlineData("sha", "Error: 50011")]
        [InlineData("nobody", "Error: 50009")]
        public void V3ReportsBecomeErrorCodes(string user, string expected)
        {
            var (status, output) = Scan("127.0.0.1", $"Version=3|UserName={user}|Authentication=SHA1|AuthPassword=wrongpassword", out _);
            Assert.Equal(1, status);
            Assert.Contains(expected, output);
        }

        /// <summary>
        /// net-snmp has no 3DES: a request encrypted with it decodes back, and its OID is not in
        /// the clear.
        /// </summary>
        [Fact]
        public void TripleDesRoundTrip()
        {
            SnmpV3Message Message()
            {
                var m = new SnmpV3Message();
                m.SetAuthPriv(Encoding.UTF8.GetBytes("u"), Encoding.UTF8.GetBytes("authpassword"), AuthenticationMethod.SHA1,
                    Encoding.UTF8.GetBytes("privpassword"), PrivacyProtocol.TripleDES);
                m.Engine.EngineID = new byte[] { 0x80, 0, 0x1F, 0x88, 4, 1, 2, 3 };
                m.Engine.EngineBoots = 3;
                m.Engine.EngineTime = 1000;
                return m;
            }
            var sent = Message();
            sent.Pdu.VariableBinding.AddOidText("1.3.6.1.2.1.1.5.0");
            var packet = sent.EncodePacket();
            var oid = new byte[] { 0x2B, 6, 1, 2, 1, 1, 5, 0 };
            Assert.DoesNotContain(Enumerable.Range(0, packet.Length - oid.Length), i => packet.Skip(i).Take(oid.Length).SequenceEqual(oid));
            var received = Message();
            received.Decode(packet, 0);
            Assert.Equal("1.3.6.1.2.1.1.5.0", received.Pdu.VariableBinding.GetVarBind(0).GetOid().ToString());
        }
    }

    public class SnmpEditorTests
    {
        /// <summary>
        /// The editors show what the file holds; Apply onto default options and Save write it back.
        /// </summary>
        [Theory]
        [InlineData("Version=0|Community=private|Oid=1.3.6.1.2.1.1.3.0|InactiveByValue=True|InactiveMinValue=-2|InactiveMaxValue=9|Regex=(\\d+)")]
        [InlineData("Version=3|UserName=aes|Oid=1.3.6.1.2.1.1.5.0|Authentication=SHA1|Privacy=AES256|AuthPassword=a b|PrivacyPassword=p")]
        public void EditorsKeepTheOptions(string lines)
        {
            var path = Host.TempFile("snmp.editors", lines.Replace("|", "\n") + "\n");
            var plugin = Program.Plugins.Single(p => p.Name == "SNMP");
            var file = new OptionsFile(path);
            var options = plugin.LoadOptions(new OptionsFile(null));
            using (var form = new EditorForm(plugin, plugin.GetEditors().ToList(), Program.LoadOptions(plugin, file, false)))
                form.Apply(options);
            file.Save(options);
            var saved = File.ReadAllText(path);
            foreach (var line in lines.Split('|'))
                Assert.Contains(line + "\n", saved);
        }
    }
}
