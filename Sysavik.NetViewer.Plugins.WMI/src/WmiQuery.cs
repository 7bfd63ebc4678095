/*
 * Namespace and query pair passed to and returned from IWmiBrowser.GetWmiQuery.
 */
#region Using Directives


using Sysavik.NetViewer.Plugins.API;


#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
public class WmiQuery
{
    public string Namespace;
    public string Query;
}
}
