namespace Sysavik.NetViewer.Plugins.Service
{
    using Sysavik.NetViewer.Plugins.API;
    using Sysavik.NetViewer.Plugins.WMI;
    using System;
    using System.Collections.Generic;
    using System.Management;

    /// <summary>
    /// Monitors service availability.
    /// </summary>
    public class ServiceScanner : AbstractWmiScanner
    {
        /// <summary>
        /// Reported through OnError when the service exists but its state is anything other than
        /// "Running".
        /// </summary>
        private const int ServiceIsNotRunning = 50100;
        /// <summary>
        /// Reported when the query returns no row, that is, no service with the configured name.
        /// </summary>
        private const int ServiceNotFound = 50101;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceScanner"/> class.
        /// </summary>
        /// <param name="address">The server address.</param>
        /// <param name="login">The login used to access server.</param>
        /// <param name="options">The options used to perform scan.</param>
        /// <param name="callback">The scan completed callback.</param>
        /// <param name="userObject">A user object to pass to the callback.</param>
        public ServiceScanner(string address, Account login, ServiceOptions options, ScanCompletedCallback callback, object userObject)
            : base(address, login, options, callback, userObject)
        {
        }

        /// <summary>
        /// Gets the WMI query namespace.
        /// </summary>
        protected override string Namespace
        {
            get { return @"root\cimv2"; }
        }

        /// <summary>
        /// Gets the WMI query.
        /// </summary>
        protected override string Query
        {
            get
            {
                ServiceOptions serviceOptions = (ServiceOptions)Options;
                // Backslashes are doubled before quotes are escaped, so the escapes added for
                // quotes are not doubled again. A null name becomes an empty string, which matches
                // no service.
                string serviceName = (serviceOptions.ServiceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                // Name is the service's short key name, not its display name. Only State is
                // selected, so values[0] is the state string.
                return "select State from Win32_Service where Name='" + serviceName + "'";
            }
        }

        /// <summary>
        /// Called in order to compose the details message.
        /// </summary>
        protected override string GetDetails(List<PropertyData> values)
        {
            ServiceOptions serviceOptions = (ServiceOptions)Options;
            // An empty values list means no matching service; the message then carries the name
            // alone.
            if (values.Count > 0)
            {
                string state = Convert.ToString(values[0].Value);
                // The state is lowercased for the message, e.g. "Stopped" gives "Service 'Spooler'
                // is stopped".
                return "Service '" + serviceOptions.ServiceName + "' is " + state.ToLower();
            }
            else
            {
                return "Service name: " + serviceOptions.ServiceName;
            }
        }

        /// <summary>
        /// Called when scan operation has been completed.
        /// </summary>
        protected override void OnCompleted(List<PropertyData> values, string details)
        {
            if (values.Count > 0)
            {
                string state = Convert.ToString(values[0].Value);
                // The comparison is exact and case-sensitive, so pending states such as "Start
                // Pending" count as not running.
                if (state == "Running")
                {
                    OnSucceeded(state, details);
                }
                else
                {
                    OnError(ServiceIsNotRunning, details);
                }
            }
            else
            {
                OnError(ServiceNotFound, details);
            }
        }
    }
}
