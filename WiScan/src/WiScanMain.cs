using System;
using System.Windows.Forms;

using Microsoft.Win32;


using NativeWifi;

using ZenraTra.General;


namespace WiScan
{
	static class WiScanMain
	{
		static void SetTracing()
		{
			// trace off
			TraceHelper.Target = TraceHelper.ETarget.None;
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Tracing is switched off before any form exists.
			SetTracing();

			Application.EnableVisualStyles();
			// Must run before any window is created; called later, it throws
			// InvalidOperationException.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new WiScan.FormWiScan());
		}

	}
}
