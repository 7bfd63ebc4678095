/*
 * Plugin entry point named "CPU". It builds CpuOptions from a loader and creates CpuScanner
 * instances with those options. It offers the CPU-specific editor followed by the general editor,
 * and it requires a login.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.CPU
{
    public class CpuPlugin : Plugin
    {
        public override string Name => "CPU";

        public override ScannerOptions LoadOptions(IOptionsLoader loader)
        {
            return new CpuOptions(loader);
        }

        public override Scanner CreateScanner(string address, Account login, ScannerOptions options, ScanCompletedCallback callback, object userObject)
        {
            // The options must be the CpuOptions returned by LoadOptions; any other ScannerOptions
            // type makes this cast throw.
            return new CpuScanner(address, login, (CpuOptions)options, callback, userObject);
        }

        public override IEnumerable<IPluginEditor> GetEditors()
        {
            yield return new CpuPluginEditor();
            yield return new GeneralPluginEditor();
        }

        public override bool IsLoginRequired => true;
    }    
}
