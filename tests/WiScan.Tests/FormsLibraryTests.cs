/*
 * Registers a program and its document types in the registry's classes root, removes them again,
 * and checks where ResHelperForms finds its namespace. The registry writes are real, so the
 * document types use test-only extensions and identifiers.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenraTra.Forms;
using ZenraTra.General;

namespace WiScan.Tests
{
	public class TestForm : Form { }

	public class FormsLibraryTests : System.IDisposable
	{
		readonly TestFolder folder = new TestFolder();
		/// <summary>
		/// Each type gives an extension, the program identifier its extension key points to, and
		/// that identifier's description, as the checks after Register show.
		/// </summary>
		readonly RegHandler.DocType[] aDocTypes =
		{
			new RegHandler.DocType(".wstdoc", "WiScanTest.Document", "WiScan test document"),
			new RegHandler.DocType(".wstlog", "WiScanTest.Log", "WiScan test log"),
		};

		public void Dispose() => folder.Dispose();

		static string DefaultValue(string sKey)
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(sKey))
				return key?.GetValue(null) as string;
		}

		[Fact]
		public void DocumentApplicationRegistersAndUnregistersTheProgramAndItsDocuments()
		{
			string sExe = folder.File("Demo.exe");
			// The argument text follows the quoted program path in each open command.
			var app = new DocumentApplication(sExe, aDocTypes, "\"%1\"");
			Assert.False(app.ApplicationRegistered());
			Assert.False(app.DocumentsRegistered());

			Assert.True(app.Register());
			Assert.True(app.ApplicationRegistered());
			Assert.True(app.DocumentsRegistered());
			Assert.Equal("\"" + sExe + "\" \"%1\"", DefaultValue(@"Applications\Demo.exe\shell\open\command"));
			Assert.Equal("WiScanTest.Log", DefaultValue(".wstlog"));
			Assert.Equal("WiScan test log", DefaultValue("WiScanTest.Log"));
			Assert.Equal("\"" + sExe + "\" \"%1\"", DefaultValue(@"WiScanTest.Log\shell\open\command"));

			// registered already: nothing is written again, so a type removed by hand stays removed
			Registry.ClassesRoot.DeleteSubKeyTree(".wstlog");
			Registry.ClassesRoot.DeleteSubKeyTree("WiScanTest.Log");
			Assert.True(app.Register());
			Assert.Null(DefaultValue(".wstlog"));

			Assert.True(app.Unregister());
			Assert.False(app.ApplicationRegistered());
			Assert.False(app.DocumentsRegistered());
			Assert.Null(DefaultValue(".wstlog"));
			Assert.Null(DefaultValue("WiScanTest.Log"));
		}

		[Fact]
		public void NothingIsRegisteredForAProgramWhoseFolderIsMissing()
		{
			// The program's folder doesn't exist, so Register fails and leaves nothing registered.
			var app = new DocumentApplication(Path.Combine(folder.Path, "gone", "Demo.exe"), aDocTypes, "\"%1\"");
			Assert.False(app.Register());
			Assert.False(app.ApplicationRegistered());
			Assert.False(app.DocumentsRegistered());
		}

		[Fact]
		public void ResHelperFormsTakesTheNamespaceOfTheFirstOpenForm()
		{
			// With no open form NameSpace is null; after TestForm is shown it is that form's
			// namespace.
			Assert.Null(new ResHelperForms().NameSpace);
			using (var form = new TestForm())
			{
				form.Show();
				Assert.Equal("WiScan.Tests", new ResHelperForms().NameSpace);
			}
		}
	}
}
