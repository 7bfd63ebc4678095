// Stand-in for System.Management (WMI), which Mono only has as NotImplementedException: the
// members that the WMI-based scanners call, answering WQL queries from a text repository (see
// Repository.cs for its format). Credentials are not checked: Username and SecurePassword are
// taken and ignored, and so are the time-outs, ReturnImmediately and Rewindable.
// Errors come as WMI gives them: no repository file for the computer fails like an unreachable RPC
// server (COMException 0x800706BA); an unknown namespace or class, or a query that cannot be
// parsed, throws ManagementException "Invalid namespace", "Invalid class" or "Invalid query".
using System.Collections.Generic;
using System.Globalization;
using System.Security;

namespace System.Management
{
    public enum CimType
    {
        None,
        Real64,
        String,
        SInt64,
        UInt64,
        DateTime,
    }

    public class ConnectionOptions
    {
        public string Username { get; set; }
        public SecureString SecurePassword { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public class EnumerationOptions
    {
        public TimeSpan Timeout { get; set; }
        public bool ReturnImmediately { get; set; }
        public bool Rewindable { get; set; }
        /// <summary>
        /// When set, a query of a class also returns the instances of the classes derived from it.
        /// </summary>
        public bool EnumerateDeep { get; set; }
    }

    /// <summary>
    /// Path "\\host\namespace".
    /// </summary>
    public class ManagementScope
    {
        internal readonly string Host;
        internal readonly string Namespace;

        public ManagementScope(string path, ConnectionOptions options)
        {
            path = path.Replace('/', '\\');
            int end = path.StartsWith(@"\\") ? path.IndexOf('\\', 2) : -1;
            Host = end < 0 ? "" : path.Substring(2, end - 2);
            Namespace = end < 0 ? path : path.Substring(end + 1);
        }
    }

    public class ObjectQuery
    {
        internal readonly string QueryString;

        internal ObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query)
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;
        private readonly EnumerationOptions options;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
        {
            this.scope = scope;
            this.query = query;
            this.options = options;
        }

        /// <summary>
        /// Runs the query on the computer's repository; all errors are thrown from here.
        /// </summary>
        public ManagementObjectCollection Get() =>
            new ManagementObjectCollection(Repository.Query(scope.Host, scope.Namespace, query.QueryString, options.EnumerateDeep));

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementBaseObject>, IDisposable
    {
        internal ManagementObjectCollection(IEnumerable<ManagementBaseObject> objects) : base(objects)
        {
        }

        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        internal ManagementBaseObject(IEnumerable<PropertyData> properties)
        {
            Properties = properties;
        }

        public IEnumerable<PropertyData> Properties { get; }

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value, CimType type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; }
        public object Value { get; }
        public CimType Type { get; }
    }

    public class ManagementException : SystemException
    {
        internal ManagementException(string message, uint status) : base(message)
        {
            HResult = unchecked((int)status);
        }
    }

    public static class ManagementDateTimeConverter
    {
        /// <summary>
        /// CIM date-time "yyyymmddHHMMSS.mmmmmmsUUU": the time on the computer, then its offset
        /// from UTC in minutes; returned as this machine's local time.
        /// </summary>
        public static DateTime ToDateTime(string dmtfDate)
        {
            if (dmtfDate.Length != 25 || (dmtfDate[21] != '+' && dmtfDate[21] != '-'))
                throw new ArgumentOutOfRangeException(nameof(dmtfDate));
            var time = DateTime.ParseExact(dmtfDate.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture);
            int offset = int.Parse(dmtfDate.Substring(22), NumberStyles.None, CultureInfo.InvariantCulture);
            return new DateTimeOffset(time, TimeSpan.FromMinutes(dmtfDate[21] == '-' ? -offset : offset)).LocalDateTime;
        }
    }
}
