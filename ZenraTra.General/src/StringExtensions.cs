using System;

namespace ZenraTra.General
{
	public static class StringExtensions
	{
		/// <summary>
		/// The framework's string.Contains has no comparison argument.
		/// </summary>
		public static bool Contains(this string s, string sValue, StringComparison cmp)
		{
			return s.IndexOf(sValue, cmp) >= 0;
		}
	}
}
