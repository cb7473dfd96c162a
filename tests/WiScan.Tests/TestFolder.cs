using System;
using System.IO;

namespace WiScan.Tests
{
	/// <summary>
	/// A new temporary folder for a test class, removed when the class is done.
	/// </summary>
	public class TestFolder : IDisposable
	{
		public string Path { get; } = Directory.CreateDirectory(
			System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wiscan-test-" + Guid.NewGuid().ToString("N"))).FullName;

		public string File(string sName) => System.IO.Path.Combine(Path, sName);

		/// <summary>
		/// Replaces text in a file, as another program writing it would.
		/// </summary>
		public static void Rewrite(string sPath, string sFrom, string sTo)
		{
			string s = System.IO.File.ReadAllText(sPath);
			if (!s.Contains(sFrom)) throw new InvalidOperationException("not in file: " + sFrom);
			System.IO.File.WriteAllText(sPath, s.Replace(sFrom, sTo));
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}
}
