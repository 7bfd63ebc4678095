/*
 * Declares an enum of four named values, numbered 0 through 3 in order.
 */
using Sysavik.NetViewer.Plugins;
using Sysavik.NetViewer.Plugins.Web;

namespace Sysavik.NetViewer.Plugins.Web
{
    public enum UriMeasureType
    {
        ConnectionTime,
        StatusCode,
        ContentLength,
        ValueFromContent
    }
}
