/*
 * Holds the WMI scanner's settings, reading each one from the loader with a default and writing
 * them back through Save. Save always writes Namespace but skips every other field that still
 * equals its load default, so a reload restores the same values. WmiBrowser is neither loaded nor
 * saved.
 */
#region Using Directives


using Sysavik.NetViewer.Plugins.API;
using System.Text.RegularExpressions;


#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
public class WmiOptions : ScannerOptions
{
    public string Namespace { get; set; }
    public string Query { get; set; }
    public bool InactiveByValue { get; set; }
    public long InactiveMinValue{ get; set; }
    public long InactiveMaxValue{ get; set; }
    public IWmiBrowser WmiBrowser{ get; set; }
    public string Regex { get; set; }


    /// <summary>
    /// A missing Namespace falls back to root\WMI; the inactive range defaults to 0..0 and only
    /// counts when InactiveByValue is set.
    /// </summary>
    public WmiOptions(IOptionsLoader loader) : base(loader)
    {
        Namespace = loader.GetStringDef("Namespace", @"root\WMI");
        Query = loader.GetStringDef("Query", "");
        InactiveByValue = loader.GetBoolDef("InactiveByValue", false);
        InactiveMinValue = loader.GetLongDef("InactiveMinValue", 0L);
        InactiveMaxValue = loader.GetLongDef("InactiveMaxValue", 0L);
        Regex = loader.GetStringDef("Regex", "");
    } //WmiOptions(...)


    public override void Save(IOptionsWriter writer)
    {
        base.Save(writer);
        writer.SetString("Namespace", Namespace);
        if(!string.IsNullOrEmpty(Query))
        {
            writer.SetString("Query", Query);
        }

        if(InactiveByValue)
        {
            writer.SetBool("InactiveByValue", InactiveByValue);
        }
        if(InactiveMinValue != 0)
        {
            writer.SetLong("InactiveMinValue", InactiveMinValue);
        }
        if(InactiveMaxValue != 0)
        {
            writer.SetLong("InactiveMaxValue", InactiveMaxValue);
        }
        if(!string.IsNullOrEmpty(Regex))
        {
            writer.SetString("Regex", Regex);
        }
    } //Save(IOptionsWriter writer)

}
}
