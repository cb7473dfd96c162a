/*
 * Turns .NET network-information address collections into comma-separated text, one helper per
 * collection type, each printing the address of every element in enumeration order.
 */
using System.Text;
using System.Net;
using System.Net.NetworkInformation;

namespace WiScan
{
    public static class Displayers
    {
        #region helpers
        public static string Addresses(IPAddressCollection ipcoll)
        {
            StringBuilder sb = new StringBuilder();
            // cb is the empty length, so a separator is written only once something has been
            // appended: addresses a and b give "a, b", and an empty collection gives an empty
            // string.
            int cb = sb.Length;
            foreach (IPAddress ip in ipcoll)
            {
                if (cb < sb.Length) sb.Append(", ");
                sb.Append(ip.ToString());
            }
            return sb.ToString();
        }

        public static string GatewayInformation(GatewayIPAddressInformationCollection ipcoll)
        {
            StringBuilder sb = new StringBuilder();
            // Same separator rule as Addresses; only each gateway's Address is printed.
            int cb = sb.Length;
            foreach (GatewayIPAddressInformation ipinfo in ipcoll)
            {
                if (cb < sb.Length) sb.Append(", ");
                sb.Append(ipinfo.Address.ToString());
            }
            return sb.ToString();
        }

        public static string MulticastInformation(MulticastIPAddressInformationCollection ipcoll)
        {
            StringBuilder sb = new StringBuilder();
            // Only the multicast address itself is printed, with the same separator rule.
            int cb = sb.Length;
            foreach (MulticastIPAddressInformation ipinfo in ipcoll)
            {
                if (cb < sb.Length) sb.Append(", ");
                sb.Append(ipinfo.Address.ToString());
            }
            return sb.ToString();
        }

        public static string UnicastInformation(UnicastIPAddressInformationCollection ipcoll)
        {
            StringBuilder sb = new StringBuilder();
            // Unicast entries print only the address, without prefix length or other details.
            int cb = sb.Length;
            foreach (UnicastIPAddressInformation ipinfo in ipcoll)
            {
                if (cb < sb.Length) sb.Append(", ");
                sb.Append(ipinfo.Address.ToString());
            }
            return sb.ToString();
        }
        #endregion
    }
}
