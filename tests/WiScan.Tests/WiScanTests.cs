/*
 * Drives the main window and its dialogs as a user would. Each test saves settings with Settings
 * before starting the window, then works inside Ui.Run. A dialog's actions are queued with
 * Ui.WhenShown before the click that opens it, since that click returns only once the dialog
 * closes. The constructor copies wlan.xml into the test folder and points WLAN_STUB_FILE at the
 * copy, so a test can Rewrite the radio environment. It also points ARP_STUB_TABLE at a file
 * holding sArpTable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenraTra.Config;

namespace WiScan.Tests
{
	/// <summary>
	/// The program as a user starts it: settings in a temporary folder, the sample radio environment
	/// of stubs/wlan.xml, and an ARP table of the tests' own (stubs/ is first on PATH).
	/// </summary>
	public class WiScanTests : IDisposable
	{
		protected readonly TestFolder folder = new TestFolder();
		protected readonly string sWlanFile;
		protected readonly string sArpFile;

		/// <summary>
		/// Three rows are on device lo, two of them with the MACs of the CafeFree BSSIDs; the wlan9
		/// row has the MAC of the bar whose signal is 12, which the tests treat as a row on another
		/// network.
		/// </summary>
		const string sArpTitle = "IP address       HW type     Flags       HW address            Mask     Device\n";
		protected const string sArpTable = sArpTitle
			+ "127.0.0.7        0x1         0x2         3a:55:10:00:00:07     *        lo\n"
			+ "127.0.0.8        0x1         0x6         3a:55:10:00:00:08     *        lo\n"
			+ "127.0.0.9        0x1         0x0         00:00:00:00:00:00     *        lo\n"
			+ "10.9.9.9         0x1         0x2         c8:0e:14:ab:cd:ef     *        wlan9\n";

		public WiScanTests()
		{
			XMLConfig.ConfigurationPath = folder.Path;
			sWlanFile = folder.File("wlan.xml");
			File.Copy(Path.Combine(Path.GetDirectoryName(typeof(WiScanTests).Assembly.Location), "wlan.xml"), sWlanFile);
			Environment.SetEnvironmentVariable("WLAN_STUB_FILE", sWlanFile);
			sArpFile = folder.File("arp");
			File.WriteAllText(sArpFile, sArpTable);
			Environment.SetEnvironmentVariable("ARP_STUB_TABLE", sArpFile);
		}

		public void Dispose() => folder.Dispose();

		protected string SettingsFile => Path.Combine(folder.Path, UtilitySerializer.DefaultApplicationName, "Settings.xml");

		/// <summary>
		/// Settings as the program saves them, with the EULA accepted.
		/// </summary>
		protected static void Settings(Action<Configurator> set = null)
		{
			var cfg = new Configurator { EulaState = Configurator.EEulaState.Accepted };
			set?.Invoke(cfg);
			Assert.True(cfg.Save(out string sMsg), sMsg);
		}

		protected static FormWiScan Start()
		{
			// Show rather than ShowDialog lets the test go on; the window may stay hidden, as the
			// EULA and settings-error tests expect.
			var form = new FormWiScan();
			form.Show();
			return form;
		}

		protected static List<UCBss> Bars(FormWiScan form)
		{
			// Every control in the panel must be a UCBss or the cast throws; ordering by Top gives
			// the bars as shown from top to bottom.
			return Ui.Get<Panel>(form, "pnlBss").Controls.Cast<UCBss>().OrderBy(c => c.Top).ToList();
		}

		protected static UCBss Bar(FormWiScan form, string sBssid)
		{
			return Bars(form).Single(b => b.BssEntry.BSSIDString == sBssid);
		}

		protected static void Click(object o, string sButton)
		{
			// The field may be a toolbar button or an ordinary one; either way its click handler
			// runs before this returns.
			object button = Ui.Get<object>(o, sButton);
			if (button is ToolStripButton) ((ToolStripButton)button).PerformClick();
			else ((Button)button).PerformClick();
		}

		protected static string Text(object o, string sControl) => Ui.Get<Control>(o, sControl).Text;

		protected string Status(FormWiScan form) => Ui.Get<ToolStripStatusLabel>(form, "tsslStatus").Text;

		/// <summary>
		/// The texts a message box holds.
		/// </summary>
		protected static string Message(Form box)
		{
			// Joins every private string field of the box, so tests check for a fragment with
			// Contains instead of a whole text.
			return string.Join("|", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(box)));
		}

		[Fact]
		public void FirstStartAsksForTheEulaCancelEndsAcceptOpensTheWindowForGood()
		{
			Ui.Run(() =>
			{
				Ui.WhenShown<FormEula>(f => Click(f, "butnCancel"));
				FormWiScan form = Start();
				Assert.False(form.Visible);
				Assert.Contains("<EulaState>Declined</EulaState>", File.ReadAllText(SettingsFile));

				Ui.WhenShown<FormEula>(f => Click(f, "butnAccept"));
				form = Start();
				Assert.True(form.Visible);
				Assert.Equal(5, Bars(form).Count);
				Assert.Contains("<EulaState>Accepted</EulaState>", File.ReadAllText(SettingsFile));
				form.Close();

				bool bAsked = false;
				Ui.WhenShown<FormEula>(f => { bAsked = true; Click(f, "butnCancel"); });
				form = Start();
				Assert.False(bAsked);
				Assert.True(form.Visible);
			},
			// FormEula reads its text from the entry assembly, here the test runner, which has none;
			// Mono's RichTextBox refuses the null text.
			ignore: e => e is ArgumentNullException && e.StackTrace.Contains("FormEula.LoadEulaText"));
		}

		[Fact]
		public void TheScanListShowsTheAdaptersBssesSortedAndMarked()
		{
			// A minimum of 20 drops the C8:0E:14:AB:CD:EF bar, whose signal quality is 12, leaving
			// four of the five bars.
			Settings(c => c.MinimumSignalStrength = 20);
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				var adapters = Ui.Get<ToolStripComboBox>(form, "tscbxAdapters");
				Assert.Equal(new[] { "Wi-Fi (Stand-in Wi-Fi adapter)" }, adapters.Items.Cast<object>().Select(o => o.ToString()));

				List<UCBss> bars = Bars(form);
				// The two CafeFree BSSIDs come before the two HomeNet ones, each pair in ascending
				// BSSID order.
				Assert.Equal(new[] { "3A:55:10:00:00:07", "3A:55:10:00:00:08", "00:11:22:33:44:01", "00:11:22:33:44:02" },
					bars.Select(b => b.BssEntry.BSSIDString));
				Assert.Equal(new[] { false, false, true, false }, bars.Select(b => b.IsConnected));
				// Channels come from the centre frequency, as the 802.11 channel plan sets them:
				// 2412 MHz gives (2412 − 2407) / 5 = 1, and 5745 MHz gives (5745 − 5000) / 5 =
				// 149.
				Assert.Equal("SSID CafeFree, BSSID 3A:55:10:00:00:07, Channel 1, Frequency 2412mHz", Text(bars[0], "lblDesc"));
				Assert.Contains("Channel 149, Frequency 5745mHz", Text(bars[1], "lblDesc"));
				Assert.Contains("Channel 6, Frequency 2437mHz", Text(bars[2], "lblDesc"));
				Assert.Contains("Channel 36, Frequency 5180mHz", Text(bars[3], "lblDesc"));
				Assert.Contains("Signal Quality = 74", Text(bars[3], "lblBotm"));

				Assert.StartsWith("Connected: HomeNet; IP 127.0.0.1", Status(form));
			});
		}

		[Fact]
		public void TheStoredAdapterIsChosenAndANewChoiceIsStoredAndScanned()
		{
			// Adds a second adapter with no name attribute and one BSS at 2417000 kHz, which the
			// bar shows as channel (2417 − 2407) / 5 = 2.
			TestFolder.Rewrite(sWlanFile, "</wlan>", @"<adapter description=""Second"" guid=""11111111-2222-3333-4444-555555555555"" interface=""lo"">
				<bss ssid=""Other"" bssid=""AA:00:00:00:00:01"" frequencyKhz=""2417000"" linkQuality=""50"" phyId=""0"" /></adapter></wlan>");
			// an adapter with no name goes by its description
			Settings(c => c.SelectedAdapterIndentifier = "Second");
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				var adapters = Ui.Get<ToolStripComboBox>(form, "tscbxAdapters");
				Assert.Equal(new[] { "Wi-Fi (Stand-in Wi-Fi adapter)", "<no name> (Second)" }, adapters.Items.Cast<object>().Select(o => o.ToString()));
				Assert.Equal(1, adapters.SelectedIndex);
				Assert.Equal("AA:00:00:00:00:01", Bars(form).Single().BssEntry.BSSIDString);
				Assert.Contains("Channel 2,", Text(Bars(form).Single(), "lblDesc"));

				// Setting the index runs the change handler at once, which stores the first
				// adapter's name and scans that adapter.
				adapters.SelectedIndex = 0;
				Assert.Equal("Wi-Fi", Configurator.Current.SelectedAdapterIndentifier);
				Assert.Equal(5, Bars(form).Count);
			});
		}

		[Fact]
		public void AnAliasSetByDoubleClickShowsAndStaysUntilCleared()
		{
			Settings();
			Action<string> name = sAlias => Ui.WhenShown<FormNamer>(f =>
			{
				Ui.Get<TextBox>(f, "tbxAlias").Text = sAlias;
				Click(f, "butnOK");
			});
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				UCBss bar = Bar(form, "3A:55:10:00:00:07");
				name("Cafe AP");
				Ui.Call(bar, "lblDesc_DoubleClick", bar, EventArgs.Empty);
				Assert.Equal("Cafe AP", Ui.Get<string>(bar, "Alias"));
				form.Close();

				// A fresh window shows the alias, so it was saved; the other CafeFree bar has
				// none.
				form = Start();
				bar = Bar(form, "3A:55:10:00:00:07");
				Assert.Equal("Cafe AP", Ui.Get<string>(bar, "Alias"));
				Assert.Null(Ui.Get<string>(Bar(form, "3A:55:10:00:00:08"), "Alias"));

				// An empty alias clears it and removes the BSSID's entry, leaving the saved
				// DictBssids element empty.
				name("");
				Ui.Call(bar, "pbxStrength_DoubleClick", bar, EventArgs.Empty);
				Assert.Null(Ui.Get<string>(bar, "Alias"));
				Assert.Empty(Configurator.Current.DictBssids);
				form.Close();
			});
			Assert.Contains("<DictBssids />", File.ReadAllText(SettingsFile));
		}

		[Fact]
		public void BssidInfoShowsTheBssAndStoresItsEditsButNoInvalidAddress()
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				UCBss bar = Bar(form, "00:11:22:33:44:01");
				var shown = new Dictionary<string, string>();
				// Records what the dialog shows, then edits the alias, address and notes.
				// butnClose keeps the edits, as the hint read afterwards shows.
				Ui.WhenShown<FormBSSIDInfo>(f =>
				{
					foreach (string s in new[] { "tbxBSSID", "tbxSSID", "tbxQuality", "tbxChannel", "tbxPhysID", "tbxSecurity" })
						shown[s] = Text(f, s);
					shown["connected"] = Ui.Get<CheckBox>(f, "ckbxConnected").Checked.ToString();
					Ui.Get<TextBox>(f, "tbxAlias").Text = "Cafe AP";
					Ui.Get<TextBox>(f, "tbxIPAddress").Text = "10.0.0.9";
					Ui.Get<TextBox>(f, "tbxNotes").Text = "by the window";
					Click(f, "butnClose");
				});
				Click(bar, "butnInfo");
				Assert.Equal("00:11:22:33:44:01|HomeNet|92|6|0|RSNA_PSK, CCMP|True",
					string.Join("|", new[] { "tbxBSSID", "tbxSSID", "tbxQuality", "tbxChannel", "tbxPhysID", "tbxSecurity", "connected" }.Select(s => shown[s])));
				BSSHint hint = Configurator.GetAliasHint(bar.BssEntry);
				Assert.Equal(new[] { "Cafe AP", "10.0.0.9", "by the window" }, new[] { hint.Alias, hint.Address, hint.Note });
				// The ARP table has no row for this BSSID, so the bar's address comes from the
				// stored hint.
				Assert.Contains("IPv4 Address 10.0.0.9,", Text(bar, "lblBotm"));

				string sRefusal = null;
				bool bStayedOpen = false;
				// Queued first, this waits for the error box that the second action's Close click
				// opens; while that box shows, the click inside the dialog does not return.
				Ui.WhenShown(f => f.Text == "IP Address Error", f =>
				{
					sRefusal = Message(f);
					f.Close();
				});
				Ui.WhenShown<FormBSSIDInfo>(f =>
				{
					Ui.Get<TextBox>(f, "tbxIPAddress").Text = "10.0.0.999";
					Click(f, "butnClose");
					// Still visible after Close means the bad address kept the dialog open; Cancel
					// then closes it without storing, so the address stays 10.0.0.9.
					bStayedOpen = f.Visible;
					Click(f, "butnCancel");
				});
				Click(bar, "butnInfo");
				Assert.Contains("Invalid IP address", sRefusal);
				Assert.True(bStayedOpen);
				Assert.Equal("10.0.0.9", Configurator.GetAliasHint(bar.BssEntry).Address);
			});
		}

		[Fact]
		public void AvailableNetworksShowEachNetworkAndTheConnectedOnesRates()
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				var shown = new List<string>();
				Ui.WhenShown<FormAvailNets>(f =>
				{
					var nets = Ui.Get<ComboBox>(f, "cbxNets");
					for (int i = 0; i < nets.Items.Count; i++)
					{
						nets.SelectedIndex = i;
						shown.Add(string.Join("|", new[] { "tbxProfile", "tbxSSID", "tbxType", "tbxBSSIDCount", "tbxNotConnectableReason", "tbxSignal", "tbxSecurity" }
							.Select(s => Text(f, s)).Concat(new[] { "ckbxConnectable", "ckbxSecurity" }.Select(s => Ui.Get<CheckBox>(f, s).Checked.ToString()))));
					}
					Click(f, "butnClose");
				});
				Click(form, "tsbutnNetworks");
				// Neighbour has no profile, so it shows the defaults for that case: an empty
				// profile, Open with no cipher, connectable and Success. Its signal of 12 is the
				// highest link quality among its BSS entries, here only one.
				Assert.Equal(new[]
				{
					"HomeNet|HomeNet|Infrastructure|2|Success, Receive = 144mHz, Transmit = 130mHz|92|Algorithm 'RSNA_PSK', Cipher 'CCMP'|True|True",
					"CafeFree|CafeFree|Infrastructure|2|Success|48|Algorithm 'Open', Cipher 'None'|True|False",
					"|Neighbour|Independent|1|Success|12|Algorithm 'Open', Cipher 'None'|True|False",
				}, shown);

				// the lock icon of a bar opens them on its network
				string sSelected = null;
				Ui.WhenShown<FormAvailNets>(f => { sSelected = Ui.Get<ComboBox>(f, "cbxNets").SelectedItem.ToString(); Click(f, "butnClose"); });
				UCBss bar = Bar(form, "3A:55:10:00:00:08");
				Ui.Call(bar, "pbxLock_Click", bar, EventArgs.Empty);
				Assert.Equal("CafeFree", sSelected);
			});
		}

		[Fact]
		public void TheArpTableListsArpFindsCellByCellAndCopiesACell()
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				var rows = new List<string>();
				var found = new List<int>();
				string sCopied = null;
				Ui.WhenShown<FormArp>(f =>
				{
					var lvw = Ui.Get<ListView>(f, "lvwArp");
					rows.AddRange(lvw.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

					var find = Ui.Get<ToolStripTextBox>(f, "tstbxFind");
					find.Text = "dynamic";
					// Six Find clicks for "dynamic", matched despite its case: rows 0 and 3, then
					// none (−1), then 0 and 3 again. The sixth click, after a typed key, gives 0.
					for (int i = 0; i < 6; i++)
					{
						// typing in the box after a match makes the next search start over
						if (i == 5) Ui.Call(find, "OnKeyPress", new KeyPressEventArgs('c'));
						Click(f, "tsbutnFind");
						found.Add(lvw.SelectedIndices.Count == 1 ? lvw.SelectedIndices[0] : -1);
						lvw.SelectedItems.Cast<ListViewItem>().ToList().ForEach(item => item.Selected = false);
					}

					// a right click on a cell shows the menu; Copy is chosen in it, which Mono's menu
					// doesn't close by itself
					Rectangle rc = lvw.Items[1].Bounds;
					var choose = new Timer { Interval = 100 };
					choose.Tick += (s, e) =>
					{
						choose.Dispose();
						Ui.Get<MenuItem>(f, "mnuiCopy").PerformClick();
						Ui.Call(Ui.Get<ContextMenu>(f, "ctxmnu"), "Hide");
					};
					choose.Start();
					// An x just past the first column's width puts the click in the second column,
					// the MAC, of row 1, so Copy takes "3A:55:10:00:00:08".
					Ui.Call(f, "lvwArp_MouseUp", lvw, new MouseEventArgs(MouseButtons.Right, 1, lvw.Columns[0].Width + 5, rc.Top + 2, 0));
					sCopied = Clipboard.GetText();
					f.Close();
				});
				Click(form, "tsbutnArp");
				Assert.Equal(new[]
				{
					"127.0.0.1|3A:55:10:00:00:07|127.0.0.7|Dynamic",
					"127.0.0.1|3A:55:10:00:00:08|127.0.0.8|Static",
					"127.0.0.1|00:00:00:00:00:00|127.0.0.9|Invalid",
					"0.0.0.0|C8:0E:14:AB:CD:EF|10.9.9.9|Dynamic",
				}, rows);
				// the last match, then none, and the search starts over
				Assert.Equal(new[] { 0, 3, -1, 0, 3, 0 }, found);
				Assert.Equal("3A:55:10:00:00:08", sCopied);
			});
		}
	
		[Fact]
		public void ABarShowsTheAddressOfItsArpRowElseThatOfItsHint()
		{
			Settings(c => c.SetBssidHint(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x02 }, new BSSHint(null, "10.0.0.2")));
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				Assert.Equal("IPv4 Address 127.0.0.7, Signal Quality = 48", Text(Bar(form, "3A:55:10:00:00:07"), "lblBotm"));
				Assert.Equal("IPv4 Address 10.0.0.2, Signal Quality = 74", Text(Bar(form, "00:11:22:33:44:02"), "lblBotm"));
				// its ARP row is on another network
				Assert.Equal("Signal Quality = 12", Text(Bar(form, "C8:0E:14:AB:CD:EF"), "lblBotm"));
			});
		}

		[Theory]
		[InlineData(0, false, null, null)]
		[InlineData(1, false, "127.0.0.99", null)]
		[InlineData(0, true, null, "10.9.9.9")]
		public void ArpRowsMatchWithinTheMacDeltaOnTheAdaptersNetworkOrAnyWhenUnified(int iDelta, bool bUnify, string sHomeNet, string sNeighbour)
		{
			// The added row's MAC 00:11:22:33:44:99 differs from HomeNet's 00:11:22:33:44:01 only
			// in the last octet. Delta 0 compares all six octets and finds no match; delta 1
			// leaves the last out and matches 127.0.0.99. Unify lets the wlan9 row give
			// C8:0E:14:AB:CD:EF its address 10.9.9.9.
			File.AppendAllText(sArpFile, "127.0.0.99       0x1         0x2         00:11:22:33:44:99     *        lo\n");
			Settings(c => { c.MACComparisonDelta = iDelta; c.UnifyARPNetworks = bUnify; });
			// Works without the window: loads the saved settings, rebuilds the network handler,
			// selects the first adapter and scans before asking for addresses.
			Configurator.Load(out string sMsg);
			Configurator.RefreshNetworkHandler();
			NetworkHandler nh = Configurator.NetHandler;
			nh.SelectAdapter(nh.Adapters[0]);
			nh.Rescan();
			List<BSSHolder> bsses = nh.GetSortedBssList();
			Func<string, string> address = sBssid => nh.GetIPAddress(bsses.Single(b => b.BSSIDString == sBssid).BssEntry, false)?.ToString();
			Assert.Equal(sHomeNet, address("00:11:22:33:44:01"));
			Assert.Equal(sNeighbour, address("C8:0E:14:AB:CD:EF"));

			// with no adapter address, no row is on the adapter's network
			nh.SelectAdapter(null);
			Assert.Equal(sNeighbour, address("C8:0E:14:AB:CD:EF"));
		}

		[Fact]
		public void OptionsShowTheSettingsAndOkMakesThemTakeEffectAndLast()
		{
			Settings(c => c.SetBssidHint(new byte[] { 0x3a, 0x55, 0x10, 0x00, 0x00, 0x07 }, new BSSHint("Cafe AP")));
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				// With stripes on, the second bar has the stripe colour and the third does not.
				Assert.Equal(Color.LightSteelBlue, Bars(form)[1].BackColor);
				Assert.NotEqual(Color.LightSteelBlue, Bars(form)[2].BackColor);
				string sShown = null;
				Ui.WhenShown<FormOptions>(f =>
				{
					sShown = string.Join("|", f.tbarSignal.Value, f.tbarCycle.Value, Ui.Get<CheckBox>(f, "ckbxStripes").Checked,
						Ui.Get<CheckBox>(f, "ckbxUnify").Checked, Ui.Get<NumericUpDown>(f, "nudMacDelta").Value);
					f.tbarSignal.Value = 20;
					f.tbarCycle.Value = 90;
					Ui.Get<CheckBox>(f, "ckbxStripes").Checked = false;
					Click(f, "butnReset");
					Click(f, "butnOK");
				});
				Click(form, "tsbutnOptions");
				// The defaults shown: signal 0, cycle 60, stripes on, unify off, MAC delta 0.
				Assert.Equal("0|60|True|False|0", sShown);
				// After OK, signal 20 leaves four bars, no bar is striped, and the cycle of 90
				// seconds becomes 90000 ms. Reset has removed the stored alias.
				Assert.Equal(4, Bars(form).Count);
				Assert.All(Bars(form), b => Assert.NotEqual(Color.LightSteelBlue, b.BackColor));
				Assert.Equal(90000, Ui.Get<Timer>(form, "tmrRescan").Interval);
				Assert.Null(Ui.Get<string>(Bar(form, "3A:55:10:00:00:07"), "Alias"));
				form.Close();

				form = Start();
				Assert.Equal(4, Bars(form).Count);
				Assert.Equal(TimeSpan.FromSeconds(90), Configurator.Current.RescanCycleTime);
				Assert.Empty(Configurator.Current.DictBssids);
			});
		}

		[Fact]
		public void AboutShowsTheTextTheVersionAndTheLoadedAssemblies()
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				string sText = null, sVersion = null;
				List<string> assemblies = null;
				Ui.WhenShown<FormAbout>(f =>
				{
					sText = Text(f, "rtbxAbout");
					sVersion = Text(f, "tbxVers");
					assemblies = Ui.Get<ListBox>(f, "lbxAsm").Items.Cast<string>().ToList();
					Click(f, "butnOK");
				});
				Click(form, "tsbutnAbout");
				Assert.Contains("A Wi-Fi scanner", sText);
				Assert.Equal("WiScan: 1.0.0.0", sVersion);
				Assert.Contains(assemblies, s => s.StartsWith("WiScan, Version=1.0.0.0"));
				Assert.Contains(assemblies, s => s.StartsWith("NativeWifi, "));
			});
		}

		[Fact]
		public void SettingsThatFailToLoadAreReportedAndKept()
		{
			Settings();
			// A good save first, then broken XML over the file. The start reports the load error,
			// keeps the window hidden and leaves the file as written.
			File.WriteAllText(SettingsFile, "<Configurator><broken");
			Ui.Run(() =>
			{
				string sReport = null;
				Ui.WhenShown(f => f.Text == "WiScan Settings Error", f => { sReport = Message(f); f.Close(); });
				FormWiScan form = Start();
				Assert.False(form.Visible);
				Assert.Contains("There is an error in XML document", sReport);
			});
			Assert.Equal("<Configurator><broken", File.ReadAllText(SettingsFile));
		}

		[Theory]
		[InlineData("6f1c2a3b-", "00000000-", "Scan of adapter failed to complete")]
		[InlineData("connectedBssid=", "formerlyConnectedBssid=", "The adapter is not connected.")]
		public void AFailedScanShowsInTheStatusLineAndTheListStays(string sFrom, string sTo, string sMessage)
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				TestFolder.Rewrite(sWlanFile, sFrom, sTo);
				Click(form, "tsbutnRescan");
				// The bars from the last good scan stay, none of them marked connected.
				Assert.StartsWith(sMessage + " Connected: none", Status(form));
				Assert.Equal(5, Bars(form).Count);
				Assert.DoesNotContain(Bars(form), b => b.IsConnected);
			});
		}

		[Fact]
		public void ATimedRescanWaitsWhileADialogIsOpen()
		{
			Settings();
			Ui.Run(() =>
			{
				FormWiScan form = Start();
				var timer = Ui.Get<Timer>(form, "tmrRescan");
				UCBss before = Bars(form)[0];
				Ui.WhenShown<FormAbout>(f =>
				{
					// With a dialog open, the tick leaves the bars as they were and sets the
					// interval to 1000 ms. After the dialog closes, a tick rebuilds the bars and
					// restores 60000 ms, the 60-second default.
					Ui.Call(form, "tmrRescan_Tick", timer, EventArgs.Empty);
					Assert.Same(before, Bars(form)[0]);
					Assert.Equal(1000, timer.Interval);
					Click(f, "butnOK");
				});
				Click(form, "tsbutnAbout");
				Ui.Call(form, "tmrRescan_Tick", timer, EventArgs.Empty);
				Assert.NotSame(before, Bars(form)[0]);
				Assert.Equal(60000, timer.Interval);
			});
		}

		[Theory]
		[InlineData(10, 60)]
		[InlineData(90, 90)]
		public void ALoadedRescanIntervalOutOfRangeFallsBackToTheDefault(int iStored, int iLoaded)
		{
			// A stored 10 seconds loads as the 60-second default, while 90 seconds is kept.
			Settings(c => c.RescanCycleTime = TimeSpan.FromSeconds(iStored));
			Configurator.Load(out string sMsg);
			Assert.Equal(TimeSpan.FromSeconds(iLoaded), Configurator.Current.RescanCycleTime);
		}

		[Fact]
		public void ArpMacAddressesParseToSixOctetsOrNone()
		{
			// Six hyphen-separated hex octets parse; five or seven parts, or a part of three
			// digits, give an empty array.
			Assert.Equal(new byte[] { 0x01, 0x00, 0x5e, 0x7f, 0xff, 0xfa }, ARPScanner.ParseMac("01-00-5e-7f-ff-fa"));
			Assert.Empty(ARPScanner.ParseMac("01-00-5e-7f-ff"));
			Assert.Empty(ARPScanner.ParseMac("01-00-5e-7f-ff-fa-02"));
			Assert.Empty(ARPScanner.ParseMac("100-00-5e-7f-ff-fa"));
		}
	}
}
