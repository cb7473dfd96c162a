using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ICSharpCode.SharpZipLib.Zip.Compression.Streams
{
	/// <summary>
	/// XML serialization of a document through SharpZipLib's deflate streams, to a file or to a
	/// buffer, and back.
	/// </summary>
	public static class ZStreamer<T>
	{
		/// <param name="bCompressed">true: the file is deflated; false: plain XML</param>
		public static T Load(string sPath, bool bCompressed)
		{
			using (Stream fs = File.OpenRead(sPath))
			{
				return Deserialize(bCompressed ? new InflaterInputStream(fs) : fs);
			}
		}

		/// <param name="bCompressed">true: the file is deflated; false: plain XML</param>
		public static void Save(T tDoc, string sPath, bool bCompressed)
		{
			// Serialized in memory first, so a failing serialization leaves the file as it was.
			byte[] abData;
			if (bCompressed)
			{
				abData = SaveBinaryCompressed(tDoc, Encoding.Unicode);
			}
			else
			{
				MemoryStream ms = new MemoryStream();
				Serialize(tDoc, ms, Encoding.Unicode);
				abData = ms.ToArray();
			}
			File.WriteAllBytes(sPath, abData);
		}

		public static T LoadBinaryCompressed(byte[] abData)
		{
			return Deserialize(new InflaterInputStream(new MemoryStream(abData)));
		}

		public static byte[] SaveBinaryCompressed(T tDoc, Encoding enc)
		{
			MemoryStream ms = new MemoryStream();
			using (DeflaterOutputStream zs = new DeflaterOutputStream(ms))
				Serialize(tDoc, zs, enc);
			return ms.ToArray();
		}

		private static void Serialize(T tDoc, Stream stream, Encoding enc)
		{
			StreamWriter sw = new StreamWriter(stream, enc);
			new XmlSerializer(typeof(T)).Serialize(sw, tDoc);
			sw.Flush();
		}

		private static T Deserialize(Stream stream)
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
		}
	}
}
