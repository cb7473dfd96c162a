using System;
using Microsoft.Win32;

namespace ZenraTra.General
{
	/// <summary>
	/// Registry helpers, and the registration of a document type under HKEY_CLASSES_ROOT.
	/// </summary>
	public static class RegHandler
	{
		/// <summary>
		/// Opens the sub key, creating it and any missing parents.
		/// </summary>
		public static RegistryKey RegKeyCreateSafely(RegistryKey keyRoot, string sSubKey)
		{
			return keyRoot.CreateSubKey(sSubKey);
		}

		/// <summary>
		/// Returns null where the key is missing or can't be opened.
		/// </summary>
		public static RegistryKey RegKeyOpenSafely(RegistryKey keyRoot, string sSubKey, bool bWritable)
		{
			try
			{
				return keyRoot.OpenSubKey(sSubKey, bWritable);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// A document type: HKCR\[extension] names the class, HKCR\[class] holds the description and
		/// the command that opens the document with the program.
		/// </summary>
		public class DocType
		{
			private readonly string sExtension;
			private readonly string sClassName;
			private readonly string sDescription;

			public DocType(string sExtension, string sClassName, string sDescription)
			{
				this.sExtension = sExtension;
				this.sClassName = sClassName;
				this.sDescription = sDescription;
			}

			/// <summary>
			/// True when the extension is registered to this class.
			/// </summary>
			public bool AlreadyRegistered()
			{
				using (RegistryKey key = RegKeyOpenSafely(Registry.ClassesRoot, sExtension, false))
				{
					return key != null && sClassName.Equals(key.GetValue(null));
				}
			}

			public bool RegisterDocumentClass(string sExePathFile)
			{
				try
				{
					using (RegistryKey key = RegKeyCreateSafely(Registry.ClassesRoot, sExtension))
						key.SetValue(null, sClassName, RegistryValueKind.String);
					using (RegistryKey key = RegKeyCreateSafely(Registry.ClassesRoot, sClassName))
						key.SetValue(null, sDescription, RegistryValueKind.String);
					using (RegistryKey key = RegKeyCreateSafely(Registry.ClassesRoot, sClassName + @"\shell\open\command"))
						key.SetValue(null, string.Format("\"{0}\" \"%1\"", sExePathFile), RegistryValueKind.String);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}

			public void UnregisterDocumentClass()
			{
				Registry.ClassesRoot.DeleteSubKeyTree(sExtension, false);
				Registry.ClassesRoot.DeleteSubKeyTree(sClassName, false);
			}
		}
	}
}
