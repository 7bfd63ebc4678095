using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Sysavik.NetViewer.Plugins.SNMP;

#pragma warning disable 1591

/// <summary>
/// SNMP PDU: its type as the tag, request id, error status and index, and the bindings.
/// </summary>
internal sealed class SnmpPdu : IEnumerable<VarBind>
{
    private static int lastId = new Random().Next();

    private int errorIndex;

    public SnmpPdu()
    {
        PduType = PduType.Get;
        RequestId = Interlocked.Increment(ref lastId) & int.MaxValue;
        VariableBinding = new VarBindList();
    }

    public PduType PduType { get; set; }

    public int RequestId { get; private set; }

    public int ErrorStatus { get; private set; }

    public VarBindList VariableBinding { get; private set; }

    public void Encode(SecurityContext buffer)
    {
        SecurityContext content = new SecurityContext();
        new CounterValue(CounterValue.Integer, RequestId).Encode(content);
        new CounterValue(CounterValue.Integer, ErrorStatus).Encode(content);
        new CounterValue(CounterValue.Integer, errorIndex).Encode(content);
        VariableBinding.Encode(content);
        SnmpValue.Wrap(buffer, (byte)PduType, content);
    }

    public void Decode(byte[] data, ref int pos)
    {
        int length;
        PduType = (PduType)SnmpValue.ReadHeader(data, ref pos, out length);
        RequestId = (int)CounterValue.Decode(data, ref pos).Value;
        ErrorStatus = (int)CounterValue.Decode(data, ref pos).Value;
        errorIndex = (int)CounterValue.Decode(data, ref pos).Value;
        VariableBinding = VarBindList.Decode(data, ref pos);
    }

    public IEnumerator<VarBind> GetEnumerator()
    {
        return VariableBinding.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
