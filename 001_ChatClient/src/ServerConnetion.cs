/*
 * Static helpers that reach chat servers with bounded waits. DNSLookup and Open turn timeouts and
 * exceptions into null, and SortBaseOnLatency combines them to rank a host's addresses by TCP
 * connect time. ChatClient.OpenConnection relies on Open and DNSLookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// 服务器地址的解析与选择
    /// </summary>
    public static class ServerConnetion
    {
        /// <summary>
        /// 解析域名, 失败或超时返回 null
        /// </summary>
        public static IPAddress[] DNSLookup(string host, int timeoutMs)
        {
            try
            {
                var lookup = Dns.GetHostAddressesAsync(host);
                // Wait returns false on timeout and the unfinished lookup is abandoned. A lookup
                // failure surfaces from Wait as an exception and is caught below.
                return lookup.Wait(timeoutMs) ? lookup.Result : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 域名的各个地址按TCP连接时间排序, 连不上的不列出
        /// </summary>
        public static List<IPAddress> SortBaseOnLatency(string host, int port)
        {
            var latency = new Dictionary<IPAddress, TimeSpan>();
            // Addresses are probed one after another, so the total time grows by up to 2 s for
            // each unreachable one.
            foreach (var ip in DNSLookup(host, 5000) ?? new IPAddress[0])
            {
                var watch = Stopwatch.StartNew();
                // The probe connection is closed right away; a using block on a null result is
                // allowed and does nothing.
                using (var tcp = Open(ip, port, 2000))
                {
                    if (tcp != null)
                        latency[ip] = watch.Elapsed;
                }
            }
            return latency.OrderBy(x => x.Value).Select(x => x.Key).ToList();
        }

        /// <summary>
        /// TCP连接, 失败或超时返回 null
        /// </summary>
        internal static TcpClient Open(IPAddress ip, int port, int timeoutMs)
        {
            // NoDelay turns off Nagle's algorithm so small frames are sent without waiting to be
            // batched.
            var tcp = new TcpClient(ip.AddressFamily) { NoDelay = true };
            try
            {
                // On timeout or error the pending connect is abandoned by disposing the client
                // below.
                if (tcp.ConnectAsync(ip, port).Wait(timeoutMs))
                    return tcp;
            }
            catch (Exception)
            {
            }
            tcp.Dispose();
            return null;
        }
    }
}
