/*
 * Scanner settings for the PowerShell plugin, read through an options loader with defaults and
 * written back by Save. A key missing from storage falls back to an empty script, no property, no
 * SSL and None authentication, so the constructor and Save must use the same key names.
 */
using System;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.PowerShell
{
    public class PowerShellOptions : ValueOptions
    {
        public PowerShellOptions(IOptionsLoader loader)
            : base(loader)
        {
            Script = loader.GetStringDef("Script", "");
            Property = loader.GetStringDef("Property", "");
			UseSSL = loader.GetBoolDef("UseSSL", false);
			var authStr = loader.GetStringDef("Authentication", "");
			Authentication = AuthFromString(authStr);
        }

		/// <summary>
		/// Unknown or empty text gives None, so an unreadable stored value turns into a local run.
		/// </summary>
		private static PowerShellAuth AuthFromString(string s)
		{
			PowerShellAuth parsed;
			if (Enum.TryParse(s, out parsed))
				return parsed;
			return PowerShellAuth.None;
		}

		private static string AuthToString(PowerShellAuth auth)
		{
			return Enum.GetName(typeof(PowerShellAuth), auth);
		}

		public override void Save(IOptionsWriter writer)
		{
            base.Save(writer);
            writer.SetString("Script", Script);
            // Default values are not written; loading them back still yields the same defaults
            // through the loader's fallbacks.
            if (!string.IsNullOrEmpty(Property))
                writer.SetString("Property", Property);

			if (UseSSL)
				writer.SetBool("UseSSL", true);

			if (Authentication != PowerShellAuth.None)
				writer.SetString("Authentication", AuthToString(Authentication));
		}

        public string Script
        {
            get;
            set;
        }
        public string Property
        {
            get;
            set;
        }

		public bool UseSSL;
		public PowerShellAuth Authentication { get; set; }
	}
}
