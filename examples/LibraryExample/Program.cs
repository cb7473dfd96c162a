/*
 * Console example that builds a Note with a title, two counts and a stored option. It saves and
 * reloads the note three ways: as plain XML, with a password (reloaded with the right one and with
 * a wrong one) and compressed, printing each result or load message. It then registers the .note
 * document type through DocumentApplication, prints the registration state, unregisters it and
 * prints the state again. The files go to a zenratra-example folder under the temporary directory.
 */
using System;
using System.IO;
using ZenraTra.Config;
using ZenraTra.Forms;
using ZenraTra.General;

namespace LibraryExample
{
	public class Note : SerializedDocument
	{
		public string Title { get; set; }
		public SerializableDictionary<string, int> Counts { get; set; } = new SerializableDictionary<string, int>();
	}

	static class Program
	{
		static void Print(string sHow, bool bLoaded, Note note, string sMsg)
		{
			// When a load fails only its message is printed, since the note it returned isn't
			// read.
			if (!bLoaded) { Console.WriteLine("{0}: {1}", sHow, sMsg); return; }
			Console.WriteLine("{0}: Title={1}, apples={2}, pears={3}, colour={4}",
				sHow, note.Title, note.Counts["apples"], note.Counts["pears"], note.Options.Get("colour"));
		}

		static void Main()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "zenratra-example");
			Directory.CreateDirectory(sDir);
			Note note = new Note { Title = "Shopping" };
			note.Counts["apples"] = 3;
			note.Counts["pears"] = 5;
			note.Options.Save("colour", "green");
			string sMsg;
			Note back;

			string sPlain = Path.Combine(sDir, "note.xml");
			note.Save(sPlain, null, out sMsg);
			Print("plain", UtilitySerializer.Load(sPlain, null, out back, out sMsg), back, sMsg);

			string sSecret = Path.Combine(sDir, "secret.xml");
			note.Save(sSecret, "pass word", out sMsg);
			Print("password", UtilitySerializer.Load(sSecret, "pass word", out back, out sMsg), back, sMsg);
			// Same file as the line before, so only the password differs between the two loads.
			Print("wrong password", UtilitySerializer.Load(sSecret, "guess", out back, out sMsg), back, sMsg);

			string sPacked = Path.Combine(sDir, "note.zxml");
			UtilitySerializer.SaveCompressed(sPacked, null, note, out sMsg);
			Print("compressed", UtilitySerializer.LoadCompressed(sPacked, null, out back, out sMsg), back, sMsg);

			var app = new DocumentApplication(new[] { new RegHandler.DocType(".note", "LibraryExample.Note", "Example note") });
			Console.WriteLine("register: {0}", app.Register());
			Console.WriteLine("ApplicationRegistered: {0}, DocumentsRegistered: {1}", app.ApplicationRegistered(), app.DocumentsRegistered());
			Console.WriteLine("unregister: {0}", app.Unregister());
			Console.WriteLine("ApplicationRegistered: {0}, DocumentsRegistered: {1}", app.ApplicationRegistered(), app.DocumentsRegistered());
		}
	}
}
