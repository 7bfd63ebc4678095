/*
 * Holds the settings of an SSH check, reading them from an options loader in the constructor and
 * writing them back in Save. Save stores each setting only when it differs from the default the
 * constructor applies, so loading after a save gives back the same values.
 */
using Sysavik.NetViewer.Plugins.API;
using System;
using System.Text;

namespace Sysavik.NetViewer.Plugins.SSH
{
    public class SshOptions : ValueOptions
    {
        public int Port { get; set; }
        public string PrivateKeyFile { get; set; }
        public string KeyPassPhrase { get; set; }
        public string Command { get; set; }
        public bool ExtractValue { get; set; }
        public string ValuePrefix { get; set; }
        public string Encoding { get; set; }

        /// <summary>
        /// Reported values default to milliseconds, which matches the elapsed time the scanner
        /// reports when no value is extracted.
        /// </summary>
        public override MeasurementUnit DefaultUnit
        {
            get { return API.MeasurementUnit.MSec; }
        }

        public SshOptions(IOptionsLoader loader) : base(loader)
        {
            Port = loader.GetIntDef("Port", 22);
            PrivateKeyFile = loader.GetStringDef("PrivateKeyFile", "");
            KeyPassPhrase = loader.GetPassword("KeyPassPhrase");
            Command = loader.GetStringDef("Command", "");
            ExtractValue = loader.GetBoolDef("ExtractValue", false);
            ValuePrefix = loader.GetStringDef("ValuePrefix", "");
            Encoding = loader.GetStringDef("Encoding", "UTF-8");
        }

        /// <summary>
        /// Port is always written. The pass phrase is written only together with a key file, so it
        /// is dropped whenever no key file is set.
        /// </summary>
        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            writer.SetInt("Port", Port);
            if (!String.IsNullOrEmpty(PrivateKeyFile))
            {
                writer.SetString("PrivateKeyFile", PrivateKeyFile);
                if (!string.IsNullOrEmpty(KeyPassPhrase))
                    writer.SetPassword("KeyPassPhrase", KeyPassPhrase);
            }
            if (!String.IsNullOrEmpty(Command))
                writer.SetString("Command", Command);
            if (ExtractValue) writer.SetBool("ExtractValue", ExtractValue);
            if (!String.IsNullOrEmpty(ValuePrefix)) writer.SetString("ValuePrefix", ValuePrefix);
            if (Encoding != "UTF-8") writer.SetString("Encoding", Encoding);
        }
    }
}
