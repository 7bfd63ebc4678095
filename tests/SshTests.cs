using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Sysavik.NetViewer.Example;
using Sysavik.NetViewer.Plugins.API;
using Xunit;

namespace Sysavik.NetViewer.Tests
{
    /// <summary>
    /// Debian's sshd with a config, host key and key pair of its own in a temp folder, on a free
    /// loopback port. Its account is a local user made here (the tests run as root) that logs in by
    /// password and by an RSA key with a passphrase.
    /// </summary>
    public sealed class SshServer : IDisposable
    {
        public const string User = "nvsshtest";
        public const string PassPhrase = "key phrase";
        public readonly string Password = Guid.NewGuid().ToString("N");
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "netviewer-sshd-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process sshd;

        private static int Run(string file, string args, string input = null)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (var p = Process.Start(info))
            {
                p.StandardInput.Write(input ?? "");
                p.StandardInput.Close();
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        private static void Check(string file, string args, string input = null)
        {
            if (Run(file, args, input) != 0)
                throw new InvalidOperationException(file + " " + args + " failed");
        }

        public SshServer()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "home"));
            // sshd's privilege separation folder, which a booted Debian makes at start.
            Directory.CreateDirectory("/run/sshd");
            Check("ssh-keygen", $"-q -t ed25519 -N \"\" -f {Dir}/host_key");
            Check("ssh-keygen", $"-q -t rsa -N \"{PassPhrase}\" -f {Dir}/user_key");
            File.Copy(Dir + "/user_key.pub", Dir + "/authorized_keys");
            Run("userdel", User); // left by a run that did not finish
            Check("useradd", $"-M -s /bin/sh -d {Dir}/home {User}");
            Check("chpasswd", "", User + ":" + Password + "\n");

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // StrictModes is off since the files lie under the world-writable temp folder.
            File.WriteAllText(Dir + "/sshd_config", $"Port {Port}\nListenAddress 127.0.0.1\nListenAddress ::1\nHostKey {Dir}/host_key\n"
                + $"PidFile {Dir}/sshd.pid\nAuthorizedKeysFile {Dir}/authorized_keys\nStrictModes no\nUsePAM no\n"
                + $"PasswordAuthentication yes\nAllowUsers {User}\n");
            sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", $"-D -f {Dir}/sshd_config -E {Dir}/sshd.log") { UseShellExecute = false });
            for (int i = 0; ; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", Port))
                    using (var reader = new StreamReader(client.GetStream()))
                        if (reader.ReadLine().StartsWith("SSH-"))
                            break;
                }
                catch (Exception) when (i < 50 && !sshd.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            if (!sshd.HasExited)
                sshd.Kill();
            sshd.WaitForExit();
            Run("userdel", User);
            Directory.Delete(Dir, true);
        }
    }

    public class SshTests : IClassFixture<SshServer>
    {
        private readonly SshServer server;

        public SshTests(SshServer server) => this.server = server;

        private (int Status, string Output) Scan(string options, string password, string address = "127.0.0.1")
        {
            return Host.Scan("SSH", address, "Port=" + server.Port + "\n" + options.Replace("%DIR%", server.Dir),
                SshServer.User, password);
        }

        [Fact]
        public void ScanRunsEachCommandAndReportsTheRunTime()
        {
            var (status, output) = Scan("Command=echo one\n\tsleep 0.3\n\techo two\n", server.Password);
            Assert.Equal(0, status);
            Assert.Matches(@"Value: (3\d\d|[4-9]\d\d|\d{4})\n", output);
            Assert.Contains("Details: one\n\n\ntwo\n", output);
        }

        [Theory]
        [InlineData("PrivateKeyFile=%DIR%/user_key\nKeyPassPhrase=" + SshServer.PassPhrase + "\n", "", "State: Active")]
        [InlineData("", "wrong", "Error: 50004")]
        public void Login(string options, string password, string expected)
        {
            var (_, output) = Scan("Command=echo in\n" + options, password);
            Assert.Contains(expected, output);
        }

        [Theory]
        [InlineData("echo 'cpu 7 load: 42 %'\nValuePrefix=load:", 0, "Value: 42\n")]
        [InlineData("echo 'took 1.25 s'\nRegex=took ([0-9.]+) s\nMultiplier=1000", 0, "Value: 1250\n")]
        [InlineData("echo 'state: up'\nRegex=state: (\\w+)", 0, "Value: up\n")]
        [InlineData("echo 'load: 42'\nValuePrefix=load:\nInactiveByValue=True\nInactiveMinValue=40\nInactiveMaxValue=50", 1, "Error: 30\n")]
        [InlineData("echo 'cpu 7'\nValuePrefix=load:", 1, "Error: 50002\n")]
        [InlineData("echo 'no value'", 1, "Error: 31\n")]
        [InlineData("echo host=%HOST% ip=%IP% addr=%ADDRESS% 5", 0, "Details: host=127.0.0.1 ip=127.0.0.1 addr=127.0.0.1 5\n")]
        [InlineData("printf 'caf\\351 7\\n'\nEncoding=ISO-8859-1", 0, "Details: caf\u00e9 7\n")]
        public void ValueFromConsoleText(string options, int status, string expected)
        {
            var result = Scan("ExtractValue=True\nCommand=" + options + "\n", server.Password);
            Assert.Equal(status, result.Status);
            Assert.Contains(expected, result.Output);
        }

        [Fact]
        public void IpMacroTakesAnIPv6Address()
        {
            var (_, output) = Scan("ExtractValue=True\nCommand=echo ip=%IP% 5\n", server.Password, "::1");
            Assert.Contains("Details: ip=::1 5\n", output);
        }
    }

    public class SshEditorTests
    {
        [Fact]
        public void PasswordLoginDropsTheKeyFileAndMeasureResetsTheValueEditor()
        {
            var plugin = Program.Plugins.Single(p => p.Name == "SSH");
            var path = Host.TempFile("SSH-edit.opts", "PrivateKeyFile=/keys/id\nKeyPassPhrase=p\nExtractValue=True\nUnit=Percent\nMultiplier=2\n");
            var file = new OptionsFile(path);
            var options = Program.LoadOptions(plugin, file, false);
            var editors = plugin.GetEditors().ToList();
            using (var form = new EditorForm(plugin, editors, options))
            {
                var keyFile = form.Controls.Find("edPrivateKeyFile", true)[0];
                Assert.True(keyFile.Enabled);
                ((ComboBox)form.Controls.Find("edAuthentication", true)[0]).SelectedIndex = 0;
                Assert.False(keyFile.Enabled);
                var value = editors.OfType<ValuePluginEditor>().Single();
                Assert.Equal(MeasurementUnit.Percent, value.Unit);
                ((ComboBox)form.Controls.Find("edMeasure", true)[0]).SelectedIndex = 0;
                Assert.Equal(MeasurementUnit.MSec, value.Unit);
                Assert.Equal(1.0, value.Multiplier);
                form.Apply(options);
                file.Save(options);
            }
            Assert.Equal("Timeout=5\nPort=22\n", File.ReadAllText(path));
        }
    }
}
