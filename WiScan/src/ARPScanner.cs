/*
 * Runs the Windows "arp -a -v" command, parses its text output and keeps one ArpItem per table row
 * as IP address, MAC bytes, entry type and the adapter address of the interface section the row
 * appeared under. Run walks the output line by line: interface header lines (containing "---") set
 * the current adapter, and data lines are matched by three precompiled regular expressions built
 * once in the static constructor. Find then filters the collected Items by adapter address and/or
 * MAC. Items is never cleared, so each Run appends to what earlier runs collected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Text.RegularExpressions;
using ZenraTra.General;

namespace WiScan
{
    public class ARPScanner
    {
        /// <summary>
        /// Skips any leading non-digits and captures the first dotted quad as group "ip"; each part
        /// allows 1 to 3 digits without checking the 0-255 range, which IPAddress.TryParse does
        /// later.
        /// </summary>
        private const string sreIP = @"[\D]*(?'ip'\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})";
        /// <summary>
        /// Captures six dash-separated groups of one or two lowercase hex digits as "mac"; no
        /// case-insensitive option is used, so uppercase MAC text does not match.
        /// </summary>
        private const string sreMAC = @"\W*(?'mac'[0-9a-f]{1,2}\-[0-9a-f]{1,2}\-[0-9a-f]{1,2}\-[0-9a-f]{1,2}\-[0-9a-f]{1,2}\-[0-9a-f]{1,2})";
        /// <summary>
        /// Captures the next word after the MAC, the entry type column such as "static" or
        /// "dynamic".
        /// </summary>
        private const string sreWord = @"\W*(?'word'\w+)\W*";
        /// <summary>
        /// Anchored at line start and allowing only non-word characters before the address, so
        /// column headings and other text lines fail and are skipped.
        /// </summary>
        private const string sreIPStart = @"^[\W]*(?'ip'\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})";
        static Regex regexIP;
        static Regex regexIPMAC;
        static Regex regexIPStart;

        /// <summary>
        /// Unknown is also the fallback for any type word ConvertStatus does not recognise.
        /// </summary>
        public enum EStatus
        {
            Unknown,
            Invalid,
            Dynamic,
            Static
        }

        public class ArpItem
        {
            public byte[] MACAddress { get; private set; }
            public IPAddress Address { get; private set; }
            public EStatus Status { get; private set; }
            public IPAddress AdapterAddress { get; private set; }   // the client adapter to which this ARP table item corresponds

            public ArpItem( IPAddress ipa, IPAddress ipAdapter, byte[] abMac, EStatus est )
            {
                this.Address = ipa;
                this.AdapterAddress = ipAdapter;
                this.MACAddress = abMac;
                this.Status = est;
            }

            public override string ToString()
            {
                return string.Format( "{0}, {1} ({2}, {3})", this.Address, NativeWifi.Wlan.WlanBssEntry.FormatBSSID( this.MACAddress ), this.AdapterAddress, this.Status.ToString() );
            }
        }

        public List<ArpItem> Items { get; private set; }
        
        static ARPScanner()
        {
            ARPScanner.regexIP = new Regex( sreIP, RegexOptions.Compiled );
            // The combined pattern requires IP, MAC and type word in this order on one line.
            string sre = string.Format( "{0}{1}{2}", sreIP, sreMAC, sreWord );
            ARPScanner.regexIPMAC = new Regex( sre, RegexOptions.Compiled );
            ARPScanner.regexIPStart = new Regex( sreIPStart, RegexOptions.Compiled );
        }

        /// <summary>
        /// Accumulates hex digits (case-insensitive) and emits a byte at each non-hex character and
        /// at the end. Example: "01-00-5e-7f-ff-fa" yields 6 bytes ending in 0xFA. Returns an empty
        /// array unless exactly six bytes result, e.g. for "", for five groups, or for a leading
        /// separator, which adds a zero byte.
        /// </summary>
        public static byte[] ParseMac( string sMac )
        {
            List<byte> lMac = new List<byte>();
            int iAccu = 0;
            foreach( char chr in sMac )
            {
                char chLower = char.ToLower( chr );
                if ( chLower >= '0' && chLower <= '9' )
                {
                    iAccu = (iAccu * 16) + (chLower - '0');
                    continue;
                }
                if ( chLower >= 'a' && chLower <= 'f' )
                {
                    iAccu = (iAccu * 16) +10+ (chLower - 'a');
                    continue;
                }
                // A group such as "123" exceeds one byte, so parsing stops; the oversized value is
                // not added below, leaving fewer than six bytes and an empty result.
                if ( iAccu > 0xff )
                    break;
                lMac.Add( (byte)iAccu );
                iAccu = 0;
            }
            if ( iAccu <= 0xff )
                lMac.Add( (byte) iAccu );
            if ( lMac.Count != 6 )
                return new byte[0];
            return lMac.ToArray();
        }

        /// <summary>
        /// iDelta is passed straight through to WlanBssEntry.CompareBSSID; 0 means equal.
        /// </summary>
        public static int CompareMac( byte[] abm1, byte[] abm2, int iDelta = 0 )
        {
            return NativeWifi.Wlan.WlanBssEntry.CompareBSSID( abm1, abm2, iDelta );
        }

        public ARPScanner()
        {
            this.Items = new List<ArpItem>();
        }

        /// <summary>
        /// Returns items matching every supplied criterion: adapter address via
        /// NetworkHandler.IPCompare and MAC via CompareMac with iMacDelta. A null argument disables
        /// that filter; with both null the result is empty rather than all items.
        /// </summary>
        public List<ArpItem> Find( IPAddress ipAdapter, byte[] abMac, int iMacDelta )
        {
            List<ArpItem> l = new List<ArpItem>();
            if ( ipAdapter == null && abMac == null )
                return l;
            bool bTest;
            foreach( var item in this.Items )
            {
                bTest = true;
                if ( ipAdapter != null )
                {
                    bTest = NetworkHandler.IPCompare( item.AdapterAddress, ipAdapter ) == 0;
                }
                if ( abMac != null )
                {
                    if ( bTest )
                    {
                        bTest = ARPScanner.CompareMac( abMac, item.MACAddress, iMacDelta ) == 0;
                    }
                }
                if ( bTest )
                {
                    l.Add( item );
                }
            }
            return l;
        }

        /// <summary>
        /// Case-insensitive match of the word against the enum names. Both GetNames and GetValues
        /// are ordered by value, so index i in one matches index i in the other; e.g. "dynamic"
        /// maps to EStatus.Dynamic, and any other word maps to Unknown.
        /// </summary>
        static EStatus ConvertStatus( string sStatus )
        {
            string[] names = Enum.GetNames( typeof( EStatus ) );
            for( int i = 0; i < names.Length; i++ )
            {
                if ( String.Compare( names[i], sStatus, ignoreCase: true ) == 0 )
                {
                    Array a = Enum.GetValues( typeof( EStatus ) );
                    return (EStatus) a.GetValue( i );
                }
            }
            return EStatus.Unknown;
        }

        //Internet Address      Physical Address      Type
        //239.255.255.250       01-00-5e-7f-ff-fa     static    
        //255.255.255.255       ff-ff-ff-ff-ff-ff     static

        public bool Run()
        {
            // Stays false only when starting the process or parsing throws; output with no
            // matching rows still gives true.
            bool bSuccess = false;
            try
            {
                using Process process = new Process();

                // Configure the process using the StartInfo properties.
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = "arp";
                process.StartInfo.Arguments = @"-a -v";
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.CreateNoWindow = true;
                // Decodes the console output with the system's default encoding rather than UTF-8.
                process.StartInfo.StandardOutputEncoding = Encoding.Default;
                process.Start();
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe while this side waits.
                string sAll = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Only CRLF is treated as a line break.
                string[] asLines = sAll.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );
                // Stays null until the first interface header; rows before it are dropped by the
                // check further down.
                IPAddress ipAdapter = null;
                Match match = null;
                foreach( var s in asLines )
                {
                    string sLine = s.Trim();
                    if ( string.IsNullOrEmpty( sLine ) )
                    {
                        continue;
                    }
                    // Locate interface header
                    if ( s.Contains( "---" ) )
                    {
                        // A header without an address leaves the previous adapter in place; one
                        // with an unparsable address clears it, so its rows are dropped.
                        match = ARPScanner.regexIP.Match( s );
                        if ( match.Success )
                        {
                            string sIP = match.Result( @"${ip}" );
                            IPAddress ipa;
                            if ( IPAddress.TryParse( sIP, out ipa ) )
                            {
                                ipAdapter = ipa;
                            }
                            else
                            {
                                ipAdapter = null;
                            }
                        }
                        continue;
                    }
                    match = ARPScanner.regexIPStart.Match( s );
                    if ( ! match.Success )
                    {
                        continue;
                    }
                    // Rows whose MAC is not dash-separated lowercase hex, or that have no type
                    // word, fail here and are skipped silently.
                    match = ARPScanner.regexIPMAC.Match( s );
                    if ( match.Success )
                    {
                        byte[] abMac = new byte[6];
                        string sIP = match.Result( @"${ip}" );
                        string sMac = match.Result( @"${mac}" );
                        string sWord = match.Result( @"${word}" );
                        IPAddress ipa;
                        if ( IPAddress.TryParse( sIP, out ipa ) )
                        {
                            abMac = ParseMac( sMac );
                            // Keeps the row only with a full six-byte MAC and a known adapter.
                            if( abMac.Length == 6 && ipAdapter != null )
                            {
                                EStatus est = ConvertStatus( sWord );
                                ArpItem ai = new ArpItem( ipa, ipAdapter, abMac, est );
                                this.Items.Add( ai );
                            }
                        }
                    }
                }
                bSuccess = true;
            }
            catch( Exception xc )
            {
                // Failures are only traced; Items keeps whatever rows were added before the
                // exception.
                TraceHelper.TraceOutLine( string.Format( "ARP Scanner: failed, {0}", xc.Message ) );
            }
            return bSuccess;
        }
    }
}
