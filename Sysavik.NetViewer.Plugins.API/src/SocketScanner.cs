using System.Net.Sockets;

namespace Sysavik.NetViewer.Plugins.API
{
    /// <summary>
    /// Base class for all "socket" scanners - means
    /// they work directly through TCP/IP socket
    /// </summary>
    public abstract class SocketScanner : DnsScanner
    {
        private readonly int port;
        
        /// <summary>
        /// The options must be SocketOptions; the Options property below casts to it.
        /// </summary>
        public SocketScanner(string address, SocketOptions options,
            ScanCompletedCallback callback, object userObject)
            : base(address, options, callback, userObject)
        {
            // A port given in the address wins over the configured Port.
            port = ScannerUtils.GetPortFromAddressDef(address, options.Port);
        }

        /// <summary>
        /// Hides the base Options with a typed view; code that calls it through a Scanner reference
        /// gets the untyped one.
        /// </summary>
        public SocketOptions Options
        {
            get { return (SocketOptions)base.Options; }
        }

        /// <summary>
        /// TCP (or UDP) port to use while scanning
        /// </summary>
        public int Port
        {
            get { return port; }
        }

    }

    /// <summary>
    /// Options for socket scanners
    /// </summary>
    public class SocketOptions : ResponseTimeOptions
    {
        public SocketOptions(IOptionsLoader loader)
            : base(loader)
        {
            // Defaults to 139 when the key is absent.
            Port = loader.GetIntDef("Port", 139);
        }

        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            // Port is always written, even when it is 139.
            writer.SetInt("Port", Port);
        }

        /// <summary>
        /// Port to connect to (139 by default)
        /// </summary>
        public int Port { get; set; }
    }

}
