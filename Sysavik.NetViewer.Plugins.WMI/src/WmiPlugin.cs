/*
 * Registers the WMI scanner with the host: it loads WmiOptions, creates WmiScanner instances,
 * offers four option editors and requires an account login.
 */
#region Using Directives

using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;
using System.Collections.Generic;

#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
public class WmiPlugin : Plugin
{
    public override string Name
    {
        get
        {
            return "WMI";
        }
    }


    public override ScannerOptions LoadOptions(IOptionsLoader loader)
    {
        return new WmiOptions(loader);
    } //LoadOptions(IOptionsLoader loader)


    /// <summary>
    /// The options must be the WmiOptions made by LoadOptions; any other ScannerOptions type makes
    /// this cast throw.
    /// </summary>
    public override Scanner CreateScanner(string address, Account account,
        ScannerOptions options, ScanCompletedCallback callback, object userObject)
    {
        return new WmiScanner(address, account, (WmiOptions)options,
            callback, userObject);
    } //CreateScanner(...)


    /// <summary>
    /// Editors are yielded in this order, with the WMI-specific one first.
    /// </summary>
    public override IEnumerable<IPluginEditor> GetEditors()
    {
        yield return new WmiPluginEditor();
        yield return new StoreValuePluginEditor();
        yield return new MeasurementUnitPluginEditor();
        yield return new GeneralPluginEditor();
    } //GetEditors()


    public override bool IsLoginRequired
    {
        get
        {
            return true;
        }
    }
}
}
