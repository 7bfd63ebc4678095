/*
 * Maps string keys to translated text; Plugin reads its Description and Comment entries.
 */
using System.Collections.Generic;

namespace Sysavik.NetViewer.Plugins.API
{
    public class Translation : Dictionary<string, string>
    {
        public Translation()
            : base()
        {}
    }
}
