/*
 * Reads the local machine's name and the addresses it resolves to, returned as separate lists of
 * IPv4 and IPv6 strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Raldalin.RetailPos.Interface
{
    public class DnsHelper
    {
        /// <summary>
        /// 获取本机计算机名称
        /// </summary>
        /// <returns></returns>
        public static string GetHostName()
        {
            string hostName = Dns.GetHostName();
            return hostName;
        }
        /// <summary> 
        /// 获取本机Ipv4地址 
        /// </summary> 
        /// <returns></returns> 
        public static IEnumerable<string> GetIpv4Address()
        {
            string hostName = DnsHelper.GetHostName();
            // Resolution happens here, at call time, and any resolution failure propagates to the
            // caller. The Select after it runs lazily over the already-filtered array, and an
            // empty sequence comes back when the host has no IPv4 address.
            IPAddress[] addressList = Dns.GetHostAddresses(hostName).Where(n => n.AddressFamily == AddressFamily.InterNetwork).ToArray<IPAddress>();
            IEnumerable<string> ipV4 = addressList.Select(m => m.ToString());
            return ipV4;
        }

        /// <summary> 
        /// 获取本机Ipv6地址 
        /// </summary> 
        /// <returns></returns> 
        public static IEnumerable<string> GetIpv6Address()
        {
            string hostName = DnsHelper.GetHostName();
            // Same lookup as GetIpv4Address, keeping only InterNetworkV6 addresses.
            IPAddress[] addressList = Dns.GetHostAddresses(hostName).Where(n => n.AddressFamily == AddressFamily.InterNetworkV6).ToArray<IPAddress>();
            IEnumerable<string> ipV6 = addressList.Select(m => m.ToString());
            return ipV6;
        }
    }
}
