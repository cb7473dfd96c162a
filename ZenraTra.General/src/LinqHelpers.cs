using System;

namespace ZenraTra.General
{
	public static class LinqHelpers
	{
		/// <exception cref="ArgumentNullException">naming sParamName when o is null</exception>
		public static void ThrowIfNull(object o, string sParamName)
		{
			if (o == null) throw new ArgumentNullException(sParamName);
		}
	}
}
