using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ZenraTra.Config
{
    /// <summary>
    /// Class containing legal extensions and defaults
    /// </summary>
    public class FileIdentifier : IEnumerable<FileIdentifier.Extension>
    {
        #region Meta Classes
        /// <summary>
        /// Class for defining extension for import/export
        /// </summary>
        public class Extension
        {
            #region Properties
            /// <summary>
            /// Extension as text string
            /// </summary>
            public string Text { get; private set; }
            /// <summary>
            /// Format available for import/export
            /// </summary>
            public EMode Mode { get; private set; }
            /// <summary>
            /// Method of storing into file
            /// </summary>
            public EStore Store { get; private set; }
            /// <summary>
            /// File description
            /// </summary>
            public string Description { get; private set; }
            /// <summary>
            /// Is this the default extension
            /// </summary>
            public bool IsDefault { get; private set; }
            #endregion
            #region enums
            /// <summary>
            /// define file transfer mode
            /// </summary>
            [FlagsAttribute]
            public enum EMode
            {
                /// <summary>
                /// File can be imported
                /// </summary>
                Input = 1,
                /// <summary>
                /// File can be exported
                /// </summary>
                Output,
                /// <summary>
                /// Can do both
                /// </summary>
                Both
            }
            /// <summary>
            /// Define type of storage
            /// </summary>
            public enum EStore
            {
                /// <summary>
                /// Default
                /// </summary>
                Unknown = 0,
                /// <summary>
                /// Standard text format
                /// </summary>
                Standard,
                /// <summary>
                /// XML format
                /// </summary>
                XML,
                /// <summary>
                /// Compressed XML format
                /// </summary>
                Compressed
            }
            #endregion
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="md">EMode</param>
            /// <param name="str">EStore</param>
            /// <param name="sText">string, must contain a '.'</param>
            /// <param name="sDescription">Description string</param>
            /// <param name="bDefault">bool</param>
            public Extension(EMode md, EStore str, string sText, string sDescription,bool bDefault = false)
            {
                Mode = md;
                Store = str;
                // The text must start with a dot and have at least one character after it, so "."
                // and "txt" are rejected. Find relies on this when it looks a name up by its
                // extension.
                if (string.IsNullOrEmpty(sText) || sText.Length < 2 || sText[0] != '.') throw new ApplicationException("FileIdentifier.Extension: invalid extension");
                // Stored in lower case because ExtensionSet is keyed on Text and Find lowers its
                // input before the lookup; ".TXT" and ".txt" end up as the same key.
                Text = sText.ToLower();
                // An empty description becomes "Extension .txt" so the dialog filter never shows a
                // blank label.
                if (string.IsNullOrEmpty(sDescription)) sDescription = string.Format("Extension {0}", Text);
                Description = sDescription;
                IsDefault = bDefault;
            }
            /// <summary>
            /// Compare method
            /// </summary>
            /// <param name="sText">string</param>
            /// <returns>bool</returns>
            public bool Compare(string sText)
            {
                // Ignores case, so ".TXT" matches a stored ".txt".
                return 0 == string.Compare(sText, Text, true);
            }
            /// <summary>
            /// string value
            /// </summary>
            /// <returns>string</returns>
            public override string ToString()
            {
                // Produces one description/pattern pair for a file dialog filter, e.g. "Text file
                // (*.txt)|*.txt". Filter joins several of these pairs with another '|'.
                return string.Format("{0} (*{1})|*{1}", Description, Text);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Get/Set extensions
        /// </summary>
        public ExtensionSet Extensions { get; private set; }

        #endregion
        #region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public FileIdentifier()
        {
            Extensions = new ExtensionSet();
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="enumExt">IEnumerable</param>
        public FileIdentifier(IEnumerable<Extension> enumExt)
            : this()
        {
            foreach (var ext in enumExt)
            {
                Extensions.Add(ext);
            }
        }
        #endregion
        #region Interface
        /// <summary>
        /// Make filter string for dialogs
        /// </summary>
        /// <param name="md">EMode</param>
        /// <returns>string</returns>
        public string Filter(Extension.EMode md)
        {
            StringBuilder sB = new StringBuilder();
            foreach (Extension ext in Extensions.Values)
            {
                // Mode is a flag test, so a filter for Both (3) keeps Input (1) and Output (2)
                // entries alike. Because Output is 2 and Both is 3, asking for Output also matches
                // Both.
                if (0 == (ext.Mode & md)) continue;
                // A separator goes only between pairs; an empty result means no extension matched
                // the mode.
                if (sB.Length > 0) sB.Append('|');
                sB.Append(ext.ToString());
            }
            return sB.ToString();

        }
        /// <summary>
        /// Provide access method
        /// </summary>
        /// <param name="ext">Extension</param>
        public void Add(Extension ext)
        {
            Extensions.Add(ext);
        }
        /// <summary>
        /// Find extension
        /// </summary>
        /// <param name="md">EMode</param>
        /// <param name="sText">string</param>
        /// <returns>Extension</returns>
        public Extension Find(Extension.EMode md, string sText)
        {
            return Extensions.Find(md, sText);
        }
        #endregion
        #region inherited
        IEnumerator<Extension> IEnumerable<Extension>.GetEnumerator()
        {
            return getEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return getEnumerator();
        }

        IEnumerator<Extension> getEnumerator()
        {
            // Enumerates the values of the set, so foreach over a FileIdentifier yields Extension
            // objects.
            foreach (Extension ext in Extensions.Values)
                yield return ext;
        }
        #endregion
        /// <summary>
        /// Container for extensions
        /// </summary>
        public class ExtensionSet : Dictionary<string, Extension>
        {
            #region Interface
            /// <summary>
            /// Add System
            /// </summary>
            /// <param name="ext">Extension</param>
            public void Add(Extension ext)
            {
                // Uses the indexer rather than Dictionary.Add, so adding an extension that is
                // already present replaces the entry instead of throwing.
                this[ext.Text] = ext;
            }
            /// <summary>
            /// Add System
            /// </summary>
            /// <param name="md">EMode</param>
            /// <param name="str">EStore</param>
            /// <param name="sText">string</param>
            /// <param name="sDescription">string</param>
            public void Add(Extension.EMode md, Extension.EStore str, string sText, string sDescription)
            {
                this.Add(new Extension(md, str, sText, sDescription, false));
            }
            /// <summary>
            /// Find extension
            /// </summary>
            /// <param name="md">EMode</param>
            /// <param name="sText">string</param>
            /// <returns>Extension</returns>
            public Extension Find(Extension.EMode md, string sText)
            {
                if (string.IsNullOrEmpty(sText)) return null;
                // Anything not starting with a dot is treated as a file name or path, e.g.
                // "C:\a\b.XML" gives ".XML".
                if (sText[0] != '.') sText = Path.GetExtension(sText);
                // A name with no extension gives an empty string from Path.GetExtension, so null
                // is returned here.
                if (string.IsNullOrEmpty(sText) || sText[0] != '.') return null;
                Extension ret;
                // The mode argument is not used in the lookup; a match is returned whatever its
                // Mode.
                if (!TryGetValue(sText.ToLower(), out ret)) return null;
                return ret;
            }
            /// <summary>
            /// Provide access to default
            /// </summary>
            /// <returns>Extension</returns>
            public Extension GetDefault(Extension.EStore efmt = Extension.EStore.Unknown)
            {
                Extension ret = null;
                // Dictionary order is not defined, so if several defaults match, which one comes
                // back is not fixed. Unknown matches any store type. The result is null when there
                // is no default.
                foreach (Extension ext in Values)
                {
                    if (!ext.IsDefault) continue;
                    if (Extension.EStore.Unknown != efmt && efmt != ext.Store) continue;
                    ret = ext; break;
                }
                return ret;
            }
            #endregion

        }
    }

}
