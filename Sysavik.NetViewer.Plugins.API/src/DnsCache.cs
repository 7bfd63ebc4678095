/*
 * Keeps the last DNS answer for each host string in a thread-safe map shared by all callers, so
 * that GetIPAddresses can reuse addresses that the blocking lookup or the Begin/End pair already
 * resolved. A successful lookup replaces the entry and a failed one removes it.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;

namespace Sysavik.NetViewer.Plugins.API
{
    public static class DnsCache
    {
        static readonly ConcurrentDictionary<string, IPAddress[]> host2addresses = new ConcurrentDictionary<string, IPAddress[]>();

        public static IPAddress[] GetHostAddresses(string address)
        {
            try
            {
                var ips = Dns.GetHostAddresses(address);
                Register(address, ips);
                return ips;
            }
            catch (Exception)
            {
                Unregister(address);
                throw;
            }
        }

        public static IAsyncResult BeginGetHostAddresses(string address, AsyncCallback callback, object userObj)
        {
            try
            {
                var idn = new IdnMapping();
                // Internationalized names are converted to their ASCII form before resolving, but
                // the cache key stays the caller's spelling, which must be passed again to
                // EndGetHostAddresses.
                return Dns.BeginGetHostAddresses(idn.GetAscii(address), callback, userObj);
            }
            catch (Exception)
            {
                Unregister(address);
                throw;
            }
        }

        public static IPAddress[] EndGetHostAddresses(string address, IAsyncResult res)
        {
            try
            {
                var ips = Dns.EndGetHostAddresses(res);
                Register(address, ips);
                return ips;
            }
            catch (Exception)
            {
                Unregister(address);
                throw;
            }
        }

        static void Register(string address, IPAddress[] addresses)
        {
            host2addresses[address] = addresses;
        }

        static void Unregister(string address)
        {
            IPAddress[] addresses;
            host2addresses.TryRemove(address, out addresses);
        }

        public static IPAddress[] GetIPAddresses(string address)
        {
            IPAddress ip;
            // A string that contains a dot after its first character and parses as an IP address
            // is answered without the cache. The dot test keeps bare numbers, which
            // IPAddress.TryParse also accepts, out of this branch.
            if (address.IndexOf('.') > 0 && IPAddress.TryParse(address, out ip))
                return new[] { ip };
            IPAddress[] addresses;
            // Returns null, not an empty array, when the host was never resolved or its last
            // lookup failed.
            return host2addresses.TryGetValue(address, out addresses) ? addresses : null;
        }

    }

}
