/*
 * Concrete WMI scanner whose namespace, query and inactive range come straight from WmiOptions. It
 * reports the largest decoded value. String properties are decoded through the configured Regex,
 * and all other types fall back to the base conversion.
 */
#region Using Directives

using Sysavik.NetViewer.Plugins.API;
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
public class WmiScanner : AbstractWmiScanner
{
    private readonly WmiOptions wmiOptions;


    public WmiScanner(string address, Account account, WmiOptions options,
        ScanCompletedCallback callback, object userObject) :
        base(address, account, options, callback, userObject)
    {
        wmiOptions = options;
    }


    protected override string Namespace
    {
        get
        {
            return wmiOptions.Namespace;
        }
    }


    protected override string Query
    {
        get
        {
            return wmiOptions.Query;
        }
    }


    protected override bool IsInactiveByValue
    {
        get
        {
            return wmiOptions.InactiveByValue;
        }
    }


    protected override long InactiveMinValue
    {
        get
        {
            return wmiOptions.InactiveMinValue;
        }
    }


    protected override long InactiveMaxValue
    {
        get
        {
            return wmiOptions.InactiveMaxValue;
        }
    }


    /// <summary>
    /// Fixed to Maximum, so a query that returns several numbers reports the largest one.
    /// </summary>
    protected override WmiOperation Operation
    {
        get
        {
            return WmiOperation.Maximum;
        }
    }


    /// <summary>
    /// Details begin with the unexpanded query text, followed by one "Name: value" line per
    /// property, with an empty value for null.
    /// </summary>
    protected override string GetDetails(List<PropertyData> props)
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendLine(Query);

        foreach(PropertyData prop in props)
        {
            sb.Append(prop.Name);
            sb.Append(@": ");
            sb.AppendLine(prop.Value != null? ToString(prop): "");
        }
        return sb.ToString();
    } //GetDetails(List<PropertyData> props)


    /// <summary>
    /// String properties are parsed by ScannerUtils.TryParseLong with the options' Regex, and its
    /// result decides success; other CIM types go through the base Convert.ToInt64 path.
    /// </summary>
    protected override bool DecodeValue(PropertyData prop, out long longValue)
    {
        if(prop.Type == CimType.String)
        {
            string value = (string)prop.Value;
            return ScannerUtils.TryParseLong(value, wmiOptions.Regex, 1.0, out longValue, out _);
        }
        return base.DecodeValue(prop, out longValue);
    } //DecodeValue(PropertyData prop, out long longValue)

}
}
