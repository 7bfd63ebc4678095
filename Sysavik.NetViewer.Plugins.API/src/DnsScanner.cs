/*
 * Base for scanners that need the target's IP addresses before they can work. BeginScan checks the
 * address, passes a literal IP straight through, and otherwise starts an asynchronous lookup
 * through DnsCache. Whichever thread finishes the lookup hands the addresses to the subclass's
 * OnAddressResolved, and every failure goes to OnError with a reason.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Sysavik.NetViewer.Plugins.API
{
	public abstract class DnsScanner : Scanner
    {
        public DnsScanner(string address, ScannerOptions options, ScanCompletedCallback callback, object userObject)
            : base(address, options, callback, userObject)
        {
        }
       
        public override void BeginScan()
        {
            if (string.IsNullOrEmpty(Address))
            {
                OnError(EmptyAddressError, "");
                return;
            }

            if (string.IsNullOrEmpty(Host))
            {
                OnError(InvalidAddressError, "");
                return;
            }

            IPAddress ip;
            if (IPAddress.TryParse(Host, out ip))
            {
                OnAddressResolved(new[] { ip });
                return;
            }

            try
            {
                var res = DnsCache.BeginGetHostAddresses(
                    Host,
                    GetHostAddressesCallback,
                    null);

                // When the lookup finishes synchronously, the callback also runs on this thread
                // and ignores it. The result is collected here instead, so EndGetHostAddresses
                // runs only once per lookup.
                if (res.CompletedSynchronously)
                    OnDnsCompleted(res);
            }
            catch (SocketException sex)
            {
                var reason = GetSocketErrorCode(sex.SocketErrorCode);
                OnError(reason, sex);
            }
            catch (Exception ex)
            {
                OnError(InvalidAddressError, ex);
            }
        }

        void GetHostAddressesCallback(IAsyncResult res)
        {
            try
            {
                // Handles only lookups that finished on another thread, because synchronous
                // completions are already handled in BeginScan.
                if (!res.CompletedSynchronously)
                    OnDnsCompleted(res);
            }
            catch (SocketException sex)
            {
                var reason = GetSocketErrorCode(sex.SocketErrorCode);
                OnError(reason, sex);
            }
            catch (Exception ex)
            {
                OnError(InvalidAddressError, ex);
            }
        }

        void OnDnsCompleted(IAsyncResult res)
        {
            var addresses = DnsCache.EndGetHostAddresses(Host, res);
            OnAddressResolved(addresses);
        }

        protected abstract void OnAddressResolved(IPAddress[] ipAddresses);
	}
}
