using System;
using System.Net;

internal sealed partial class IpAddressValue : OctetStringValue {



    public override byte Kind() {
        return ReportOids.IpAddressTag;
    }







    public override string ToString() {
        string s;
        if (Value == null) {
            s = String.Empty;
        } else {
            IPAddress addr = new IPAddress(Value);

            s = addr.ToString();
        }

        return s;
    }




    public override bool Equals(Object obj) {
        if (ReferenceEquals(null, obj)) {
            return false;
        }
        if (ReferenceEquals(this, obj)) {
            return true;
        }
        // Requires the exact type, so a plain OctetStringValue with the same bytes never compares
        // equal.
        if (obj.GetType() != typeof(IpAddressValue)) {
            return false;
        }
        return ValueEquals((IpAddressValue)obj);
    }




    /// <summary>
    /// Reads the tag and length header, then the value bytes, and leaves idx just past the value.
    /// Any tag other than the IP-address tag throws.
    /// </summary>
    public static IpAddressValue Deserialize(byte [] data, ref int idx) {
        int length;
        byte tag = SnmpValue.ReadHeader(data, ref idx, out length);
        if (tag != ReportOids.IpAddressTag) {
            throw new AsnTypeException(ResourceStrings.DecodeString(-1927009303));
        }

        // Checks that the stated length fits in the remaining buffer before copying, so a
        // truncated packet fails here instead of inside BlockCopy.
        if (data.Length - idx < length) {
            throw new OverflowException(ResourceStrings.DecodeString(-1927009592));
        }

        byte[] bytes;
        // A zero-length value is stored as null, so ToString prints it as an empty string.
        if (length == 0) {
            bytes = null;
        } else {
            bytes = new byte[length];
            Buffer.BlockCopy(data, idx, bytes, 0, length);
            idx += length;
        }

        return new IpAddressValue(bytes);
    }
}
