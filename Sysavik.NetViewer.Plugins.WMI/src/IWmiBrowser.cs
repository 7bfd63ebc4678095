/*
 * Lets the editor ask a dialog for a WMI namespace and query.
 */
using System.Windows.Forms;

namespace Sysavik.NetViewer.Plugins.WMI
{
    public interface IWmiBrowser
    {
        bool GetWmiQuery(Form ownerForm, WmiQuery wmiQuery);
    }
}
