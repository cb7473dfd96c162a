using System;

namespace ZenraTra.General
{
	/// <summary>
	/// Base of the resource helpers: keeps the namespace their resource names start with.
	/// </summary>
	public class ResHelper
	{
		public string NameSpace { get; private set; }

		public ResHelper(string sNameSpace)
		{
			NameSpace = sNameSpace;
		}
	}
}
