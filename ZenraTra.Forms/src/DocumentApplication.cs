/*
 * Registers an executable and a set of document types with the Windows shell under
 * HKEY_CLASSES_ROOT, and removes them again. Register returns early if the application's
 * open-command key already exists. Otherwise it registers each document type that is not yet
 * registered, and only when all succeed writes the open command as the quoted executable path
 * followed by the arguments. An exception during this rolls back the document types. Unregister
 * removes the document types and then deletes the application's whole key, and both methods report
 * failure through their return value rather than by throwing.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ZenraTra.General;

namespace ZenraTra.Forms
{
    public class DocumentApplication
    {
        protected string sExePathFile = null;
        protected RegHandler.DocType[] aDocTypes = null;
        protected string sArgs = null;

        public DocumentApplication(string sExePathFile, RegHandler.DocType[] aDocTypes, string sArgs)
        {
            this.sArgs = sArgs;
            this.aDocTypes = aDocTypes;
            this.sExePathFile = sExePathFile;
        }
        public DocumentApplication(RegHandler.DocType[] aDocTypes, string sArgs)
            : this(Application.ExecutablePath, aDocTypes, sArgs)
        {
        }
        /// <summary>
        /// The shell substitutes the opened file's path for %1, and the quotes keep a path with
        /// spaces as one argument.
        /// </summary>
        public DocumentApplication(RegHandler.DocType[] aDocTypes)
            : this(Application.ExecutablePath, aDocTypes, "\"%1\"")
        {
        }

        protected String ApplicationKeyName()
        {
            // Only the file name is used, so "C:\Tools\Viewer.exe" gives
            // "Applications\Viewer.exe", and executables with the same name in different folders
            // share one key.
            string sExeName = System.IO.Path.GetFileName(sExePathFile);
            return String.Format("Applications\\{0}", sExeName);
        }

        protected String ApplicationCommandKeyName()
        {
            string sAppKeyName = ApplicationKeyName();
            return String.Format(@"{0}\shell\open\command", sAppKeyName);
        }

        public bool Register()
        {
            // Registration is judged by the command key alone, and the document types are not
            // checked again here.
            if (ApplicationRegistered())
                return true; // already registered

            bool success = false;

            try
            {
                // When this returns false without throwing, any document types it did register
                // stay registered, because rollback happens only in the catch.
                success = RegisterDocuments();
                if (success)
                {
                    // registering the application's open command
                    string sKey = ApplicationCommandKeyName();
                    string sValue = String.Format("\"{0}\" {1}",sExePathFile, sArgs);
                    using (RegistryKey command_key = RegHandler.RegKeyCreateSafely(Microsoft.Win32.Registry.ClassesRoot, sKey))
                        command_key.SetValue(null, sValue, RegistryValueKind.String);
                    success = true;
                }
            }
            catch (Exception)
            {
                UnregisterDocuments();
            }
            return success;
        }

        public bool Unregister()
        {
            bool bUnregistered = false;
            try
            {
                // Whether the document types are registered is decided by the first type alone.
                if (DocumentsRegistered())
                    UnregisterDocuments();
                
                string sAppKeyName = ApplicationKeyName();
                RegistryKey appkey = RegHandler.RegKeyOpenSafely(Microsoft.Win32.Registry.ClassesRoot, sAppKeyName, false);
                if (appkey != null)
                {
                    // The key is only opened to test that it exists, and DeleteSubKeyTree then
                    // removes it together with shell\open\command beneath it.
                    appkey.Close();
                    Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(sAppKeyName);
                }
                bUnregistered = true;
            }
            catch (Exception)
            {
                bUnregistered = false;
            }
            return bUnregistered;
        }

        protected bool RegisterDocuments()
        {
            bool success = true;
            try
            {
                string sPath = System.IO.Path.GetDirectoryName(sExePathFile);
                // The exception is caught below and turned into a false result.
                if (!System.IO.Directory.Exists(sPath))
                    throw new Exception("Register Documents: EXE path does not exist");
                foreach (RegHandler.DocType doc_type in aDocTypes)
                {
                    // Types that are already registered are skipped, and a failing type sets the
                    // result to false while the loop carries on with the rest.
                    if(!doc_type.AlreadyRegistered())
                    {
                        if (!doc_type.RegisterDocumentClass(sExePathFile))
                            success = false;
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            return success;
        }

        public bool ApplicationRegistered()
        {
            string sAppCommandKey = ApplicationCommandKeyName();
            RegistryKey appkey = RegHandler.RegKeyOpenSafely(Microsoft.Win32.Registry.ClassesRoot, sAppCommandKey, false);
            bool bRegistered = (appkey != null);
            if (appkey != null)
                appkey.Close();
            return bRegistered;
        }

        public bool DocumentsRegistered()
        {
            // An empty array counts as registered.
            if (aDocTypes.Length == 0)
                return true;
            return aDocTypes[0].AlreadyRegistered();
        }

        protected void UnregisterDocuments()
        {
            foreach (RegHandler.DocType doc_type in aDocTypes)
            {
                if (doc_type.AlreadyRegistered())
                {
                    doc_type.UnregisterDocumentClass();
                }
            }
        }

    }
}
