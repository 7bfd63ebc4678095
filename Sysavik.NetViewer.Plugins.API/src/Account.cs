/*
 * Holds a named set of credentials whose user string may contain macros, which GetFinalUser
 * expands for one target address through ScannerUtils.ReplaceMacros.
 */
using System.Security;

namespace Sysavik.NetViewer.Plugins.API
{
    public class Account
    {
        public static readonly Account Empty = new Account("", "");
    
        public readonly string Name;
        public readonly string User;
        public readonly SecureString Password;

        public string GetFinalUser(string address)
        {
            return ScannerUtils.ReplaceMacros(User, address);
        }

        public Account(string name, string user, SecureString password = null)
        {
            Name = name;
            User = user;
            Password = password;
            // Makes the caller's SecureString read-only, so any later attempt to change it,
            // through any reference, throws.
            if (password != null)
                password.MakeReadOnly();
        }
    }
}
