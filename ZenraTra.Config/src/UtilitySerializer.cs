using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;
using ZenraTra.General;
using System.Globalization;
using System.Threading;

namespace ZenraTra.Config
{
	/// <summary>
	/// UtilitySerializer class provides serialization and deserialization support for any
	/// class based upon it.
	/// It handles serialization context protection, automatic options storage and extension identification.
	/// </summary>
	public abstract class UtilitySerializer
	{
		/// <summary>
		/// EVersionLevel is an enumerated type that simply quantifies the depth of the document
		/// version identification when matching documents for compatibility.
		/// </summary>
		public enum EVersionLevel
		{
			/// <summary>
			/// Major is 0 so each level doubles as the last index compared: Minor (1) compares
			/// parts 0 and 1 of a four-part version.
			/// </summary>
			Major = 0,
			Minor,
			Build,
			Patch
		}

		/// <summary>
		/// Context access flag (per thread)
		/// </summary>
		[ThreadStatic]
		protected static Int32 cSerializationDepth = 0;

		/// <summary>
		/// True when ANY document is serializing in the thread
		/// </summary>
		public static bool IsSerializationActiveOnThisThread => cSerializationDepth > 0;

		/// <summary>
		/// This must be called before any serialization begins.
		/// It is normally in the serialization context object constructors
		/// </summary>
		internal static void enterSerialization() { cSerializationDepth++; }

		/// <summary>
		/// This must be called upon completion of serialization,
		/// that's the end of a try..finally with the enterSerialization have been completed.
		/// This is normally in an exit of the serialization context object
		/// </summary>
		internal static void leaveSerialization() { if (--cSerializationDepth < 0) cSerializationDepth = 0; }


		/// <summary>
		/// Opens the output XML document file as a FileStream class member
		/// </summary>
		protected static FileStream OutputFileStream(string sFile)
		{
			// OpenOrCreate keeps existing bytes, so the caller must truncate to the written length
			// or a shorter save leaves old tail data.
			return new FileStream(sFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
		}

		/// <summary>
		/// This can be null when the entry assembly is unmanaged or absent, which makes the static
		/// constructor below fail.
		/// </summary>
		public static Assembly ApplicationAssembly => Assembly.GetEntryAssembly();

		/// <summary>
		/// Name of this application (as based in assembly). Used when generating identity.
		/// </summary>
		public static string DefaultApplicationName { get; protected set; }

		/// <summary>
		/// Application verson default
		/// </summary>
		public static Version DefaultApplicationVersion { get; protected set; }

		/// <summary>
		/// Default storage path.
		/// </summary>
		public static string DefaultPath { get; set; }

		/// <summary>
		/// Document version default
		/// </summary>
		public static string DefaultVersion { get; set; }

		/// <summary>
		/// Document extension
		/// </summary>
		public static string DefaultDocumentExtension { get; set; }

		/// <summary>
		/// Document extension compressed
		/// </summary>
		public static string DefaultDocumentExtensionCompressed { get; set; }


		protected static FileIdentifier DefaultFileIdentities { get; private set; }

		/// <summary>
		/// Determines which serialized class uses which extensions
		/// </summary>
		[XmlIgnore]
		public static Dictionary<string, FileIdentifier> ExtensionDictionary { get; private set; }

		/// <summary>
		/// Static constructor for UtilitySerializer.
		/// </summary>
		static UtilitySerializer()
		{
			// Context protection for thread serialization
			cSerializationDepth = 0;

			// Identity defaults
			DefaultApplicationName = ApplicationAssembly.GetName().Name;
			// DefaultVersion is the four-part assembly version, the only form ParseVersionString
			// accepts.
			DefaultApplicationVersion = ApplicationAssembly.GetName().Version;
			DefaultVersion = DefaultApplicationVersion.ToString();

			// Location defaults
			string sMyDoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			string sApp = DefaultApplicationName;
			DefaultPath = Path.Combine(sMyDoc, sApp);

			// File storage defaults
			DefaultDocumentExtension = ".xml";
			DefaultDocumentExtensionCompressed = ".zxml";

			// Keyed by short type name, so two types with the same Name in different namespaces
			// share one entry.
			ExtensionDictionary = new Dictionary<string, FileIdentifier>();

			// Default extension establishment
			FileIdentifier fid= new FileIdentifier();
			fid.Add(new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Both, FileIdentifier.Extension.EStore.XML, DefaultDocumentExtension,"XML Document",true));
			fid.Add(new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Both, FileIdentifier.Extension.EStore.Compressed, DefaultDocumentExtensionCompressed, "Compressed XML Document", true));
			DefaultFileIdentities = fid;
		}

		/// <summary>
		/// Replaces any existing entry for the name; it only affects instances constructed after
		/// the call.
		/// </summary>
		public static void RegisterExtensions(string sTypeName, FileIdentifier fid)
		{
			ExtensionDictionary[sTypeName] = fid;
		}

		public static bool GetFileIdentifier(Type typ, out FileIdentifier fid)
		{
			bool bExist;

			// Looks up by Type.Name, matching the key used by the constructor and
			// RegisterExtensions.
			bExist = ExtensionDictionary.TryGetValue(typ.Name, out fid);

			return bExist;
		}

		public static string ResourceName(string sName, string sFolder = null)
		{
			string sAppNameSpace = UtilitySerializer.DefaultApplicationName;
			return ResourceName(sAppNameSpace, sName, sFolder);
		}

		/// <summary>
		/// With a folder: "App", "Img", "a.png" gives "App.Img.a.png"; without a folder:
		/// "App.a.png".
		/// </summary>
		public static string ResourceName(string sAssembly, string sName, string sFolder = null)
		{
			string sRes;

			if (sFolder == null)
			{
				sRes = string.Format("{0}.{1}", sAssembly, sName);
			}
			else
			{
				sRes = string.Format("{0}.{1}.{2}", sAssembly, sFolder, sName);
			}

			return sRes;
		}

		/// <summary>
		/// Returns null when the resource is not found. Passing false for bDisposeStream leaves the
		/// stream open, which System.Drawing needs for some images after FromStream.
		/// </summary>
		public static System.Drawing.Image GetImageByName(Assembly asm, string sFolder, string imgName, bool bDisposeStream = false)
		{
			System.Drawing.Image img;
			string sResName;

			sResName = ResourceName(imgName, sFolder);
			var iis = asm.GetManifestResourceStream(sResName);
			if (iis == null) return null;

			img = System.Drawing.Image.FromStream(iis);
			if (bDisposeStream)
			{
				iis.Close();
				iis.Dispose();
			}

			return img;
		}

		public static System.Drawing.Image GetImageByName(Type typeBase, string sFolder, string imgName, bool bDisposeStream = false)
		{
			return GetImageByName(typeBase.Assembly, sFolder, imgName, bDisposeStream);
		}

		public static System.Drawing.Image GetImageByName( string sFolder, string imgName, bool bDisposeStream = false)
		{
			return GetImageByName(ApplicationAssembly, sFolder, imgName, bDisposeStream);
		}

		/// <summary>
		/// The resource name is always prefixed with DefaultApplicationName, not with the name of
		/// asm.
		/// </summary>
		public static Stream GetResourceStream(Assembly asm, string sRes)
		{
			// Get the name space of the assembly in which we came into existence
			// Build the name of the resource
			string sResName = ResourceName(sRes);

			return asm.GetManifestResourceStream(sResName);
		}
		public static Stream GetResourceStream(Type typeBase, string sRes)
		{
			// Get the name space of the assembly in which we came into existence
			// Build the name of the resource
			string sResName = ResourceName(sRes);

			return typeBase.Assembly.GetManifestResourceStream(sResName);
		}

		/// <summary>
		/// Returns null on any failure, including a missing resource, because the null stream makes
		/// StreamReader throw.
		/// </summary>
		public static string GetResourceString(Assembly asm, string sResName)
		{
			string sRes = null;

			try
			{
				// Select the resource stream using the specified resource name
				using (Stream resStream = GetResourceStream(asm, sResName))
				{
					using (StreamReader sr = new StreamReader(resStream))
					{
						sRes = sr.ReadToEnd();
					}
				}
			}
			catch (Exception)
			{
			}

			return sRes;
		}

		public static string GetResourceString( Type typeBase, string sResName)
		{
			return GetResourceString(typeBase.Assembly, sResName);
		}

		public static string GetResourceString(string sResName)
		{
			return GetResourceString(ApplicationAssembly, sResName);
		}

		public SerializableOptions Options { get; set; }

		/// <summary>
		/// Storage for timestamp of last update
		/// </summary>
		public DateTime LastUpdateTimeStamp { get; set; }

		/// <summary>
		/// Any document can carry a classification name, which does not always translate to a class (as such).
		/// </summary>
		public string DocumentTypeName { get; set; }

		/// <summary>
		/// Version of the application that created this document
		/// </summary>
		public string VersionInformation { get; set; }

		/// <summary>
		/// The application that created this document
		/// </summary>
		public string ApplicationName { get; set; }

		/// <summary>
		/// Specifies how accurate the version identification needs to be
		/// when matching documents for compatibility.
		/// </summary>
		public EVersionLevel VersionLevelMatchRequirement { get; set; }

		/// <summary>
		/// Storage for fully qualified path to original file, used for a Save() after a Load()
		/// </summary>
		[XmlIgnore]
		public string LoadedDocumentPath { get; set; }

		/// <summary>
		/// Must be set by derived class to generate appropriate file name
		/// </summary>
		[XmlIgnore]
		public string DefaultExtension { get; set; }
		[XmlIgnore]
		public string DefaultExtensionCompressed { get; set; }

		/// <summary>
		/// Must be filled in by derived class. Identifies default file name at document class level
		/// </summary>
		[XmlIgnore]
		public string DocumentFileName { get; set; }
		[XmlIgnore]
		public string DocumentFileNameCompressed { get; set; }

		/// <summary>
		/// Only the first registration for a type name wins unless bForce is set; the extension
		/// defaults and both file names are derived from DocumentTypeName as it stands at call
		/// time.
		/// </summary>
		protected void HandleExtensions(string sTypeName, FileIdentifier fidOverride, bool bForce=false)
		{
			FileIdentifier.Extension     feXML;
			FileIdentifier.Extension     feCMP;
			FileIdentifier fidOut;
			bool bExist;

			bExist = ExtensionDictionary.TryGetValue(sTypeName, out fidOut);

			if (!bExist || bForce)
			{
				ExtensionDictionary[sTypeName] = fidOut = fidOverride;
			}
			else if (bForce)
			{
				// User (dev) forced override regardless of whether define exists
				fidOut = fidOverride;
			}

			// A FileIdentifier without a default entry for a store leaves the matching extension
			// unchanged.
			feXML = fidOut.Extensions.GetDefault(FileIdentifier.Extension.EStore.XML);
			feCMP = fidOut.Extensions.GetDefault(FileIdentifier.Extension.EStore.Compressed);
			
			if (feXML != null)
				DefaultExtension = feXML.Text;

			if (feCMP != null) 
				DefaultExtensionCompressed = feCMP.Text;

			// For example, DocumentTypeName "Settings" with ".xml" gives "Settings.xml".
			DocumentFileName = string.Format( "{0}{1}", DocumentTypeName, DefaultExtension);
			DocumentFileNameCompressed = string.Format("{0}{1}", DocumentTypeName, DefaultExtensionCompressed);

		}

		/// <summary>
		/// The order matters: DocumentTypeName must be set before HandleExtensions, because that
		/// method builds the file names from it.
		/// </summary>
		public UtilitySerializer()
		{
			// Create options store
			Options = new SerializableOptions();
			DefaultExtension = DefaultDocumentExtension;
			DefaultExtensionCompressed = DefaultDocumentExtensionCompressed;

			// Establish identity
			SetCreationInfo();

			// Generate identity type name
			string sTypeName = this.GetType().Name;

			DocumentTypeName = sTypeName;

			// Derived classes that change DocumentTypeName afterwards, as SerializedDocument does,
			// do not regenerate DocumentFileName.
			HandleExtensions(DocumentTypeName, DefaultFileIdentities, false);

			VersionLevelMatchRequirement = EVersionLevel.Minor;
		}

		/// <summary>
		/// This overrides the file name built by HandleExtensions in the parameterless constructor.
		/// </summary>
		public	UtilitySerializer(string sDocumentFileName) : this()
		{
			DocumentFileName = sDocumentFileName;
		}

		/// <summary>
		/// This is used only when its necessary to hand fit the document type name
		/// overriding the Type() name itself.
		/// This occurs when type is subclassed, but typename must be the same at the base
		/// </summary>
		public void AdoptIdentity(Type typ, string sAppName = null)
		{
			// This overrides DocumentTypeName after construction; the file names built from the
			// old name are kept.
			DocumentTypeName = typ.Name;
			VersionInformation = typ.Assembly.GetName().Version.ToString();
			if (!string.IsNullOrEmpty(sAppName)) ApplicationName = sAppName;
		}

		/// <summary>
		/// Establish the information that identifies the application and file
		/// version stamps before saving
		/// </summary>
		protected void SetCreationInfo()
		{
			ApplicationName = DefaultApplicationName;

			LastUpdateTimeStamp = DateTime.Now;

			VersionInformation = DefaultVersion;

			ApplicationName = DefaultApplicationName;
		}

		/// <summary>
		/// This is the default path for the document file storage. Overrides must be 
		/// written in any derived class for this to change
		/// </summary>
		public static string FolderPathDefault()
		{
			string sFolder = DefaultPath;

			// Check that the directory is established
			if (!Directory.Exists(sFolder)) Directory.CreateDirectory(sFolder);

			return sFolder;
		}

		/// <summary>
		/// The returned string provides the name of expected stored document
		/// This method MUST be overridden in any derived class to make the ability to save/load the
		/// derived given the class name as the document name.
		/// </summary>
		public abstract string DefaultDocumentFileNamePath(); 

		/// <summary>
		/// Must be overridden in derived class to provide access to close XMLWriter(S),
		/// XMLReader(s) and/or decrypted data stream(s).
		/// </summary>
		protected virtual void OnBeforeSaving() { }

		/// <summary>
		/// Must be overridden in derived class to provide access to close XMLWriter(S),
		/// XMLReader(s) and/or decrypted data stream(s).
		/// </summary>
		protected virtual void OnAfterSaving() { }

		/// <summary>
		/// Must be overridden in derived class to provide access to close XMLWriter(S),
		/// XMLReader(s) and/or decrypted data stream(s).
		/// </summary>
		protected virtual void OnAfterLoading() { }

		/// <summary>
		/// Dummy verifier that does nothing. This must be overridden in derived classes
		/// </summary>
		protected virtual void VerifyIdentity() { }

		private static int[] ParseVersionString(string sVersion)
		{
			string[] vs = sVersion.Split('.');
			int[] iv = new int[] {-1,-1,-1,-1};
			int[] ivz = (int[])iv.Clone();

			if (vs.Length != 4) return ivz;

			for (int i = 0; i < iv.Length; i++)
			{
				int v;

				// The untouched template is returned here, so a partly parsed result is never
				// exposed.
				if (!int.TryParse(vs[i], out v)) return iv;

				ivz[i] = v;
			}

			return ivz;
		}

		private static bool CompareVersionStrings(EVersionLevel evl, string sv1, string sv2)
		{
			int[] v1 = ParseVersionString(sv1);
			int[] v2 = ParseVersionString(sv2);

			// An unparseable version never matches at any level.
			if (v1[0] < 0 || v2[0] < 0) return false;

			// Compares parts 0 through evl inclusive. For example, Build compares the first three
			// parts.
			for (int i = 0; i <= (int)evl; i++)
			{
				if (v1[i] != v2[i]) return false;
			}

			return true;
		}

		protected virtual bool IsCompatibleVersion()
		{
			if (string.IsNullOrEmpty(DefaultVersion)) return false;
			if (string.IsNullOrEmpty(VersionInformation)) return false;

			return CompareVersionStrings(VersionLevelMatchRequirement, DefaultVersion, VersionInformation);
		}

		public string CurrentDocumentFileNamePath( bool bCompressed)
		{
			// Case Load and Save as
			if (!string.IsNullOrEmpty(LoadedDocumentPath)) return LoadedDocumentPath;

			// Case New and Save 
			string path = DefaultDocumentFileNamePath();
			// Only applies the extension when no loaded path exists; a loaded path is returned as
			// is, even for the other format.
			path = Path.ChangeExtension(path, bCompressed? DefaultExtensionCompressed : DefaultExtension);

			return path;
		}

		public virtual bool Save(out string sMsg)
		{
			return Save(null, null, out sMsg);
		}

		/// <summary>
		/// A null or empty sPassword writes plain XML, otherwise encrypted XML. Either way the XML
		/// is buffered in memory and written to the file once serialized.
		/// </summary>
		public virtual bool Save(string sPath, string sPassword, out string sMsg)
		{
			sMsg = null;
			FileStream stream = null;
			bool bEncrypted = !string.IsNullOrEmpty(sPassword);
			CultureInfo loc = Thread.CurrentThread.CurrentCulture;

			try
			{
				TextWriter tw = null;
				MemoryStream mw = null;

				// We establish the update through the class since all load/save should
				// come through here.
				LastUpdateTimeStamp = DateTime.Now;

				// We need to specify the application that is updating the document
				// through the base class since all updaters must support this.
				SetCreationInfo();

				// Invoke pre-save notifier
				OnBeforeSaving();

				// If we are passed the path in the save, then we will use it and change
				// the default to match it.
				// Otherwise, we need to get the default path for the document
				if (string.IsNullOrEmpty(sPath)) 
					sPath = CurrentDocumentFileNamePath(false);

				// Create a file stream for the save since we need it internally for caching
				// of durable state.
				stream = OutputFileStream(sPath);

				// Verify we have the file stream
				if (stream == null) throw new System.ApplicationException(
							  "SerializedDocument: Unable to open output XML document file.");

				// The XML is buffered in memory, plain or encrypted, so the file is written only
				// once serialization has succeeded and a failure leaves the previous document.
				mw = new MemoryStream();
				tw = new StreamWriter(mw);


				// Need to XML serialize
				enterSerialization();

				// Invariant culture keeps the number and date text independent of the user's
				// locale; Load switches culture the same way, so both sides agree. The finally block
				// restores the caller's culture.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				XmlSerializer xs = new XmlSerializer(this.GetType());
				xs.Serialize(tw, this);

				// Set before encryption completes, so later Saves without a path reuse this file.
				LoadedDocumentPath = sPath;

				if (bEncrypted)
				{
					byte[] b = mw.ToArray();
					var c = ZenraTra.Encryption.RijndaelStream.EncryptOnce(b, sPassword, false);

					stream.Write(c, 0, c.Length);
					mw.Dispose();
				}
				else
				{
					mw.WriteTo(stream);
				}

				// Invoke post-save notifier
				OnAfterSaving();
			}
			catch (System.Exception ex)
			{
				sMsg = FormatableException.ExtractMessages(ex);
			}
			finally
			{
				// Close the output XML document file
				if (stream != null)
				{
					// Cuts off leftover bytes from a longer previous file, because the stream was
					// opened with OpenOrCreate. Nothing written means the save failed: the file stays.
					if (stream.Position > 0)
						stream.SetLength(stream.Position);	// Truncate the file
					stream.Close();
					stream.Dispose();
				}

				// Runs even when the failure came before enterSerialization; the clamp at zero
				// keeps the depth from going negative.
				leaveSerialization();
				Thread.CurrentThread.CurrentCulture = loc;
			}

			return sMsg == null;
		}

		/// <summary>
		/// Returns false and a null output on any failure; the reason is in sMsg.
		/// </summary>
		public static bool Load<TXML>(out TXML txout, out string sMsg)
			where TXML : UtilitySerializer, new()
		{
			return Load<TXML>(null, null, out txout, out sMsg);
		}

		public static bool Load<TXML>(string sPath, string sPassword, out TXML txout, out string sErrorMessage)
			where TXML : UtilitySerializer, new()
		{
			sErrorMessage = null;
			txout = default(TXML);
			TextReader aut = null;
			bool bEncrypted = !string.IsNullOrEmpty(sPassword);
			CultureInfo loc = Thread.CurrentThread.CurrentCulture;

			// Get all the parameters we need for an open file

			try
			{
				// Entered before any code that can throw, so the finally block's leave always
				// pairs with it.
				enterSerialization();

				MemoryStream mr = null;

				// Ensure that we have a file to work with
				if (string.IsNullOrEmpty(sPath))
				{
					// A throwaway instance is created only to compute the default path for this
					// type.
					TXML txx = new TXML();

					sPath = txx.CurrentDocumentFileNamePath(false /*compressed*/);
				}

				if (!File.Exists(sPath))
					throw new ApplicationException(string.Format(
								"UtilitySerializer: Configuration file does not exist: '{0}'", sPath));

				if (bEncrypted)
				{
					var afs = new FileStream(sPath, FileMode.Open, FileAccess.Read);
					var bs = new byte[afs.Length];

					afs.Read(bs, 0, (int)afs.Length);
					afs.Close(); afs.Dispose(); afs = null;

					var bd = ZenraTra.Encryption.RijndaelStream.DecryptOnce(bs, sPassword, false);
					mr = new MemoryStream(bd);
					aut = new StreamReader(mr);

					// Need to verify the decryption was successful
					string sv = aut.ReadToEnd();

					// A wrong password is detected by the XML declaration prefix. This rejects
					// plain files without that exact declaration, even when they decrypt.
					if (string.Compare(sv, 0, @"<?xml version=""1.0""", 0, @"<?xml version=""1.0""".Length) != 0)
						throw new ApplicationException("UtilitySerializer: decryption failed.");

					// ReadToEnd consumed the first reader, so rewind and read again.
					mr.Seek(0, SeekOrigin.Begin);

					aut = new StreamReader(mr);
				}
				else
				{
					aut = new StreamReader(sPath);
				}

				// Get an XML serializer and use it to read the document
				XmlSerializer xs = new XmlSerializer(typeof(TXML));

				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				XmlReaderSettings xrs = new XmlReaderSettings();
				// DTDs are prohibited and there is no resolver, so the document cannot pull in
				// external entities.
				xrs.DtdProcessing = DtdProcessing.Prohibit;
				xrs.XmlResolver = null;
				xrs.IgnoreWhitespace = true;
				xrs.CheckCharacters = false;
				txout = (TXML)xs.Deserialize(XmlReader.Create(aut, xrs));

				// We need to know the path the document was loaded from
				txout.LoadedDocumentPath = sPath;

				// Check that the document that was loaded matches what was expected
				// by the document class that is now invoking this method to load.
				txout.VerifyIdentity();

				// Notify caller that we completed load
				txout.OnAfterLoading();

				aut.Close();
				if (mr != null) mr.Dispose();
			}
			catch (System.Exception ex)
			{
				sErrorMessage = string.Format("Error: {0}", FormatableException.ExtractMessages(ex));
			}
			finally
			{
				// Close the file
				if (aut != null)
				{
					aut.Close();
					aut.Dispose();
				}

				leaveSerialization();
				Thread.CurrentThread.CurrentCulture = loc;
			}

			if (sErrorMessage != null)
			{
				txout = default(TXML);
			}

			return txout != null;
		}

		public static bool LoadCompressed<TXML>(string sPath, string sPassword, out TXML txout, out string sErrorMessage)
			where TXML : UtilitySerializer, new()
		{
			sErrorMessage = null;
			txout = default(TXML);
			TextReader aut = null;
			bool bEncrypted = !string.IsNullOrEmpty(sPassword);

			// Get all the parameters we need for an open file

			try
			{
				// Entered before any code that can throw, as in Load, so the finally block's
				// leave always pairs with it.
				enterSerialization();

				// Ensure that we have a file to work with
				if (string.IsNullOrEmpty(sPath))
				{
					TXML txx = new TXML();

					sPath = txx.CurrentDocumentFileNamePath(true /*compressed*/);
				}

				if (!File.Exists(sPath))
					throw new ApplicationException(string.Format(
								"UtilitySerializer: Configuration file does not exist: '{0}'", sPath));

				if (bEncrypted)
				{
					var afs = new FileStream(sPath, FileMode.Open, FileAccess.Read);
					var bs = new byte[afs.Length];

					afs.Read(bs, 0, (int)afs.Length);
					afs.Close(); afs.Dispose(); afs = null;

					var bd = ZenraTra.Encryption.RijndaelStream.DecryptOnce(bs, sPassword, false);
					txout = ICSharpCode.SharpZipLib.Zip.Compression.Streams.ZStreamer<TXML>.LoadBinaryCompressed(bd);

				}
				else
				{
					txout = ICSharpCode.SharpZipLib.Zip.Compression.Streams.ZStreamer<TXML>.Load(sPath, true);
				}

				// We need to know the path the document was loaded from
				txout.LoadedDocumentPath = sPath;

				// Check that the document that was loaded matches what was expected
				// by the document class that is now invoking this method to load.
				txout.VerifyIdentity();

				// Notify caller that we completed load
				txout.OnAfterLoading();

			}
			catch (System.Exception ex)
			{
				// Only the top message is reported here, whereas Load extracts the full message
				// chain.
				sErrorMessage = string.Format("Error: {0}", ex.Message);
			}
			finally
			{
				// Close the file
				if (aut != null)
				{
					aut.Close();
					aut.Dispose();
				}
				leaveSerialization();
			}

			if (sErrorMessage != null)
			{
				txout = default(TXML);
			}

			return txout != null;
		}

		/// <summary>
		/// Stamps and validates tx itself; with a password, the compressed bytes are encrypted and
		/// written. The compressed form uses Unicode text.
		/// </summary>
		public static bool SaveCompressed<TXML>(string sPath, string sPassword, TXML tx, out string sMsg)
			where TXML : UtilitySerializer, new()
		{
			sMsg = null;
			bool bEncrypted = !string.IsNullOrEmpty(sPassword);

			try
			{
				tx.LastUpdateTimeStamp = DateTime.Now;

				tx.SetCreationInfo();

				tx.OnBeforeSaving();

				bool bPathSpecified = !string.IsNullOrEmpty(sPath);

				if (!bPathSpecified)
				{
					sPath = tx.CurrentDocumentFileNamePath(true /*compressed*/);
				}

				// Visit with base class to make info stamp stuff has been updated
				enterSerialization();

				if(bEncrypted)
				{
					var bc = ICSharpCode.SharpZipLib.Zip.Compression.Streams.ZStreamer<TXML>.SaveBinaryCompressed(tx, Encoding.Unicode);
					var bcr = ZenraTra.Encryption.RijndaelStream.EncryptOnce(bc, sPassword, false);
					FileStream efs = new FileStream(sPath, FileMode.OpenOrCreate, FileAccess.Write);
					if (efs == null)
						throw new System.ApplicationException("UtilitySerializer: unable to create encrypted and compressed output file");

					efs.Write(bcr, 0, bcr.Length);
					// Truncate because OpenOrCreate would otherwise keep the tail of a longer old
					// file.
					efs.SetLength(efs.Position);	// Truncate the file
					efs.Flush();
					efs.Close();
				}
				else
				{
					ICSharpCode.SharpZipLib.Zip.Compression.Streams.ZStreamer<TXML>.Save(tx, sPath, true);
				}

			}
			catch (System.Exception ex)
			{
				sMsg = ex.Message;
			}
			finally
			{
				leaveSerialization();
			}

			return sMsg == null;
		}

	}
}
