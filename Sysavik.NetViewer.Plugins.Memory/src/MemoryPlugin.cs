/*
 * Registers the memory plugin with the host. It builds MemoryOptions from the loader and creates a
 * MemoryScanner for an address and account. It offers the memory editor ahead of the general one
 * and requires a login.
 */
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.Memory
{
  public class MemoryPlugin : Plugin
  {
    public override string Name => "Memory";

    public override ScannerOptions LoadOptions(IOptionsLoader loader) => new MemoryOptions(loader);

    public override Scanner CreateScanner(
      string address,
      Account login,
      ScannerOptions options,
      ScanCompletedCallback callback,
      object userObject)
    {
      // The host must pass the MemoryOptions from LoadOptions here; any other ScannerOptions type
      // makes the cast throw.
      return new MemoryScanner(address, login, (MemoryOptions) options, callback, userObject);
    }

    public override IEnumerable<IPluginEditor> GetEditors()
    {
      yield return new MemoryPluginEditor();
      yield return new GeneralPluginEditor();
    }

    public override bool IsLoginRequired => true;
  }
}
