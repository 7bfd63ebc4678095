/*
 * Interfaces for reading and writing named option values. Each loader getter except GetPassword
 * takes a default value from the caller. ScannerOptions reads through the loader and saves through
 * the writer under the same key names.
 */
namespace Sysavik.NetViewer.Plugins.API
{
    public interface IOptionsLoader
    {
        int GetIntDef(string name, int def);
        long GetLongDef(string name, long def);
        double GetDoubleDef(string name, double def);
        bool GetBoolDef(string name, bool def);
        string GetStringDef(string name, string def);
        string GetPassword(string name);
    }

    public interface IOptionsWriter
    {
        void SetInt(string name, int value);
        void SetLong(string name, long value);
        void SetDouble(string name, double value);
        void SetBool(string name, bool value);
        void SetString(string name, string value);
        void SetPassword(string name, string value);
    }
}
