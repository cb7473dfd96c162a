using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;
using System.Diagnostics;


namespace WiScan
{
	#region UI

	///////////////////////////////////////////////
	///   UI
	///////////////////////////////////////////////
	public partial class FormAbout : Form
	{
		string sRtfAbout;


		public FormAbout()
		{
			InitializeComponent();
		}


		// Utility

		// get resource stream for assembly resource,
		//   for e.g. GetResourceStream("licMap.rtf") to get the map routines licence
		public static Stream GetResourceStream(string sResName)
		{
			// Resource names are case-sensitive. 
			// They apppear to be of the form namespace.resourcename
			// and for VS they are namespace.directory.resourcename

			// the parent namespace prefixes the resource name
			StringBuilder sbNm = new StringBuilder( "WiScan" );
			sbNm.Append( "." );
			sbNm.Append( sResName );
			string sResNm = sbNm.ToString();

			return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( sResNm );
		}

		// get resource string - the entire contents file of the specified resource string
		public static string GetResourceString(string sResName)
		{
			string sStr = null;
			using ( Stream sStrm = GetResourceStream( sResName ) )
			{
				using (StreamReader tr = new StreamReader( sStrm ))
				{
					sStr = tr.ReadToEnd();
				}

			}

			return sStr;
		}



		private string GetAssemblyVersion()
		{
			// The following techniques retrieve the version of a particular assembly. 
			//    Retrieving by namespace may retrieve a random assembly.

			AssemblyName a = System.Reflection.Assembly.GetExecutingAssembly().GetName();
			string sName = a.Name;
			return String.Format( "{0}: {1}.{2}.{3}.{4}", sName, a.Version.Major, a.Version.Minor, a.Version.Build, a.Version.Revision );
		}


		private List<string> AssemblyList()
		{
			List<string> aList = new List<string>();

			// List assemblies loaded in this AppDomain. 
			Assembly[] loadedAssemblies = System.AppDomain.CurrentDomain.GetAssemblies();
			foreach ( Assembly a in loadedAssemblies )
			{
				aList.Add( a.GetName().ToString() );
			}
			// sort alphabetically
			aList.Sort();

			return aList;
		}


		private void HandleLoad()
		{
			// about display
			sRtfAbout = GetResourceString( "About.rtf" );

			// assembly version
			tbxVers.Text = GetAssemblyVersion();

			// load about resource
			LoadAboutResource();

			// assemblies
			List<string> aList =  AssemblyList();
			foreach ( string s in aList )
			{
				lbxAsm.Items.Add( s );
			}
		}


		private void LoadAboutResource()
		{
			rtbxAbout.Rtf = sRtfAbout;
		}

		private void LoadTagLibInfo()
		{
			rtbxAbout.Rtf = null;
		}



		public void LaunchBrowserProcess(string sUrl)
		{
			string sMsg = null;

			Process proc;
			try
			{
				proc = Process.Start( sUrl );
				proc?.Dispose();
			}
			catch ( Exception e )
			{
				sMsg = e.Message;
			}

			if ( sMsg != null )
				MessageBox.Show( sMsg, "Error Launching Browser" );
		}






		private void butnOK_Click(object sender, EventArgs e)
		{
		}

		private void FormAbout_Load(object sender, EventArgs e)
		{
			HandleLoad();
		}

		private void rtbxAbout_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			LaunchBrowserProcess( e.LinkText );
		}
	}
	#endregion




}
