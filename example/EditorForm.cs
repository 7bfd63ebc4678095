using System.Collections.Generic;
using System.Windows.Forms;
using Sysavik.NetViewer.Plugins.API;
using Sysavik.NetViewer.Plugins.SNMP;
using Sysavik.NetViewer.Plugins.WMI;

namespace Sysavik.NetViewer.Example
{
    /// <summary>
    /// All of a plugin's editors in one container, top to bottom, with OK and Cancel.
    /// </summary>
    public class EditorForm : Form
    {
        private readonly List<IPluginEditor> editors;

        public EditorForm(Plugin plugin, List<IPluginEditor> editors, ScannerOptions options)
        {
            this.editors = editors;
            Text = plugin.Name;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterScreen;
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Dock = DockStyle.Fill };
            // Every editor joins the container before any Init, since editors may look for their
            // siblings through Parent.
            foreach (var editor in editors)
                panel.Controls.Add((Control)editor);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            foreach (var editor in editors)
                editor.Init(options);
        }

        public void Apply(ScannerOptions options)
        {
            foreach (var editor in editors)
                editor.Apply(options);
        }
    }

    /// <summary>
    /// The plainest browsers the host hands to the plugins: the user types the values.
    /// </summary>
    public static class InputDialog
    {
        public static bool Ask(Form owner, string title, string[] labels, string[] values)
        {
            using (var form = new Form { Text = title, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, StartPosition = FormStartPosition.CenterParent })
            {
                var panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
                var boxes = new TextBox[labels.Length];
                for (int i = 0; i < labels.Length; i++)
                {
                    panel.Controls.Add(new Label { Text = labels[i], AutoSize = true });
                    panel.Controls.Add(boxes[i] = new TextBox { Text = values[i], Width = 400 });
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                panel.Controls.AddRange(new Control[] { ok, cancel });
                form.Controls.Add(panel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return false;
                for (int i = 0; i < labels.Length; i++)
                    values[i] = boxes[i].Text;
                return true;
            }
        }

        public class WmiBrowser : IWmiBrowser
        {
            public bool GetWmiQuery(Form ownerForm, WmiQuery wmiQuery)
            {
                var values = new[] { wmiQuery.Namespace, wmiQuery.Query };
                if (!Ask(ownerForm, "WMI query", new[] { "Namespace:", "Query:" }, values))
                    return false;
                wmiQuery.Namespace = values[0];
                wmiQuery.Query = values[1];
                return true;
            }
        }

        public class MibBrowser : IMibBrowser
        {
            public bool GetOidInfo(Form ownerForm, OidInfo oidInfo)
            {
                var values = new[] { oidInfo.OID };
                if (!Ask(ownerForm, "SNMP object", new[] { "OID:" }, values))
                    return false;
                oidInfo.OID = values[0];
                return true;
            }
        }
    }
}
