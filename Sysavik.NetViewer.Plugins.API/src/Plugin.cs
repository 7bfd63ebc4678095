/*
 * Abstract base that a protocol subclass fills in. It gives its Name, builds ScannerOptions from
 * an IOptionsLoader, supplies IPluginEditor settings panels, and creates a Scanner bound to an
 * address, account, options, completion callback and user object. A Translation dictionary, set
 * through the public property, supplies the Description and Comment texts.
 */
using System.Collections.Generic;

namespace Sysavik.NetViewer.Plugins.API
{
    /// <summary>
    /// Base class for scanner plugins
    /// An instance of Plugin subclass implements scanner protocol, for example HTTP - 
    /// it can create instances of scanner objects and options objects.
    /// </summary>
    public abstract class Plugin
    {
        /// <summary>
        /// Volatile, so a Translation assigned on one thread is seen by readers on other threads
        /// without locking.
        /// </summary>
        private volatile Translation translation;

        #region  ========================================== abstractions

        public abstract string Name { get; }
        
        public abstract ScannerOptions LoadOptions(IOptionsLoader loader);

        public abstract IEnumerable<IPluginEditor> GetEditors();

        public abstract Scanner CreateScanner(string address, Account account,
                                ScannerOptions options, ScanCompletedCallback callback,
                                object userObject);
        #endregion

        #region  ========================================== properties

        public Translation Translation
        {
            get { return translation;  }
            set { translation = value;  }
        }

        /// <summary>
        /// If the translation has no "Description" entry, this falls back to Name.
        /// </summary>
        public string Description
        {
            get { 
                string description;
                if (translation.TryGetValue("Description", out description))
                    return description;                
                return Name;
            }
        }

        /// <summary>
        /// This returns an empty string, not null, when the translation has no "Comment" entry.
        /// </summary>
        public string Comment
        {
            get { 
                string comment;
                if (translation.TryGetValue("Comment", out comment))
                    return comment;
                return "";
            }
        }

        /// <summary>
        /// String converter - for convenience
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The default ignores the options and returns the same key for every option set.
        /// Subclasses may override it to choose a key from the options.
        /// </summary>
        public virtual string GetSucceedKey(ScannerOptions options)
        {
            return "Succeed";
        }

        public virtual bool IsLoginRequired
        {
            get { return false; }
        }

        #endregion
    }
}
