using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Sysavik.NetViewer.Plugins.UDP
{
	/// <summary>
	/// Called once for a sent packet: with the reply, or with the socket error and no data.
	/// </summary>
	internal delegate void UdpReceivedCallback(byte[] data, int offset, int size, Exception error);

	internal static class UdpTransferFactory
	{
		/// <summary>
		/// Port 0 lets the system choose the local port of each packet.
		/// </summary>
		public static UdpTransfer GetTransfer(int localPort)
		{
			return new UdpTransfer(localPort);
		}
	}

	internal class UdpTransfer
	{
		private readonly int localPort;

		public UdpTransfer(int localPort)
		{
			this.localPort = localPort;
		}

		/// <summary>
		/// Each packet has its own socket, connected to the address and port, so only their reply
		/// (or the refusal the system reports for them) arrives. The receive is started before the
		/// send, so the callback always comes on another thread.
		/// </summary>
		public UdpPacket Send(byte[] data, IPAddress address, int port, bool expectReply, UdpReceivedCallback callback)
		{
			Socket socket = new Socket(address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				socket.Bind(new IPEndPoint(address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, localPort));
				socket.Connect(address, port);
				UdpPacket packet = new UdpPacket(socket, callback);
				if (expectReply)
					packet.Receive();
				socket.Send(data);
				if (!expectReply)
					socket.Close();
				return packet;
			}
			catch
			{
				socket.Close();
				throw;
			}
		}
	}

	internal class UdpPacket
	{
		private readonly Socket socket;
		private readonly byte[] buffer = new byte[65536];
		private UdpReceivedCallback callback;

		internal UdpPacket(Socket socket, UdpReceivedCallback callback)
		{
			this.socket = socket;
			this.callback = callback;
		}

		internal void Receive()
		{
			socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, OnReceived, null);
		}

		private void OnReceived(IAsyncResult result)
		{
			int size = 0;
			Exception error = null;
			try
			{
				size = socket.EndReceive(result);
			}
			catch (Exception ex)
			{
				error = ex;
			}
			socket.Close();
			UdpReceivedCallback received = Interlocked.Exchange(ref callback, null);
			if (received != null)
				received(error == null ? buffer : null, 0, size, error);
		}

		/// <summary>
		/// No callback follows a cancel.
		/// </summary>
		public void Cancel()
		{
			Interlocked.Exchange(ref callback, null);
			socket.Close();
		}
	}
}
