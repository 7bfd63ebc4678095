using System;
using System.Net;

internal sealed partial class IpAddressValue : OctetStringValue {



    [System.Runtime.CompilerServices.SpecialName]
    public override byte Kind() {
        return ReportOids.lo;
    }







    public override string ToString() {
        string s;
        if (oi == null) {
            s = String.Empty;
        } else {
            IPAddress addr = new IPAddress(oi);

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
        return oo((IpAddressValue)obj);
    }




    /// <summary>
    /// Reads the tag and length header, then the value bytes, and leaves idx just past the value.
    /// Any tag other than the IP-address tag throws.
    /// </summary>
    public static IpAddressValue Deserialize(byte [] data, ref int idx) {
        int _len;
        byte _type = SnmpValue.nf(data, ref idx, out _len);
        if (_type != ReportOids.lo) {
            throw new af(ResourceStrings.DecodeString(-1927009303));
        }

        // Checks that the stated length fits in the remaining buffer before copying, so a
        // truncated packet fails here instead of inside BlockCopy.
        if (data.Length - idx < _len) {
            throw new OverflowException(ResourceStrings.DecodeString(-1927009592));
        }

        byte[] _data;
        // A zero-length value is stored as null, so ToString prints it as an empty string.
        if (_len == 0) {
            _data = null;
        } else {
            _data = new byte[_len];
            Buffer.BlockCopy(data, idx, _data, 0, _len);
            idx += _len;
        }

        return new IpAddressValue(_data);
    }
}
