using System;
using System.Diagnostics;

namespace ZenraTra.General
{
	/// <summary>
	/// Writes trace lines to the target chosen by the application.
	/// </summary>
	public static class TraceHelper
	{
		public enum ETarget
		{
			/// <summary>Tracing is off; nothing is written.</summary>
			None,
			/// <summary>System.Diagnostics.Trace listeners.</summary>
			Trace
		}

		public static ETarget Target { get; set; } = ETarget.Trace;

		public static void TraceOutLine(string sLine)
		{
			switch (Target)
			{
				case ETarget.Trace:
					System.Diagnostics.Trace.WriteLine(sLine);
					break;
			}
		}
	}
}
