/*
 * Holds a user-supplied alias, address text and note for a BSS entry, with a helper that accepts
 * the address only as IPv4. The == operator compares the three strings, while Equals and
 * GetHashCode use object identity.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace WiScan
{
    /// <summary>
    /// The connection data to glue to a BSS entry
    /// </summary>
    public class BSSHint
    {
        #region HELPERS
        /// <param name="ipaddr">receives the parsed address, or null when sip is empty</param>
        public static bool VerifyIPAddress(string sip, out IPAddress ipaddr)
        {
            ipaddr = null;
            // Null or empty input returns false with ipaddr left null.
            if (string.IsNullOrEmpty(sip)) return false;

            bool bGood = IPAddress.TryParse(sip, out ipaddr);
            if (!bGood) return false;

            // Returns true only for text that parses as an IPv4 address; IPv6 text such as "::1"
            // parses but yields false, with ipaddr still holding the parsed value.
            bGood = (ipaddr.AddressFamily == AddressFamily.InterNetwork);
            return bGood;
        }
        #endregion

        #region CTOR
        public BSSHint()
        {
            this.Alias = this.Address = this.Note = null;
        }

        public BSSHint(string sAlias, string sipAddr = null, string sNote = null)
            : this()
        {
            this.Alias = sAlias;
            this.Address = sipAddr;
            this.Note = sNote;
        }

        public BSSHint(BSSHint bsshClone)
            : this()
        {
            // A null source leaves all three fields null, the same as the default constructor.
            if (bsshClone != null)
            {
                this.Alias = bsshClone.Alias;
                this.Address = bsshClone.Address;
                this.Note = bsshClone.Note;
            }
        }
        #endregion

        #region PROPERTIES
        public string Alias { get; set; }
        public string Address { get; set; }
        public string Note { get; set; }

        public bool GetIPAddress(out IPAddress ipaddr)
        {
            return VerifyIPAddress(this.Address, out ipaddr);
        }

        /// <summary>
        /// True only when alias, note and address are all null or empty.
        /// </summary>
        public bool IsVoid
        {
            get
            {
                bool bHasAny = !string.IsNullOrEmpty(this.Alias)
                    || !string.IsNullOrEmpty(this.Note) || !string.IsNullOrEmpty(this.Address);
                return !bHasAny;
            }
        }
        #endregion

        #region System.Object
        public static bool operator ==(BSSHint bshThis, BSSHint bshOther)
        {
            // Check for null on either side.
            if (object.ReferenceEquals(bshThis, null) || object.ReferenceEquals(bshOther, null))
            {
                // return true if both left and right are null 
                return (object.ReferenceEquals(bshThis, null) && object.ReferenceEquals(bshOther, null));
            }
            // The same reference short-circuits to true; otherwise two distinct hints are equal
            // when Alias, Address and Note all match by ordinal string comparison, with null equal
            // only to null.
            if (bshThis.Equals(bshOther))
            {
                return true;
            }
            return ((bshThis.Alias == bshOther.Alias)
                && (bshThis.Address == bshOther.Address)
                && (bshThis.Note == bshOther.Note));
        }

        public static bool operator !=(BSSHint bshThis, BSSHint bshOther)
        {
            return !(bshThis == bshOther);
        }

        public override bool Equals(object obj)
        {
            BSSHint other_node = obj as BSSHint;
            // Reference identity only, so Equals is false for a separate hint with identical
            // strings even where == is true.
            return object.ReferenceEquals(other_node, this);
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
