/*
 * Edits WmiOptions in a user control. Init copies the options into the controls, and Apply writes
 * the trimmed text and the range values back. The range fields are enabled only while the inactive
 * check box is ticked. The browse button passes the current namespace and query to the IWmiBrowser
 * taken from the options in Init, so Init must run before that button is used.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;

#endregion // Using Directives


namespace Sysavik.NetViewer.Plugins.WMI
{
public partial class WmiPluginEditor : UserControl, IPluginEditor
{

#region Public methods

    public WmiPluginEditor()
    {
        InitializeComponent();
    } //WmiPluginEditor()


    public void Init(ScannerOptions options)
    {
        WmiOptions wmiOptions = (WmiOptions)options;
        wmiBrowser = wmiOptions.WmiBrowser;
        edNamespace.Text = wmiOptions.Namespace;
        edQuery.Text = wmiOptions.Query;
        cbInactive.Checked = wmiOptions.InactiveByValue;
        // The range is widened before Value is set because NumericUpDown rejects a Value outside
        // Minimum..Maximum.
        edInactiveMin.Minimum = long.MinValue;
        edInactiveMin.Maximum = long.MaxValue;
        edInactiveMin.Value = wmiOptions.InactiveMinValue;

        edInactiveMax.Minimum = long.MinValue;
        edInactiveMax.Maximum = long.MaxValue;
        edInactiveMax.Value = wmiOptions.InactiveMaxValue;

        // Wizard mode keeps only namespace and query, read-only, and shrinks the control so the
        // space below the query equals the space above the namespace box; a query bottom of 105
        // and a namespace top of 3 give a height of 108.
        if(options.IsWizard)
        {
            cbInactive.Visible = false;
            edInactiveMax.Visible = false;
            edInactiveMin.Visible = false;
            lbInactiveMax.Visible = false;

            edRegEx.Visible = false;
            lbRegEx.Visible = false;

            edQuery.Enabled = false;
            edNamespace.Enabled = false;
            btWmiBrowser.Enabled = false;

            Height = edQuery.Bottom + edNamespace.Top;
        }

        edRegEx.Text = wmiOptions.Regex;

        UpdateState();
    } //Init(ScannerOptions options)


    public void Apply(ScannerOptions options)
    {
        WmiOptions wmiOptions = (WmiOptions)options;
        wmiOptions.Namespace = edNamespace.Text.Trim();
        wmiOptions.Query = edQuery.Text.Trim();
        wmiOptions.InactiveByValue = cbInactive.Checked;
        wmiOptions.InactiveMinValue = (long)edInactiveMin.Value;
        wmiOptions.InactiveMaxValue = (long)edInactiveMax.Value;
        wmiOptions.Regex = edRegEx.Text.Trim();
    } //Apply(ScannerOptions options)

#endregion // Public methods


    private IWmiBrowser wmiBrowser;


    private void UpdateState()
    {
        edInactiveMin.Enabled = cbInactive.Checked;
        edInactiveMax.Enabled = cbInactive.Checked;
        lbInactiveMax.Enabled = cbInactive.Checked;
    } //UpdateState()


    private void cbInactive_CheckedChanged(object sender, EventArgs e)
    {
        UpdateState();
        // Focus moves to the lower bound only when the box has just been ticked and the field is
        // shown.
        if(edInactiveMin.Visible && edInactiveMin.Enabled)
        {
            edInactiveMin.Focus();
        }
    }


    private void edQuery_KeyDown(object sender, KeyEventArgs e)
    {
        if(e.KeyCode == Keys.A && e.Control && !e.Shift && !e.Alt)
        {
            edQuery.SelectAll();
        }
    } //edQuery_KeyDown(object sender, KeyEventArgs e)


    private void btWmiBrowser_Click(object sender, EventArgs e)
    {
        WmiQuery wmiQuery = new WmiQuery();
        wmiQuery.Namespace = edNamespace.Text.Trim();
        wmiQuery.Query = edQuery.Text.Trim();

        // The fields change only when the browser returns true; focus returns to the query either
        // way.
        if(wmiBrowser.GetWmiQuery(FindForm(), wmiQuery))
        {
            edNamespace.Text = wmiQuery.Namespace;
            edQuery.Text = wmiQuery.Query;
        }
        edQuery.Focus();
    } //btWmiBrowser_Click(object sender, EventArgs e)

}
}
