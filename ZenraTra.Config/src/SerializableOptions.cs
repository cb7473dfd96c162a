using System.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace ZenraTra.Config
{
	/// <summary>
	/// SerializableOptions manages default value pairs for any object using the library.
	/// Key plus String Data are saved and restored in the XML File. 
	/// The Option keys and values are stored in this dictionary.
	/// </summary>
	public class SerializableOptions : SerializableDictionary<string, string>
	{
		/// <summary>
		/// A null value removes the key; an empty or null key throws.
		/// </summary>
		public void Save(string sKey, string sValue)
		{
			if (System.String.IsNullOrEmpty(sKey))
				throw new ApplicationException("Invalid option storage in SerializableOptions");

			if (sValue == null)
			{
				if (this.ContainsKey(sKey)) this.Remove(sKey);
			}
			else
			{
				this[sKey] = sValue;
			}
		}

		public void Save(string sKey, int iValue)
		{
			Save(sKey, iValue.ToString());
		}

		public void Save(string sKey, object o)
		{
			// A null o throws NullReferenceException here.
			Save(sKey, o.ToString());
		}

		public string Get(string sKey)
		{
			if (System.String.IsNullOrEmpty(sKey))
				throw new ApplicationException("Invalid option storage in SerializableOptions");

			if (!this.ContainsKey(sKey)) return null;

			return this[sKey];
		}

		public Int32 GetInteger(string sKey)
		{
			string s = Get(sKey);

			// Int32.MinValue is the sentinel for missing or invalid values, so a real stored
			// MinValue cannot be told apart from these cases.
			if (System.String.IsNullOrEmpty(s)) return Int32.MinValue;

			int iValue;
			if (!Int32.TryParse(s, out iValue)) return Int32.MinValue;

			return iValue;
		}

		public Double GetDouble(string sKey)
		{
			string s = Get(sKey);

			if (System.String.IsNullOrEmpty(s)) return Double.MinValue;

			double dValue;
			// Parsing uses the current culture, so "1.5" can fail under a comma locale unless the
			// thread is invariant.
			if (!Double.TryParse(s, out dValue)) return Double.MinValue;

			return dValue;
		}
		
	}
}
