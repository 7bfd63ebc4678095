/*
 * Keeps an ordered list of variable bindings and encodes it as a BER sequence. Callers build the
 * list with the Add and Insert methods and can read it by index or by enumeration. Encode writes
 * every binding, in list order, into a scratch buffer first so that the sequence header can carry
 * the total length before the bindings are appended. Decode reverses this, reading bindings until
 * the header's length has been used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 1591

/// <summary>
/// SNMP variable binding list
/// </summary>
internal sealed class VarBindList : SnmpValue, IEnumerable<VarBind>
{


    private readonly List<VarBind> variables = new List<VarBind>();


    public VarBindList()
    {

    }

    public override byte GetTag()
    {
        return ReportOids.SequenceTag;
    }

    public int GetCount()
    {
        return variables.Count;
    }

    public VarBind GetVarBind(int index)
    {
        return variables[index];
    }

    public void RemoveVarBindAt(int index)
    {
        variables.RemoveAt(index);
    }

    public void InsertVarBind(int index, VarBind item)
    {
        variables.Insert(index, item);
    }

    public void AddVarBind(VarBind item)
    {
        variables.Add(item);
    }

    /// <summary>
    /// The ObjectId constructor parses the text, and the binding is added with no value.
    /// </summary>
    public void AddOidText(string oid)
    {
        ObjectId id = new ObjectId(oid);
        VarBind binding = new VarBind(id);
        AddVarBind(binding);
    }

    public void AddObjectIdentifier(ObjectId id)
    {
        if (id == null)
            throw new ArgumentNullException(ResourceStrings.DecodeString(-1927009185), ResourceStrings.DecodeString(-1927009199));
        VarBind binding = new VarBind(id);
        AddVarBind(binding);
    }

    public void AddBinding(ObjectId id, SnmpValue value)
    {
        VarBind binding = new VarBind(id, value);
        AddVarBind(binding);
    }

    /// <summary>
    /// A null range is ignored rather than rejected, unlike a null id in AddObjectIdentifier.
    /// </summary>
    public void AddRange(IEnumerable<VarBind> range)
    {
        if (range != null)
        {
            foreach (VarBind item in range)
                AddVarBind(item);
        }
    }

    /// <summary>
    /// Scans the list in order and matches by ObjectId value rather than by reference; a null id is
    /// never found.
    /// </summary>
    public bool ContainsOid(ObjectId id)
    {
        if (id == null)
            return false;
        foreach (VarBind item in variables)
        {
            if (item.GetOid().ValueEquals(id))
                return true;
        }
        return false;
    }

    /// <summary>
    /// This is the list's own enumerator, so adding or removing bindings while enumerating throws
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<VarBind> GetEnumerator()
    {
        return variables.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return variables.GetEnumerator();
    }

    public override void Encode(SecurityContext buffer)
    {
        // Bindings are encoded into a separate buffer because the header needs their total length
        // before they are written to buffer.
        SecurityContext vars = new SecurityContext();
        foreach (VarBind item in variables)
        {
            item.Encode(vars);
        }
        SnmpValue.WriteHeader(buffer, GetTag(), vars.GetLength());
        buffer.Append((byte[])vars);
    }

    public static VarBindList Decode(byte[] data, ref int pos)
    {
        int length;
        byte typeCode = SnmpValue.ReadHeader(data, ref pos, out length);
        if (typeCode != ReportOids.SequenceTag)
            throw new AsnDecodeException(ResourceStrings.DecodeString(-1927009244));

        VarBindList vars = new VarBindList();
        int orig = pos;
        // Each pass subtracts the bytes that binding consumed, and the loop ends once the count
        // reaches zero or drops below it. An empty sequence yields an empty list.
        while (length > 0)
        {
            VarBind binding = VarBind.Decode(data, ref pos);
            length -= (pos - orig);
            orig = pos;
            vars.AddVarBind(binding);
        }
        return vars;
    }
}
