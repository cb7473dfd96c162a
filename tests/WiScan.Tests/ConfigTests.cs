/*
 * Round-trips settings and documents through the serialization library and checks what it refuses
 * or reports. xUnit builds one instance of the class per test, so each test gets a fresh
 * TestFolder, and the constructor points the static XMLConfig.ConfigurationPath at it before any
 * save. Fill and AssertFilled work as a pair: Fill writes a known name, two table entries and two
 * options, and AssertFilled checks exactly those after a load. Later tests cover foreign
 * application, version or type markers, passwords, compression, failed saves, broken files, the
 * options store, file extensions and embedded resources.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;
using ZenraTra.Config;

namespace WiScan.Tests
{
	public class TestConfig : XMLConfig
	{
		public string Name { get; set; }
		/// <summary>
		/// Created here so Fill can add entries at once; both test types declare the same Name and
		/// Table so Fill and AssertFilled can reach them by name.
		/// </summary>
		public SerializableDictionary<string, int> Table { get; set; } = new SerializableDictionary<string, int>();
		public CaseInsensitiveStringKeySerializableDictionary<string> Labels { get; set; } = new CaseInsensitiveStringKeySerializableDictionary<string>();
	}

	public class TestDocument : SerializedDocument
	{
		public string Name { get; set; }
		public SerializableDictionary<string, int> Table { get; set; } = new SerializableDictionary<string, int>();
		public object Extra { get; set; }

		public TestDocument() { }
		public TestDocument(string sDocumentFileName) : base(sDocumentFileName) { }
	}

	/// <summary>
	/// Has no members of its own; it is the value Unserializable puts in Extra and the type whose
	/// extensions are registered in the FileIdentifier test.
	/// </summary>
	public class ExtDocument : SerializedDocument { }

	public class ConfigTests : IDisposable
	{
		readonly TestFolder folder = new TestFolder();

		public ConfigTests()
		{
			// A save or load that gives no path works below this folder, as the first test checks
			// with StartsWith.
			XMLConfig.ConfigurationPath = folder.Path;
		}

		public void Dispose() => folder.Dispose();

		/// <summary>
		/// Sets values through reflection, so any UtilitySerializer type works only if it has a
		/// writable Name property and a Table property of this dictionary type; otherwise
		/// GetProperty returns null and the call throws.
		/// </summary>
		static T Fill<T>(T doc, string sName) where T : UtilitySerializer
		{
			doc.GetType().GetProperty("Name").SetValue(doc, sName);
			var table = (SerializableDictionary<string, int>)doc.GetType().GetProperty("Table").GetValue(doc);
			table["one"] = 1;
			table["two"] = 2;
			doc.Options.Save("colour", "blue");
			doc.Options.Save("width", 640);
			return doc;
		}

		/// <summary>
		/// A document whose serialization fails: its serializer doesn't know the type of Extra.
		/// </summary>
		static TestDocument Unserializable()
		{
			TestDocument doc = Fill(new TestDocument(), "unsaved");
			doc.Extra = new ExtDocument();
			return doc;
		}

		static void AssertFilled<T>(T doc, string sName) where T : UtilitySerializer
		{
			Assert.NotNull(doc);
			Assert.Equal(sName, doc.GetType().GetProperty("Name").GetValue(doc));
			var table = (SerializableDictionary<string, int>)doc.GetType().GetProperty("Table").GetValue(doc);
			Assert.Equal(2, table.Count);
			Assert.Equal(2, table["two"]);
			Assert.Equal("blue", doc.Options.Get("colour"));
			Assert.Equal(640, doc.Options.GetInteger("width"));
		}

		[Fact]
		public void XMLConfigSavesToItsDefaultPathAndLoadsBack()
		{
			TestConfig cfg = Fill(new TestConfig(), "settings");
			cfg.Labels["Alpha"] = "first";
			// Save with no path picks the file itself; checking only its name and the folder
			// prefix allows subfolders between them.
			Assert.True(cfg.Save(out string sMsg), sMsg);
			Assert.StartsWith(folder.Path, cfg.LoadedDocumentPath);
			Assert.Equal("Settings.xml", Path.GetFileName(cfg.LoadedDocumentPath));

			Assert.True(UtilitySerializer.Load(out TestConfig back, out sMsg), sMsg);
			AssertFilled(back, "settings");
			// the case-insensitive dictionary keeps its comparer through a load
			Assert.Equal("first", back.Labels["ALPHA"]);
		}

		[Fact]
		public void SerializedDocumentSavesAndLoadsBack()
		{
			// made by either constructor, the one that takes a file name too
			foreach (TestDocument doc in new[] { new TestDocument(), new TestDocument("named.xml") })
			{
				// The file name comes from the document, so each constructor's DocumentFileName is
				// tried as the saved name.
				string sPath = folder.File(doc.DocumentFileName);
				Assert.True(Fill(doc, "document").Save(sPath, null, out string sMsg), sMsg);
				Assert.True(UtilitySerializer.Load(sPath, null, out TestDocument back, out sMsg), sMsg);
				AssertFilled(back, "document");
				Assert.Equal(sPath, back.LoadedDocumentPath);
			}
		}

		/// <summary>
		/// Each row gives text to find in a saved file, its replacement, a fragment the refusal
		/// message must hold, and the name of the static SerializedDocument flag that turns that
		/// check off.
		/// </summary>
		public static TheoryData<string, string, string, string> ForeignFiles()
		{
			string[] v = UtilitySerializer.DefaultVersion.Split('.');
			string sVersion = "<VersionInformation>" + UtilitySerializer.DefaultVersion + "</VersionInformation>";
			string sOtherMinor = string.Format("<VersionInformation>{0}.{1}.{2}.{3}</VersionInformation>", v[0], int.Parse(v[1]) + 1, v[2], v[3]);
			string sApp = "<ApplicationName>" + UtilitySerializer.DefaultApplicationName + "</ApplicationName>";
			// The type row puts "Other" in front of the stored type name by rewriting just after
			// the opening tag.
			return new TheoryData<string, string, string, string>
			{
				{ sApp, "<ApplicationName>OtherApp</ApplicationName>", "not from this application", nameof(SerializedDocument.ThrowApplicationMismatch) },
				{ sVersion, sOtherMinor, "version", nameof(SerializedDocument.ThrowVersionMismatch) },
				{ "<DocumentTypeName>", "<DocumentTypeName>Other", "not of same type", nameof(SerializedDocument.ThrowDocumentTypeMismatch) },
			};
		}

		[Theory]
		[MemberData(nameof(ForeignFiles))]
		public void AFileOfAnotherApplicationTypeOrVersionIsRefused(string sFrom, string sTo, string sExpected, string sThrowFlag)
		{
			string sPath = folder.File("config.xml");
			Assert.True(Fill(new TestConfig(), "x").Save(sPath, null, out string sMsg), sMsg);
			// Rewrite throws when the text isn't in the file, so a row that no longer matches the
			// saved XML fails instead of passing unrefused.
			TestFolder.Rewrite(sPath, sFrom, sTo);
			Assert.False(UtilitySerializer.Load(sPath, null, out TestConfig cfg, out sMsg));
			Assert.Null(cfg);
			Assert.Contains("XMLConfig: ", sMsg);
			Assert.Contains(sExpected, sMsg);

			sPath = folder.File("document.xml");
			Assert.True(Fill(new TestDocument(), "x").Save(sPath, null, out sMsg), sMsg);
			TestFolder.Rewrite(sPath, sFrom, sTo);
			Assert.False(UtilitySerializer.Load(sPath, null, out TestDocument doc, out sMsg));
			Assert.Null(doc);
			Assert.Contains("SerializedDocument: ", sMsg);
			Assert.Contains(sExpected, sMsg);

			// with the flag of that point cleared, the document loads
			PropertyInfo flag = typeof(SerializedDocument).GetProperty(sThrowFlag);
			// The flags are static, so the finally restores true even when the load assertion
			// fails, keeping the refusals in effect for other tests.
			flag.SetValue(null, false);
			try { Assert.True(UtilitySerializer.Load(sPath, null, out doc, out sMsg), sMsg); }
			finally { flag.SetValue(null, true); }
		}

		[Fact]
		public void AnotherBuildOfTheSameMinorVersionIsAccepted()
		{
			string[] v = UtilitySerializer.DefaultVersion.Split('.');
			string sPath = folder.File("config.xml");
			Assert.True(Fill(new TestConfig(), "x").Save(sPath, null, out string sMsg), sMsg);
			TestFolder.Rewrite(sPath, UtilitySerializer.DefaultVersion, string.Format("{0}.{1}.{2}.{3}", v[0], v[1], int.Parse(v[2]) + 1, v[3]));
			Assert.True(UtilitySerializer.Load(sPath, null, out TestConfig cfg, out sMsg), sMsg);
		}

		[Fact]
		public void APasswordEncryptsTheFileAndOnlyTheRightOneLoadsIt()
		{
			string sPath = folder.File("secret.xml");
			Assert.True(Fill(new TestDocument(), "hidden").Save(sPath, "right password", out string sMsg), sMsg);
			Assert.DoesNotContain("hidden", File.ReadAllText(sPath));

			Assert.True(UtilitySerializer.Load(sPath, "right password", out TestDocument back, out sMsg), sMsg);
			AssertFilled(back, "hidden");

			Assert.False(UtilitySerializer.Load(sPath, "wrong password", out back, out sMsg));
			Assert.Null(back);
			// A wrong password fails with a null result and a decryption message rather than a
			// parse error.
			Assert.Contains("decryption failed", sMsg);
		}

		[Theory]
		[InlineData(null)]
		[InlineData("right password")]
		public void CompressedDocumentsSaveAndLoadBack(string sPassword)
		{
			string sPath = folder.File("doc.zxml");
			Assert.True(UtilitySerializer.SaveCompressed(sPath, sPassword, Fill(new TestDocument(), "packed"), out string sMsg), sMsg);
			Assert.DoesNotContain("packed", File.ReadAllText(sPath));
			Assert.True(UtilitySerializer.LoadCompressed(sPath, sPassword, out TestDocument back, out sMsg), sMsg);
			AssertFilled(back, "packed");

			// a save that fails leaves the document saved before
			Assert.False(UtilitySerializer.SaveCompressed(sPath, sPassword, Unserializable(), out sMsg));
			// The failed save of Unserializable must leave the earlier compressed file loadable
			// with its old content.
			Assert.True(UtilitySerializer.LoadCompressed(sPath, sPassword, out back, out sMsg), sMsg);
			AssertFilled(back, "packed");
		}

		[Fact]
		public void CompressedDocumentWithAWrongPasswordIsNotLoaded()
		{
			string sPath = folder.File("doc.zxml");
			Assert.True(UtilitySerializer.SaveCompressed(sPath, "right password", Fill(new TestDocument(), "packed"), out string sMsg), sMsg);
			Assert.False(UtilitySerializer.LoadCompressed(sPath, "wrong password", out TestDocument back, out sMsg));
			Assert.Null(back);
			// For a compressed file the test only requires a message beginning "Error: ".
			Assert.StartsWith("Error: ", sMsg);
		}

		[Fact]
		public void AShorterSaveLeavesNothingOfTheLongerFileBefore()
		{
			string sPath = folder.File("doc.xml");
			// The 5000-character name makes the first file far longer than the second, so any tail
			// left past the end of the second save would break or alter the XML read back.
			Assert.True(Fill(new TestDocument(), new string('x', 5000)).Save(sPath, null, out string sMsg), sMsg);
			Assert.True(Fill(new TestDocument(), "short").Save(sPath, null, out sMsg), sMsg);
			Assert.True(UtilitySerializer.Load(sPath, null, out TestDocument back, out sMsg), sMsg);
			AssertFilled(back, "short");

			// a save that fails, plain or with a password, leaves the document saved before
			Assert.False(Unserializable().Save(sPath, null, out sMsg));
			Assert.False(Unserializable().Save(sPath, "password", out sMsg));
			Assert.True(UtilitySerializer.Load(sPath, null, out back, out sMsg), sMsg);
			AssertFilled(back, "short");
		}

		[Fact]
		public void LoadReportsAMissingOrBrokenFile()
		{
			Assert.False(UtilitySerializer.Load(folder.File("none.xml"), null, out TestDocument doc, out string sMsg));
			Assert.Contains("does not exist", sMsg);

			string sPath = folder.File("broken.xml");
			// Ends inside an unclosed Name element, so the XML reader hits the end of the file.
			File.WriteAllText(sPath, "<?xml version=\"1.0\"?><TestDocument><Name>");
			// the caller's culture is back after the failed load
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Setting fr-FR first means the next assertion detects a failed load that changes the
			// thread culture and leaves it changed.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			try
			{
				Assert.False(UtilitySerializer.Load(sPath, null, out doc, out sMsg));
				Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
			}
			finally { Thread.CurrentThread.CurrentCulture = culture; }
			Assert.Null(doc);
			// the message of the serializer's exception and of the XML reader's within it
			Assert.Contains("There is an error in XML document", sMsg);
			Assert.Contains("Unexpected end of file", sMsg);
		}

		[Fact]
		public void OptionsStoreRemoveAndParseValues()
		{
			var opt = new SerializableOptions();
			opt.Save("n", 5);
			Assert.Equal(5, opt.GetInteger("n"));
			opt.Save("n", "five");
			// A value that isn't a number reads back as int.MinValue rather than throwing.
			Assert.Equal(int.MinValue, opt.GetInteger("n"));
			// Saving a null string leaves no value: Get returns null and GetInteger gives
			// int.MinValue again.
			opt.Save("n", (string)null);
			Assert.Null(opt.Get("n"));
			Assert.Equal(int.MinValue, opt.GetInteger("n"));
			Assert.Throws<ApplicationException>(() => opt.Save("", "x"));
		}

		[Fact]
		public void FileIdentifierFiltersFindsAndGivesDefaults()
		{
			// Three extensions: ".in" for input only, ".OUT" for output only with no description,
			// and ".tdoc" for both, stored as XML and the only one given true as its last
			// argument.
			var fid = new FileIdentifier(new[]
			{
				new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Input, FileIdentifier.Extension.EStore.Standard, ".in", "Input"),
				new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Output, FileIdentifier.Extension.EStore.Standard, ".OUT", null),
				new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Both, FileIdentifier.Extension.EStore.XML, ".tdoc", "Test document", true),
			});
			// Input lists ".in" and the both-ways ".tdoc" but not ".out". A null description
			// becomes "Extension .out", with the extension in lower case.
			Assert.Equal("Input (*.in)|*.in|Test document (*.tdoc)|*.tdoc", fid.Filter(FileIdentifier.Extension.EMode.Input));
			Assert.Equal("Extension .out (*.out)|*.out|Test document (*.tdoc)|*.tdoc", fid.Filter(FileIdentifier.Extension.EMode.Output));
			Assert.Equal(3, fid.Filter(FileIdentifier.Extension.EMode.Both).Split('|').Length / 2);

			// Find matches the extension of a full path or a bare extension regardless of case,
			// and gives null for no extension or an unknown one.
			Assert.Equal(".tdoc", fid.Find(FileIdentifier.Extension.EMode.Both, "/home/a/b.TDOC").Text);
			Assert.Equal(".out", fid.Find(FileIdentifier.Extension.EMode.Both, ".Out").Text);
			Assert.Null(fid.Find(FileIdentifier.Extension.EMode.Both, "/home/a/noextension"));
			Assert.Null(fid.Find(FileIdentifier.Extension.EMode.Both, ".xyz"));
			// The default is ".tdoc", with or without the XML store asked for; no extension uses
			// the Compressed store, so that request gives null.
			Assert.Equal(".tdoc", fid.Extensions.GetDefault().Text);
			Assert.Equal(".tdoc", fid.Extensions.GetDefault(FileIdentifier.Extension.EStore.XML).Text);
			Assert.Null(fid.Extensions.GetDefault(FileIdentifier.Extension.EStore.Compressed));
			Assert.Throws<ApplicationException>(() => new FileIdentifier.Extension(FileIdentifier.Extension.EMode.Both, FileIdentifier.Extension.EStore.XML, "txt", null));

			// Registered under the type's name, the identifier supplies ExtDocument's default
			// extension, and its file name is the type name plus that extension.
			UtilitySerializer.RegisterExtensions(nameof(ExtDocument), fid);
			Assert.True(UtilitySerializer.GetFileIdentifier(typeof(ExtDocument), out FileIdentifier got));
			Assert.Same(fid, got);
			var doc = new ExtDocument();
			Assert.Equal(".tdoc", doc.DefaultExtension);
			Assert.Equal("ExtDocument.tdoc", doc.DocumentFileName);
			Assert.False(UtilitySerializer.GetFileIdentifier(typeof(ConfigTests), out got));
		}

		[Fact]
		public void ResourceHelpersReadEmbeddedResources()
		{
			Assembly asm = typeof(ConfigTests).Assembly;
			string sApp = UtilitySerializer.DefaultApplicationName;
			// With two arguments the application name is the prefix; with three, the first
			// argument is.
			Assert.Equal(sApp + ".TestData.blank.png", UtilitySerializer.ResourceName("blank.png", "TestData"));
			Assert.Equal("App.Img.blank.png", UtilitySerializer.ResourceName("App", "blank.png", "Img"));

			Assert.Equal("Sample resource text", UtilitySerializer.GetResourceString(asm, "TestData.sample.txt"));
			Assert.Null(UtilitySerializer.GetResourceString(asm, "TestData.missing.txt"));

			using (var img = UtilitySerializer.GetImageByName(asm, "TestData", "blank.png"))
				Assert.Equal(4, img.Width);
			Assert.Null(UtilitySerializer.GetImageByName(asm, "TestData", "missing.png"));
		}
	}
}
