/*
 * Runs a WMI query against a remote host on a thread-pool thread and turns the returned properties
 * into one scan result. BeginScan queues ExecuteProcess, which connects with the account's
 * credentials, puts every property of every returned object into one list, and passes that list to
 * GetDetails and then OnCompleted. OnCompleted decodes each property through DecodeValue, fails on
 * a value in the inactive range, and combines the numbers with the chosen WmiOperation; if none
 * decode, the first readable value is reported as text. Subclasses supply the namespace, query and
 * details, and may override the rest.
 */
#region Using Directives

using Sysavik.NetViewer.Plugins.API;
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Threading;

#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
/// <summary>
/// Selects how OnCompleted combines several numbers; only Minimum and Maximum have their own
/// branches, every other member sums, and Average then divides the sum by the count.
/// </summary>
public enum WmiOperation
{
    Minimum, Maximum, Summary, Average, EnumerateInstances
} // enum WmiOperation



public abstract class AbstractWmiScanner : Scanner
{
    /// <summary>
    /// Error codes passed to OnError for a value in the inactive range, for no usable value, and
    /// for any failure while connecting or querying.
    /// </summary>
    private const int ErroneousValue  = 50001;
    private const int ValueNotFoundError = 50003;
    private const int UnableToExecuteError = 50004;


    /// <summary>
    /// Credentials for ExecuteProcess; the user name and password are applied only when present.
    /// </summary>
    private readonly Account account;


    public AbstractWmiScanner(string address, Account account,
        ScannerOptions options, ScanCompletedCallback callback,
        object userObject) : base(address, options, callback, userObject)
    {
        this.account = account;
    }


    protected abstract string Namespace { get; }
    protected abstract string Query { get; }
    protected virtual bool IsInactiveByValue { get { return false; } }
    protected virtual long InactiveMinValue { get { return 0; } }
    protected virtual long InactiveMaxValue { get { return 0; } }
    protected virtual WmiOperation Operation { get { return WmiOperation.Average; } }
    protected abstract string GetDetails(List<PropertyData> props);


    /// <summary>
    /// Returns at once and the query runs later on the thread pool; only a failure to queue it is
    /// reported here, as UnknownError.
    /// </summary>
    public override void BeginScan()
    {
        try
        {
            ThreadPool.QueueUserWorkItem(ExecuteProcess);
        }
        catch(Exception ex)
        {
            OnError(UnknownError, ex);
        }
    } //BeginScan()


    /// <summary>
    /// Accepts anything Convert.ToInt64 can convert; a null value or a failed conversion returns
    /// false with longValue 0, so OnCompleted may still use the property as text.
    /// </summary>
    protected virtual bool DecodeValue(PropertyData prop, out long longValue)
    {
        if(prop.Value != null)
        {
            try
            {
                longValue = Convert.ToInt64(prop.Value);
                return true;
            }
            catch
            {
            }
        }
        longValue = 0L;
        return false;
    } //DecodeValue(PropertyData prop, out long longValue)


    private void ExecuteProcess(object state)
    {
        try
        {
            ConnectionOptions connectionOptions =  new ConnectionOptions();
            if(!string.IsNullOrEmpty(account.User))
            {
                connectionOptions.Username = account.GetFinalUser(Address);
            }
            if(account.Password != null && account.Password.Length > 0)
            {
                connectionOptions.SecurePassword = account.Password;
            }
            // The same Options.TimeoutSec limit applies to connecting here and to enumerating
            // below.
            connectionOptions.Timeout = TimeSpan.FromSeconds(Options.TimeoutSec);

            ManagementScope scope = new ManagementScope(
                @"\\" + Host + @"\" + Namespace, connectionOptions);

            EnumerationOptions enumOptions = new EnumerationOptions();
            enumOptions.Timeout = TimeSpan.FromSeconds(Options.TimeoutSec);
            // Get blocks until the query completes and the results can be walked only once, so all
            // properties are copied into a list in a single pass.
            enumOptions.ReturnImmediately = false;
            enumOptions.Rewindable = false;
            enumOptions.EnumerateDeep = true;

            // Macros in the query text are expanded for this scan's Address before parsing.
            string query = ScannerUtils.ReplaceMacros(Query, Address);
            ObjectQuery objQuery = new SelectQuery(query);

            using(ManagementObjectSearcher objSearcher =
                new ManagementObjectSearcher(scope, objQuery, enumOptions))
            using(ManagementObjectCollection objects = objSearcher.Get())
            {
                List<PropertyData> props = new List<PropertyData>();
                List<ManagementBaseObject> managementObjects = new List<ManagementBaseObject>();
                try
                {
                    // Every property of every returned object goes into one flat list, so a query
                    // returning three objects of two properties yields six values. The objects are
                    // disposed only after their values have been read.
                    foreach(ManagementBaseObject baseObject in objects)
                    {
                        managementObjects.Add(baseObject);
                        foreach(PropertyData prop in baseObject.Properties)
                        {
                            props.Add(prop);
                        }
                    }

                    string details = GetDetails(props);

                    // In wizard mode no value is evaluated: the scan succeeds with 0 and the
                    // details text.
                    if(Options.IsWizard)
                    {
                        OnSucceeded(0L, details);
                        return;
                    }

                    OnCompleted(props, details);
                }
                finally
                {
                    foreach(ManagementBaseObject managementObject in managementObjects)
                    {
                        managementObject.Dispose();
                    }
                }
            }
        }
        catch(Exception ex)
        {
            // A failure in connecting, querying, building details or reporting lands here as
            // UnableToExecuteError.
            OnError(UnableToExecuteError, ex);
        }
    } //ExecuteProcess()


    /// <summary>
    /// The first decoded number seeds longValue and later ones combine by Operation, so values 3,
    /// 7, 5 give 3 under Minimum, 7 under Maximum and 15 under Summary. Average divides the sum by
    /// the count with Math.Round's default round-to-even, so 2 and 3 give 2.5, which becomes 2.
    /// </summary>
    protected virtual void OnCompleted(List<PropertyData> props, string details)
    {
        string strValue = null;
        long longValue = 0;
        long count = 0;
        foreach(PropertyData prop in props)
        {
            object value = prop.Value;
            long number;
            if(DecodeValue(prop, out number))
            {
                // One decoded value inside the inactive range fails the whole scan at once,
                // whatever the other values are.
                if(IsInactiveByValue && ScannerUtils.Between(number,
                    InactiveMinValue, InactiveMaxValue))
                {
                    OnError(ErroneousValue, details);
                    return;
                }
                else
                {
                    if(count > 0)
                    {
                        switch(Operation)
                        {
                        case WmiOperation.Minimum:
                            longValue = Math.Min(longValue, number);
                            break;

                        case WmiOperation.Maximum:
                            longValue = Math.Max(longValue, number);
                            break;

                        default:
                            longValue += number;
                            break;
                        }
                    }
                    else
                    {
                        longValue = number;
                    }
                    count++;
                }
            }
            else if(strValue == null && value != null)
            {
                // Only the first non-null value that does not decode is kept, and it is used only
                // if no property decodes as a number.
                strValue = ToString(prop);
            }
        }
        if(count > 0)
        {
            if(Operation == WmiOperation.Average)
            {
                longValue = (long)Math.Round(((double)longValue) / count);
            }
            OnSucceeded(longValue, details);
        }
        else if(strValue != null)
        {
            OnSucceeded(strValue, details);
        }
        else
        {
            OnError(ValueNotFoundError, details);
        }
        return;
    } //OnCompleted(List<PropertyData> props, string details)


    /// <summary>
    /// Null stays null, and each array item is followed by "; ", so {1, 2} becomes "1; 2; ". CIM
    /// datetime strings are converted to DateTime text, keeping the raw string if conversion fails;
    /// other values use their own ToString.
    /// </summary>
    protected static string ToString(PropertyData prop)
    {
        object value = prop.Value;
        if(value == null)
        {
            return null;
        }

        Array arrValue = value as Array;
        if(arrValue != null)
        {
            StringBuilder sb = new StringBuilder();
            foreach(object item in arrValue)
            {
                sb.Append(item);
                sb.Append(@"; ");
            }
            return sb.ToString();
        }

        if((prop.Type == CimType.DateTime) && (value is string))
        {
            string stringValue = (string)value;
            string res;
            try
            {
                res = ManagementDateTimeConverter.
                    ToDateTime(stringValue).ToString();
            }
            catch
            {
                res = stringValue;
            }
            return res;
        }

        return value.ToString();
    } //ToString(PropertyData prop)

}
}
