/*
 * Queries one host with SNMP over UDP port 161 and reports either success with a time or value, or
 * a numbered error. Once the address resolves, v1 and v2 send the configured request directly. For
 * v3, a discovery message goes first, and only after a discovery Report comes back is the real
 * request sent, with the engine ID, boots and time copied from that reply. The reply callback and
 * the Tick timeout check share syncLock, and clearing packet decides which of them finishes the
 * probe. Decoded replies must pass IsValidResponse before their bindings become the result.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.SNMP.Security;
using Sysavik.NetViewer.Plugins.UDP;

namespace Sysavik.NetViewer.Plugins.SNMP
{
	public partial class SnmpScanner : DnsScanner
	{
		/// <summary>
		/// Held by address resolution, the reply callback and Tick, so packet, stopWatch and
		/// discoveryReply change together. SendRequest also runs inside it, so a reply arriving on
		/// another thread waits until packet and stopWatch are both set.
		/// </summary>
		private readonly object syncLock = new object();
		private readonly SnmpOptions snmpOptions;

		private volatile Stopwatch stopWatch;
		/// <summary>
		/// Non-null only while a datagram awaits its reply; whichever of the reply handler or Tick
		/// clears it first owns the outcome.
		/// </summary>
		private volatile UdpPacket packet;
		private volatile IPAddress ipAddress;
		/// <summary>
		/// Stays null until the first v3 reply arrives. Its null state marks that reply as
		/// discovery, and later messages copy their engine fields from it.
		/// </summary>
		private volatile SnmpV3Message discoveryReply;

		public SnmpScanner(string address, SnmpOptions options, ScanCompletedCallback callback, object userObject)
			: base(address, options, callback, userObject)
		{
			snmpOptions = options;
		}

		protected override void OnAddressResolved(IPAddress[] ipAddresses)
		{
			lock (syncLock)
			{
				// Only the first resolved address is probed; an empty array throws here.
				ipAddress = ipAddresses[0];

				// if a v3 scan, we first send a get request with no security to retrieve security information.
				if (snmpOptions.Version == SnmpVersion.SNMPv3)
				{
					SendRequest(ProbeMode.Discovery);
				}
				else
				{
					SendRequest(ProbeMode.Request);
				}
			}
		}

		private void SendRequest(ProbeMode mode)
		{
			byte[] data;

			try
			{
				// Build the packet.
				data = EncodeRequest(mode);
			}
			catch (Exception ex)
			{
				// Nothing is sent and packet is not set, so Tick reports no timeout after this
				// error.
				OnError(50004, ex);
				return;
			}

			try
			{
				// Send the datagram to the remote host.
				UdpTransfer transfer = UdpTransferFactory.GetTransfer(0);
				packet = transfer.Send(data, ipAddress, 161, true, OnPacketReceived);
				// Timing starts after Send returns. For v3 it restarts with the real request, so
				// the reported time excludes discovery.
				stopWatch = Stopwatch.StartNew();
			}
			catch (SocketException se)
			{
				// Socket failures map to a scanner code through GetSocketErrorCode; other failures
				// become UnknownError.
				int code = GetSocketErrorCode(se.SocketErrorCode);
				OnError(code, se);
			}
			catch (Exception ex)
			{
				OnError(UnknownError, ex);
			}
		}

		private byte[] EncodeRequest(ProbeMode mode)
		{
			SnmpMessage message;

			// The discovery message carries no OIDs, while a real request lists every configured
			// OID and uses the configured PDU type.
			if (mode == ProbeMode.Discovery)
			{
				message = SnmpV3Message.CreateDiscovery();
			}
			else
			{
				message = CreateSnmpPacket();

				foreach (string oid in snmpOptions.OidList)
				{
					message.Pdu.VariableBinding.AddOidText(oid);
				}
				message.Pdu.PduType = snmpOptions.PduType;
			}

			return message.EncodePacket();
		}

		/// <summary>
		/// For v3 this needs discoveryReply already decoded, else copying the engine fields throws;
		/// the discovery step guarantees that order.
		/// </summary>
		private SnmpMessage CreateSnmpPacket()
		{
			switch (snmpOptions.Version)
			{
				case SnmpVersion.SNMPv1:
					return new SnmpV1Message(snmpOptions.Community);
				case SnmpVersion.SNMPv2:
					return new SnmpV2Message(snmpOptions.Community);
				case SnmpVersion.SNMPv3:
					SnmpV3Message message = new SnmpV3Message();

					// Privacy is read only inside this branch, so a Privacy setting with
					// Authentication None yields noAuthNoPriv or no security.
					if (snmpOptions.Authentication != AuthenticationMethod.None)
					{
						// Authentication method MD5 or SHA1
						if (snmpOptions.Privacy != PrivacyProtocol.None)
						{
							// AuthPriv 
							message.SetAuthPriv(Encoding.UTF8.GetBytes(snmpOptions.UserName),
								Encoding.UTF8.GetBytes(snmpOptions.AuthPassword), snmpOptions.Authentication,
								Encoding.UTF8.GetBytes(snmpOptions.PrivacyPassword), snmpOptions.Privacy);
						}
						else
						{
							// authNoPriv
							message.SetAuthNoPriv(Encoding.UTF8.GetBytes(snmpOptions.UserName),
								Encoding.UTF8.GetBytes(snmpOptions.AuthPassword), snmpOptions.Authentication);
						}
					}
					else
					{
						// authentication = None
						if (!string.IsNullOrEmpty(snmpOptions.UserName))
						{
							// noAuthnoPriv
							message.SetNoAuthNoPriv(Encoding.UTF8.GetBytes(snmpOptions.UserName));
						}
						else
						{
							message.SetNoSecurity();
						}
					}

					// Engine
					message.Engine.EngineID = discoveryReply.Engine.EngineID;
					message.Engine.EngineBoots = discoveryReply.Engine.EngineBoots;
					message.Engine.EngineTime = discoveryReply.Engine.EngineTime;
					message.ContextEngineID = discoveryReply.ContextEngineID;

					return message;

				default:
					// This throw is reported as 50004 when encoding a request and as UnknownError
					// when decoding a reply.
					throw new ApplicationException("Unexpected snmp version: " + snmpOptions.Version + ".");
			}
		}

		private void OnPacketReceived(byte[] data, int offset, int size, Exception error)
		{
			lock (syncLock)
			{
				try
				{
					// already completed by timeout or canceling, ignore
					if (packet == null)
					{
						return;
					}
					// Claiming the reply here stops a later Tick from also reporting a timeout.
					packet = null;

					if (error != null)
					{
						SocketException socketError = error as SocketException;
						if (socketError != null)
						{
							// A MessageSize error is not final: the bytes received are still
							// decoded below.
							if (socketError.SocketErrorCode != SocketError.MessageSize)
							{
								int errorCode = GetSocketErrorCode(socketError.SocketErrorCode);
								OnError(errorCode, error);
								return;
							}
						}
						else
						{
							OnError(UnknownError, error);
							return;
						}
					}

					// stage 1 (v3 only)
					if (snmpOptions.Version == SnmpVersion.SNMPv3 && discoveryReply == null)
					{
						// Setting discoveryReply before OnDiscoveryReply sends the real request
						// makes that request's reply take the normal path below.
						discoveryReply = SnmpV3Message.CreateDiscovery();
						discoveryReply.Decode(data, offset);
						OnDiscoveryReply();
						return;
					}

					long time = 0;
					if (stopWatch != null)
					{
						stopWatch.Stop();
						time = stopWatch.ElapsedMilliseconds;
					}

					// The reply is decoded with a message built like the request, with the same
					// credentials and engine fields.
					SnmpMessage reply = CreateSnmpPacket();
					reply.Decode(data, offset);

					if (!IsValidResponse(reply))
						return;

					StringBuilder sb = new StringBuilder();

					// Wizard mode lists every binding and succeeds with 0, whatever the values
					// are.
					if (Options.IsWizard)
					{
						// add all the packet info 
						foreach (VarBind binding in reply.Pdu)
						{
							sb.AppendLine();
							sb.Append(binding.GetOid());
							sb.Append(": ");
							sb.Append(binding.GetValue());
						}

						string result = sb.ToString();
						OnSucceeded(0L, result);
					}
					else
					{
						// add the time this query took and how many match
						sb.Append(string.Format("Icmp Echo success: 1/1 [{0} {1} bytes {2} ms]", ipAddress, size, time));

						// check if we found a match
						bool inactiveMatch = false, packetMatch = false;
						long value = 0;

						string packetValue = null;

						// add all the packet info 
						foreach (VarBind binding in reply.Pdu)
						{
							SnmpValue bindingValue = binding.GetValue();

							if (TryGetLongValue(bindingValue, out value))
							{
								// Only the first numeric binding replaces the measured time as the
								// result; for example, TimeTicks of 5000 ms followed by Integer 7
								// reports 5000.
								if (!inactiveMatch && !packetMatch)
								{
									time = value;
								}

								// With InactiveByValue off, every numeric binding counts as a
								// match.
								if (snmpOptions.InactiveByValue && ScannerUtils.Between(value, snmpOptions.InactiveMinValue, snmpOptions.InactiveMaxValue))
								{
									inactiveMatch = true;
								}
								else
								{
									packetMatch = true;
								}
							}
							else if (packetValue == null && bindingValue != null)
							{
								packetValue = bindingValue.ToString();
							}
							sb.AppendLine();
							sb.Append("OID: ");
							sb.Append(binding.GetOid());
							sb.Append(" value: ");
							sb.Append(bindingValue);
						}

						string result = sb.ToString();

						// Precedence: any in-range value means inactive even if another value
						// matched, then numeric success, then text, and otherwise 50003.
						if (inactiveMatch)
						{
							OnError(50001, result);
						}
						else if (packetMatch)
						{
							OnSucceeded(time, result);
						}
						else if (!string.IsNullOrEmpty(packetValue))
						{
							OnSucceeded(packetValue, result);
						}
						else
						{
							OnError(50003, result);
						}
					}
				}
				catch (Exception ex)
				{
					// Decode and formatting failures end here; packet is already cleared, so no
					// timeout follows.
					OnError(UnknownError, ex);
				}
			}
		}

		/// <summary>
		/// Validates the discovery Report; only the discovery report leads to the real request,
		/// anything else ends as an error.
		/// </summary>
		private void OnDiscoveryReply()
		{
			if (discoveryReply.Version != SnmpVersion.SNMPv3)
			{
				OnError(50005, "Internal error, wrong snmp pdu version: " + discoveryReply.Version + ".");
				return;
			}

			if (discoveryReply.Pdu.PduType != PduType.Report)
			{
				OnError(50006, "Internal error, wrong snmp pdu type: " + discoveryReply.Pdu.PduType + ".");
				return;
			}

			// An empty Report has no OID to inspect and ends with 50007.
			if (discoveryReply.Pdu.VariableBinding.GetCount() == 0)
			{
				OnError(50007, string.Empty);
				return;
			}

			ObjectId oid = discoveryReply.Pdu.VariableBinding.GetVarBind(0).GetOid();

			// The real request is sent while syncLock is still held from OnPacketReceived.
			if (oid.Equals(ReportOids.discoveryReport))
			{
				// discovery answered, send the actual request with the retrieved engine information
				SendRequest(ProbeMode.Request);
			}
			else
			{
				// The PDU is a Report here, so IsValidResponse always reports an error and its
				// result is not needed.
				IsValidResponse(discoveryReply);
			}
		}

		private bool TryGetLongValue(SnmpValue snmpValue, out long result)
		{
			// TimeTicks convert to milliseconds, counters and integers are taken directly, and
			// octet strings are parsed with the configured Regex. A null value or any other type
			// returns false with 0.
			TimeTicksValue timeTicks = snmpValue as TimeTicksValue;
			if (timeTicks != null)
			{
				result = timeTicks.ElapsedMilliseconds;
				return true;
			}
			CounterValue counter = snmpValue as CounterValue;
			if (counter != null)
			{
				result = counter.Value;
				return true;
			}
			IntegerValue integer = snmpValue as IntegerValue;
			if (integer != null)
			{
				result = Convert.ToInt64(integer.GetValue());
				return true;
			}
			OctetStringValue octetString = snmpValue as OctetStringValue;
			if (octetString != null)
			{
				string value = octetString.ToString();
				if (ScannerUtils.TryParseLong(value, snmpOptions.Regex, 1.0, out result, out _))
					return true;
			}
			result = 0;
			return false;
		}

		public override void Tick()
		{
			// call OnError if we timed out
			lock (syncLock)
			{
				// For example, a TimeoutSec of 5 fires at the first Tick after 5000 ms. Between
				// the v3 stages packet is null, so no timeout can fire there.
				if (packet != null && stopWatch != null && stopWatch.ElapsedMilliseconds > Options.TimeoutSec*1000)
				{
					stopWatch = null;
					packet.Cancel();
					packet = null;
					OnError(TimeoutError, string.Empty);
				}
			}
		}

		private bool IsValidResponse(SnmpMessage snmp)
		{
			// Every Report is a failure: each known first OID has its own code, and any other OID
			// gives 50007.
			if (snmp.Pdu.PduType == PduType.Report)
			{
				if (snmp.Pdu.VariableBinding.GetCount() == 0)
				{
					OnError(50007, string.Empty);
					return false;
				}

				ObjectId oid = snmp.Pdu.VariableBinding.GetVarBind(0).GetOid();

				if (oid.Equals(ReportOids.unknownSecurityLevel))
				{
					OnError(50008, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.unknownUserName))
				{
					OnError(50009, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.unknownEngineID))
				{
					OnError(50010, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.usmStatsWrongDigests))
				{
					// likely a bad password causing authentication failure
					OnError(50011, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.usmStatsDecryptionErrors))
				{
					// likely a bad password causing decryption failure
					OnError(50012, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.usmStatsNotInTimeWindows))
				{
					// This will happen if two clocks get out of sync
					OnError(50013, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.usmStatsUnknownEngineIDs))
				{
					OnError(50014, string.Empty);
					return false;
				}
				if (oid.Equals(ReportOids.usmStatsUnsupportedSecLevels))
				{
					// A security level that the device does not support was sent.
					OnError(50015, string.Empty);
					return false;
				}
				// A discovery Report in answer to the real request also fails, with 50016.
				if (oid.Equals(ReportOids.discoveryReport))
				{
					OnError(50016, string.Empty);
					return false;
				}
				OnError(50007, "Request returned an unexpected response: " + oid + ".");
				return false;
			}

			// Statuses 1 to 18 map to 60000 plus the status, so 2 gives 60002; a higher status
			// gives 50007, and 0 passes.
			if (snmp.Pdu.ErrorStatus >= 1)
			{
				if (snmp.Pdu.ErrorStatus <= 18)
				{
					OnError(60000 + snmp.Pdu.ErrorStatus, string.Empty);
				}
				else
				{
					OnError(50007, "Request returned an unexpected error: " + snmp.Pdu.ErrorStatus + ".");
				}
				return false;
			}
			return true;
		}
	}
}
