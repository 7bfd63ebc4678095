using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Sysavik.NetViewer.Plugins.API
{
    /// <summary>
    /// Base class for all types of scanners
    /// </summary>
    public abstract class Scanner
    {
        #region  ===================================================== consts

        // Unknown Error
        public const int UnknownError = 0;

        // Generic errors
        public const int UnknownScanningMethodError = 10;
        /// <summary>
        /// Codes up to 9999 overlap the ranges produced by the socket, IPStatus and web status
        /// mappers below, so new generic codes must stay below those ranges.
        /// </summary>
        public const int UnknownPluginError = 11;
        public const int TimeoutError = 20;
        public const int EmptyAddressError = 21;
        public const int InvalidAddressError = 22;
        public const int InvalidPortNumberError = 23;
        public const int UnknownUriSchemeError = 24;
        public const int AccessDeniedError = 25;
        public const int InvalidUriError = 26;
        /// <summary>
        /// Plugin-specific codes should start at ReservedCodeRange (40000) so they never collide
        /// with these or with mapped system codes.
        /// </summary>
        public const int ValueOutOfRangeError = 30;
        public const int ValueNotFoundError = 31;

        // reserved numeric range for plugin internal use
        public const int ReservedCodeRange = 40000;
        #endregion

        private readonly string address;
        private readonly ScannerOptions options;
        private readonly ScanCompletedCallback callback;
        private readonly object userObject;

        /// <summary>
        /// Must eventually lead to exactly one OnCompleted call, since the host learns the result
        /// only through the callback.
        /// </summary>
        public abstract void BeginScan();

        /// <summary>
        /// The options object is kept by reference, so later edits to it are seen by this scanner.
        /// </summary>
        protected Scanner(string address, ScannerOptions options,
            ScanCompletedCallback callback, object userObject)
        {
            this.address = address;
            this.options = options;
            this.callback = callback;
            this.userObject = userObject;
        }

        /// <summary>
        /// The address property
        /// </summary>
        public string Address
        {
            get { return address; }
        }

        /// <summary>
        /// Extract just the "host" (name or IP address) part of an Address value.
        /// </summary>
        public string Host
        {
            get { return ScannerUtils.GetHostFromAddress(address); }
        }

        /// <summary>
        /// Current scanner options like Timeout, MeasurementUnit, etc
        /// </summary>
        public ScannerOptions Options
        {
            get { return options; }
        }

        /// <summary>
        /// Invokes the callback synchronously on the caller's thread; a null callback throws here
        /// rather than at construction.
        /// </summary>
        protected void OnCompleted(ScanResult scanResult)
        {
            callback(this, scanResult, userObject);
        }

        protected void OnSucceeded(long longValue, string details)
        {
            OnCompleted(ScanResult.Succeeded(longValue, details));
        }

        protected void OnSucceeded(string stringValue, string details)
        {
            OnCompleted(ScanResult.Succeeded(stringValue, details));
        }

        /// <summary>
        /// Kept only for older plugins; a warning is now an ordinary success whose details carry
        /// the text.
        /// </summary>
        [Obsolete("OnWarning is deprecated, please use OnSucceeded instead.")]
        protected void OnWarning(long value, string details)
        {
            OnSucceeded(value, details);
        }

        protected void OnError(int errorCode, string details)
        {
            OnCompleted(ScanResult.Error(errorCode, details));
        }

        /// <summary>
        /// Details become the message chain of ex and all inner exceptions, joined with "\n Cause:
        /// ".
        /// </summary>
        protected void OnError(int errorCode, Exception ex)
        {
            OnCompleted(ScanResult.Error(errorCode, ex));
        }

        /// <summary>
        /// Empty by default; subclasses override it for periodic work between scans.
        /// </summary>
        public virtual void Tick()
        {}

        /// <summary>
        /// Maps a socket error into the 2000 range, e.g. ConnectionRefused (10061) gives 12061.
        /// OperationAborted (995) and IOPending (997) go to 12995 and 12997, because 2000 + 995
        /// would fall in the 2000s.
        /// </summary>
        public static int GetSocketErrorCode(SocketError socketError)
        {
            if (socketError == SocketError.TimedOut)
                return Scanner.TimeoutError;
            // Success is not a valid failure code, so it and the generic SocketError both collapse
            // to UnknownError.
            if (socketError == SocketError.SocketError
                || socketError == SocketError.Success)
                return Scanner.UnknownError;
            if (socketError == SocketError.OperationAborted
                || socketError == SocketError.IOPending)
                return 12000 + (int)socketError;
            return 2000 + (int)socketError;
        }

        /// <summary>
        /// IPStatus values are returned unchanged; only TimedOut, Unknown and Success are remapped.
        /// </summary>
        public static int GetIPStatusErrorCode(IPStatus ipStatus)
        {
            if (ipStatus == IPStatus.TimedOut)
                return Scanner.TimeoutError;
            if (ipStatus == IPStatus.Unknown
                || ipStatus == IPStatus.Success)
                return Scanner.UnknownError;
            return (int)ipStatus;
        }

        /// <summary>
        /// Web exception statuses are offset by 10000, e.g. ConnectFailure (2) becomes 10002.
        /// </summary>
        public static int GetWebExceptionStatusErrorCode(WebExceptionStatus webExceptionStatus)
        {
            if (webExceptionStatus == WebExceptionStatus.Timeout)
                return Scanner.TimeoutError;
            if (webExceptionStatus == WebExceptionStatus.Success)
                return Scanner.UnknownError;
            return (int)webExceptionStatus + 10000;
        }
    }

    /// <summary>
    /// Immutable outcome of one scan. A single field holds either the measured value or the error
    /// code, depending on state.
    /// </summary>
    public class ScanResult
    {
        // Unknown is used when result is not evaluated yet, so
        // it means "please run the scanner all over again and
        // wait for further result arrival"
        public static ScanResult Unknown = new ScanResult(ResultState.Unknown, 0, null, "");

        // Inactive is returned when scan result is ERROR, for example
        // network device did not respond during specified (or default)
        // timeout
        private readonly ResultState state;           // active, inactive, etc
        private readonly long valueOrCode;            // [active] = value, [inactive] = error code
        private readonly string stringValue;          // [active] = string value or null, [inactive] = null
        private readonly string details;              // [active] = warning description, [inactive] = error details

        private ScanResult(ResultState state, long valueOrCode,
                           string stringValue, string details)
        {
            this.state = state;
            this.valueOrCode = valueOrCode;
            // Null details are stored as "" so Details never returns null.
            this.details = details == null ? "" : details;
            this.stringValue = stringValue;
        }

        /// <summary>
        /// Current scanner result state. It's Active on success and
        /// Inactive on error. Unknown status is also possible, but
        /// it cannot be returned by a scanner in the "results" - 
        /// only "if user did not receive any results yet".
        /// </summary>
        public ResultState State
        {
            get { return state; }
        }

        /// <summary>
        /// The value, that the scanner has measured. For example, it
        /// will be in milliseconds for ping (ResponseTimeScanner).
        /// This property will be 0 in case of scanner error or failure.
        /// </summary>
        public long LongValue
        {
            get
            {
                // An error code must not leak out as a measured value, so non-active states report
                // 0.
                switch (state)
                {
                    case ResultState.Unknown:
                    case ResultState.Inactive:
                        return 0;
                    default:
                        return valueOrCode;
                }
            }
        }

        /// <summary>
        /// The value, that the scanner has measured, e.g. process name.
        /// It will be null if error status or if numeric value is expected instead.
        /// </summary>
        public string StringValue
        {
            get
            {
                switch (state)
                {
                    case ResultState.Unknown:
                    case ResultState.Inactive:
                        return null;
                    default:
                        return stringValue;
                }
            }
        }

        /// <summary>
        /// An error code, for example when socket connection failed.
        /// Or, means UnknownError (0) on active state
        /// </summary>
        public int ErrorCode
        {
            get
            {
                // Active results keep their value in the same field, so they must report
                // UnknownError here instead.
                switch (state)
                {
                    case ResultState.Unknown:
                    case ResultState.Active:
                        return Scanner.UnknownError;
                    default:
                        // Narrowed to int; error results are built only from int codes, so the
                        // cast cannot lose data.
                        return (int)valueOrCode;
                }
            }
        }

        /// <summary>
        /// A detailed description of error or warning, for example
        /// connection timed out and so on.
        /// </summary>
        public string Details
        {
            get { return details; }
        }

        /// <summary>
        /// Creates succeeded scanner result object
        /// </summary>
        /// <param name="value">value (e.g., response time for ping, or number of lines)</param>
        /// <param name="details">additional details (e.g. "hops = 3")</param>
        /// <returns>created scan result object</returns>
        public static ScanResult Succeeded(long value, string details)
        {
            return new ScanResult(ResultState.Active, value, null, details);
        }

        /// <summary>
        /// Creates succeeded scanner result object
        /// </summary>
        /// <param name="value">string value (e.g., sensor state, or process name)</param>
        /// <param name="details">additional details (e.g. "hops = 3")</param>
        /// <returns>created scan result object</returns>
        public static ScanResult Succeeded(string value, string details)
        {
            // Caps string values at 255 characters: 252 kept plus "...", e.g. a 300-char value
            // becomes exactly 255.
            if (value != null && value.Length > 255)
            {
                value = value.Substring(0, 252) + "...";
            }
            // A string success always has LongValue 0.
            return new ScanResult(ResultState.Active, 0, value, details);
        }

        /// <summary>
        /// Creates error scanner result object
        /// </summary>
        /// <param name="errorCode">global error code (e.g., Scanner.Timeout)</param>
        /// <param name="details">message, describing error details</param>
        /// <returns>created scan result object</returns>
        public static ScanResult Error(int errorCode, string details)
        {
            return new ScanResult(ResultState.Inactive, errorCode, null, details);
        }

        /// <summary>
        /// Creates error scanner result object
        /// </summary>
        /// <param name="errorCode">global error code (e.g., Scanner.Timeout)</param>
        /// <param name="ex">Exception object - source of error</param>
        /// <returns>created scan result object</returns>
        public static ScanResult Error(int errorCode, Exception ex)
        {
            // inner exception processing
            StringBuilder sb = new StringBuilder();
            // Walks the inner-exception chain so the root cause appears last in Details.
            for (Exception inner = ex; inner != null; inner = inner.InnerException)
            {
                if (sb.Length > 0)
                    sb.Append("\n Cause: ");
                sb.Append(inner.Message);
            }
            return new ScanResult(ResultState.Inactive, errorCode, null, sb.ToString());
        }
    }

    public delegate void ScanCompletedCallback(Scanner scanner, ScanResult result, object userObject);

    /// <summary>
    /// Scanner state
    /// </summary>
    public enum ResultState
    {
        /// <summary>
        /// result not received yet
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// scan operation failed, so the target device
        /// is considered "inactive" or "powered off" state
        /// </summary>
        Inactive = 0,

        /// <summary>
        /// scan operation succeeded, so the target device
        /// state is "active" or "powered on"
        /// </summary>
        Active = 1
    }
}
