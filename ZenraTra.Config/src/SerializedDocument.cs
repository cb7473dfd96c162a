using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ZenraTra.Config
{
	public class SerializedDocument : UtilitySerializer
	{
		public static bool ThrowApplicationMismatch { get; set; }
		public static bool ThrowVersionMismatch { get; set; }
		public static bool ThrowDocumentTypeMismatch { get; set; }

		// Use default application name (entry assembly) if false
		// Use this assembly of base class if true (this library address)
		public static bool UseAssemblyIdentity { get; set; }

		// Set to true with UseAssemblyIdentity false==> then the document identity is
		// prefixed with the executing assembly name (otherwise not)
		// Set to true with UseAssemblyIdentity true ==> then the document identity is
		// prefixed with the base class of the library (otherwise not)
		public static bool UseQualifiedDocumentIdentity { get; set; }

		/// <summary>
		/// SerializedDocument Class static initialization
		/// </summary>
		static SerializedDocument()
		{
			// All mismatches throw by default; clearing a flag downgrades that mismatch to a trace
			// message.
			ThrowApplicationMismatch = 
			ThrowVersionMismatch =
			ThrowDocumentTypeMismatch = true;

			UseAssemblyIdentity = false;
			UseQualifiedDocumentIdentity = false;
		}

		/// <summary>
		/// Access the executing app entry assembly, or the library assmbly class (this)
		/// based upon the static setting for this.
		/// </summary>
		public virtual Assembly IdentityAssembly
		{
			get
			{
				// Switching this at runtime changes the identity expected for documents already
				// saved.
				return UseAssemblyIdentity ? this.GetType().Assembly : UtilitySerializer.ApplicationAssembly;
			}
		}

		public SerializedDocument() : base()
		{
			// Replaces the class name set by the base constructor, so identity becomes the
			// assembly name, e.g. "MyApp" or "MyApp.Settings".
			DocumentTypeName = GenerateDocumentTypeInternalName();
		}

		public SerializedDocument(string sDocumentFileName) : base(sDocumentFileName)
		{
			DocumentTypeName = GenerateDocumentTypeInternalName();
		}

		public string GenerateDocumentTypeInternalName()
		{
			// See discussion for UseAssemblyIdentity (above)
			string sApp = IdentityAssembly.GetName().Name;

			// See discussion for UseQualifiedDocumentIdentity (above)
			if (UseQualifiedDocumentIdentity)
			{
				string sType = this.GetType().Name;

				sApp = string.Format("{0}.{1}", sApp, sType);
			}

			return sApp;
		}

		public virtual string GetDocumentTypeInternalName()
		{
			return GenerateDocumentTypeInternalName();
		}

		public override string DefaultDocumentFileNamePath()
		{
			// Case Load and Save as
			if (!string.IsNullOrEmpty(LoadedDocumentPath)) return LoadedDocumentPath;

			// Case New and Save 
			string sFolder = UtilitySerializer.FolderPathDefault();

			// Combine folder with expected file name
			return Path.Combine(sFolder, DocumentFileName);
		}

		/// <summary>
		/// Verify that the currently loaded document is the document that we actually expected
		/// to load. This is here to allow document subclassing and enforce type matching to
		/// external file names during load time. 
		/// </summary>
		protected override void VerifyIdentity()
		{
			// We provide the basic identity as a name (see ctor)
			// but you can add to this in the subclass.
			string sApp = UtilitySerializer.DefaultApplicationName;

			// This is an ordinal, case-sensitive comparison against the running application's
			// name.
			if (string.Compare(this.ApplicationName, sApp) != 0)
			{
				if (ThrowApplicationMismatch)
					throw new System.ApplicationException("SerializedDocument: loaded document is not from this application ");
				else
					System.Diagnostics.Trace.WriteLine(string.Format("SerializedDocument: document from application {0} loaded into application {1}",
						this.ApplicationName, sApp));
			}

			if (!IsCompatibleVersion())
			{
				if (ThrowVersionMismatch)
					throw new System.ApplicationException("SerializedDocument: loaded document from different version of this application ");
				else
					System.Diagnostics.Trace.WriteLine(string.Format("SerializedDocument: document from version {0} loaded into application version {1}",
						this.VersionInformation, UtilitySerializer.DefaultVersion));
			}

			string sDoc = GetDocumentTypeInternalName();

			// Compared against the identity generated now, so changing
			// UseQualifiedDocumentIdentity or UseAssemblyIdentity makes older files mismatch.
			if (string.Compare(this.DocumentTypeName, sDoc) != 0)
			{
				if (ThrowDocumentTypeMismatch)
					throw new System.ApplicationException("SerializedDocument: loaded document is not of same type");
				else
					System.Diagnostics.Trace.WriteLine(string.Format("SerializedDocument: document type {0} loaded into document type {1}",
						this.DocumentTypeName, sDoc));
			}

		}
	}
}
