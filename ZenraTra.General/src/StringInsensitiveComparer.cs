using System;
using System.Collections.Generic;

namespace ZenraTra.General
{
	/// <summary>
	/// Equality of strings without regard to case.
	/// </summary>
	public class StringInsensitiveComparer : IEqualityComparer<string>
	{
		public bool Equals(string s1, string s2)
		{
			return StringComparer.OrdinalIgnoreCase.Equals(s1, s2);
		}

		public int GetHashCode(string s)
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(s);
		}
	}
}
