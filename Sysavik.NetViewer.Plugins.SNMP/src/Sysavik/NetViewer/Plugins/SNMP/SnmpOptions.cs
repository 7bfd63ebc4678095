/*
 * Holds the settings for an SNMP scan and moves them to and from persisted key/value storage. The
 * constructor reads each setting through an IOptionsLoader and supplies a default wherever a key
 * is absent. Save writes them back through an IOptionsWriter and skips values equal to those
 * defaults, so a later load rebuilds them unchanged. Authentication and privacy travel as text,
 * and the private mapping helpers convert them in both directions; the two helpers of each pair
 * must stay in step so every written name reads back as the same value.
 */
using System;
using System.Collections.Generic;
using Sysavik.NetViewer.Plugins.API;

namespace Sysavik.NetViewer.Plugins.SNMP
{
    public class SnmpOptions : ScannerOptions
    {
        #region Variables
        private SnmpVersion _version;
        private string _community;
        private string _userName;
        private SNMP.Security.AuthenticationMethod _authentication;
        private string _authPassword;
        private SNMP.Security.PrivacyProtocol _privacy;
        private string _privacyPassword;
        private bool _inactiveByValue;
        private Int64 _inactiveMinValue;
        private Int64 _inactiveMaxValue;
        private IMibBrowser _mibBrowser;
        private PduType _pduType;
        private string _regex;
        /// <summary>
        /// Target OIDs. The constructor always adds exactly one entry, and Save persists only the
        /// first, so the list must not be empty when Save runs.
        /// </summary>
        public readonly List<string> OidList = new List<string>();
        #endregion

        #region Constructor
        public SnmpOptions(IOptionsLoader loader)
            : base(loader)
        {
            string oid = loader.GetStringDef("Oid", string.Empty);
            // A missing or empty Oid key falls back to the fixed OID below and also sets
            // MeasurementUnit to KBytes; a stored OID leaves MeasurementUnit untouched here.
            if (string.IsNullOrEmpty(oid))
            {
                oid = "1.3.6.1.2.1.1.1.0";
                MeasurementUnit = MeasurementUnit.KBytes;
            }
            OidList.Add(oid);
            // The stored integer is cast to SnmpVersion without a range check, and a missing key
            // gives the enum value 1.
            Version = (SnmpVersion)loader.GetIntDef("Version", 1);
            // Read whatever the version is, so a profile whose Community was never written reloads
            // with "public".
            Community = loader.GetStringDef("Community", "public");

            UserName = loader.GetStringDef("UserName", string.Empty);
            // Missing or unrecognised names map to None through StringToAuth and StringToPrivacy.
            Authentication = StringToAuth(loader.GetStringDef("Authentication", string.Empty));
            Privacy = StringToPrivacy(loader.GetStringDef("Privacy", string.Empty));
            InactiveByValue = loader.GetBoolDef("InactiveByValue", false);
            InactiveMinValue = loader.GetLongDef("InactiveMinValue", 0);
            InactiveMaxValue = loader.GetLongDef("InactiveMaxValue", 0);
            // Both passwords are read on every load, even though Save writes each one only while
            // its protocol is not None.
            AuthPassword = loader.GetPassword("AuthPassword");
            PrivacyPassword = loader.GetPassword("PrivacyPassword");
            // PduType is never persisted, so every load starts from Get.
            PduType = PduType.Get;
            Regex = loader.GetStringDef("Regex", string.Empty);
        }
        #endregion

        #region Properties
        public SnmpVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public string Community
        {
            get { return _community; }
            set { _community = value; }
        }
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public SNMP.Security.AuthenticationMethod Authentication
        {
            get { return _authentication; }
            set { _authentication = value; }
        }
        public string AuthPassword
        {
            get { return _authPassword; }
            set { _authPassword = value; }
        }
        public SNMP.Security.PrivacyProtocol Privacy
        {
            get { return _privacy; }
            set { _privacy = value; }
        }
        public string PrivacyPassword
        {
            get { return _privacyPassword; }
            set { _privacyPassword = value; }
        }
        public bool InactiveByValue
        {
            get { return _inactiveByValue; }
            set { _inactiveByValue = value; }
        }
        public Int64 InactiveMinValue
        {
            get { return _inactiveMinValue; }
            set { _inactiveMinValue = value; }
        }
        public Int64 InactiveMaxValue
        {
            get { return _inactiveMaxValue; }
            set { _inactiveMaxValue = value; }
        }
        public IMibBrowser MibBrowser
        {
            get { return _mibBrowser; }
            set { _mibBrowser = value; }
        }
        public PduType PduType
        {
            get { return _pduType; }
            set { _pduType = value; }
        }
        public string Regex
        {
            get { return _regex; }
            set { _regex = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Writes only what differs from the constructor's defaults, so the loader's fallbacks
        /// rebuild the rest.
        /// </summary>
        public override void Save(IOptionsWriter writer)
        {
            base.Save(writer);
            writer.SetString("Oid", OidList[0]);
            writer.SetInt("Version", (int)Version);
            // Only one of UserName and Community is stored, chosen by Version. For example, a v3
            // profile saved with Community "private" reloads with "public".
            if (Version == SnmpVersion.SNMPv3)
                writer.SetString("UserName", UserName);
            else
                writer.SetString("Community", Community);
            if (Authentication != SNMP.Security.AuthenticationMethod.None)
                writer.SetString("Authentication", AuthToString(Authentication));
            if (Privacy != SNMP.Security.PrivacyProtocol.None)
                writer.SetString("Privacy", PrivacyToString(Privacy));
            // False and zero equal the loader defaults, so skipping them loses nothing on reload.
            if (InactiveByValue)
                writer.SetBool("InactiveByValue", InactiveByValue);
            if (InactiveMinValue != 0)
                writer.SetLong("InactiveMinValue", InactiveMinValue);
            if (InactiveMaxValue != 0)
                writer.SetLong("InactiveMaxValue", InactiveMaxValue);
            // Passwords use the same None test as the protocol names, so turning a protocol off
            // drops its password from storage on the next save.
            if (Authentication != SNMP.Security.AuthenticationMethod.None)
                writer.SetPassword("AuthPassword", AuthPassword);
            if (Privacy != SNMP.Security.PrivacyProtocol.None)
                writer.SetPassword("PrivacyPassword", PrivacyPassword);
            if (!string.IsNullOrEmpty(Regex))
                writer.SetString("Regex", Regex);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Inverse of StringToAuth: None and any unmapped value give an empty string, which
        /// StringToAuth turns back into None.
        /// </summary>
        private static string AuthToString(SNMP.Security.AuthenticationMethod option)
        {
            switch (option)
            {
                case SNMP.Security.AuthenticationMethod.MD5:
                    return "MD5";
                case SNMP.Security.AuthenticationMethod.SHA1:
                    return "SHA1";
            }
            return string.Empty;
        }
        /// <summary>
        /// Matching is exact and case sensitive, so "md5" or an empty string yields None.
        /// </summary>
        private static SNMP.Security.AuthenticationMethod StringToAuth(string option)
        {
            switch (option)
            {
                case "MD5":
                    return SNMP.Security.AuthenticationMethod.MD5;
                case "SHA1":
                    return SNMP.Security.AuthenticationMethod.SHA1;
            }
            return SNMP.Security.AuthenticationMethod.None;
        }
        /// <summary>
        /// Inverse of StringToPrivacy; the five names here must match its cases exactly, and
        /// anything else becomes an empty string.
        /// </summary>
        private static string PrivacyToString(SNMP.Security.PrivacyProtocol option)
        {
            switch (option)
            {
                case SNMP.Security.PrivacyProtocol.DES:
                    return "DES";
                case SNMP.Security.PrivacyProtocol.AES128:
                    return "AES128";
                case SNMP.Security.PrivacyProtocol.AES192:
                    return "AES192";
                case SNMP.Security.PrivacyProtocol.AES256:
                    return "AES256";
                case SNMP.Security.PrivacyProtocol.TripleDES:
                    return "TripleDES";
            }
            return string.Empty;
        }
        /// <summary>
        /// Exact, case-sensitive match. For example, "aes128" is not "AES128" and falls through to
        /// None.
        /// </summary>
        private static SNMP.Security.PrivacyProtocol StringToPrivacy(string option)
        {
            switch (option)
            {
                case "DES":
                    return SNMP.Security.PrivacyProtocol.DES;
                case "AES128":
                    return SNMP.Security.PrivacyProtocol.AES128;
                case "AES192":
                    return SNMP.Security.PrivacyProtocol.AES192;
                case "AES256":
                    return SNMP.Security.PrivacyProtocol.AES256;
                case "TripleDES":
                    return SNMP.Security.PrivacyProtocol.TripleDES;
            }

            return SNMP.Security.PrivacyProtocol.None;
        }
        #endregion
    }
}
