using System;
using System.Net.Sockets;

namespace MIVITIX.LIS.Network.Tcp.Core.Extensions
{
    /// <summary>
    /// Keep-alive settings for a connected socket.
    /// </summary>
    public static class SocketExtensions
    {
        /// <summary>
        /// Turns TCP keep-alive on or off. On Windows the time before the first keep-alive packet and the
        /// interval between packets (milliseconds) are set too; other platforms take only the on/off switch.
        /// </summary>
        public static void SetKeepAlive(this Socket socket, bool keepAlive, ulong keepAliveTime, ulong keepAliveInterval)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // struct tcp_keepalive { u_long onoff; u_long keepalivetime; u_long keepaliveinterval; }
                byte[] values = new byte[12];
                BitConverter.GetBytes(keepAlive ? 1u : 0u).CopyTo(values, 0);
                BitConverter.GetBytes((uint)keepAliveTime).CopyTo(values, 4);
                BitConverter.GetBytes((uint)keepAliveInterval).CopyTo(values, 8);
                socket.IOControl(IOControlCode.KeepAliveValues, values, null);
            }
            else
            {
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, keepAlive);
            }
        }
    }
}
