// Stand-in for an NTP time server (the server VerifySystemTime's timeServer and
// Conf.SystemTimeSynchronization.TimeServer name): a small SNTP server on UDP port 123 that answers this
// machine's own clock, shifted by the offset in seconds given at its start (so a run can show a clock that is off).
// Usage: mono SntpServer.exe [offsetSeconds=0] [address=127.0.0.1]
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs.Sntp
{
    public static class SntpServer
    {
        private const int Port = 123;
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly object syncRoot = new object();
        private static UdpClient socket;
        private static Thread worker;
        private static volatile bool running;
        private static TimeSpan offset;

        public static int Main(string[] args)
        {
            double seconds = args.Length > 0 ? double.Parse(args[0], CultureInfo.InvariantCulture) : 0.0;
            IPAddress address = IPAddress.Parse(args.Length > 1 ? args[1] : "127.0.0.1");
            Start(seconds, address);
            Console.WriteLine("SNTP stand-in on {0}:{1}, offset {2} s; Enter stops it.", address, Port, seconds);
            Console.ReadLine();
            Stop();
            return 0;
        }

        // Listens on address:123 and answers from a background thread until Stop.
        public static void Start(double offsetSeconds, IPAddress address)
        {
            lock (syncRoot)
            {
                if (running)
                {
                    throw new InvalidOperationException("The SNTP stand-in is already running.");
                }
                UdpClient client = new UdpClient(address.AddressFamily);
                client.ExclusiveAddressUse = true;  // Mono shares addresses by default: a taken address must fail
                try
                {
                    client.Client.Bind(new IPEndPoint(address, Port));
                }
                catch (SocketException)
                {
                    client.Close();
                    throw;
                }
                socket = client;
                socket.Client.ReceiveTimeout = 200;
                offset = TimeSpan.FromSeconds(offsetSeconds);
                running = true;
                worker = new Thread(Serve) { IsBackground = true, Name = "SNTP stand-in" };
                worker.Start();
            }
        }

        public static void Stop()
        {
            lock (syncRoot)
            {
                if (!running)
                {
                    return;
                }
                running = false;
                worker.Join();
                socket.Close();
                socket = null;
                worker = null;
            }
        }

        private static void Serve()
        {
            while (running)
            {
                IPEndPoint client = null;
                byte[] request;
                try
                {
                    request = socket.Receive(ref client);
                }
                catch (SocketException)
                {
                    continue;
                }
                DateTime received = DateTime.UtcNow + offset;
                if (request.Length < 48 || (request[0] & 7) != 3)
                {
                    continue;
                }
                byte[] reply = new byte[48];
                reply[0] = (byte)((request[0] & 0x38) | 4);  // LI 0, the client's version, mode 4 (server)
                reply[1] = 1;                                   // stratum 1: its own reference clock
                reply[2] = request[2];                          // poll interval
                reply[3] = 0xEC;                                // precision 2^-20 s
                reply[12] = (byte)'L';                          // reference id "LOCL"
                reply[13] = (byte)'O';
                reply[14] = (byte)'C';
                reply[15] = (byte)'L';
                WriteTimestamp(reply, 16, received);
                Array.Copy(request, 40, reply, 24, 8);          // originate = the request's transmit time
                WriteTimestamp(reply, 32, received);
                WriteTimestamp(reply, 40, DateTime.UtcNow + offset);
                try
                {
                    socket.Send(reply, reply.Length, client);
                }
                catch (SocketException)
                {
                }
            }
        }

        // A 32.32 big-endian NTP timestamp (seconds and fraction since 1900-01-01 UTC).
        private static void WriteTimestamp(byte[] packet, int at, DateTime time)
        {
            long ticks = (time - Epoch).Ticks;
            ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            ulong fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 4294967296ul / (ulong)TimeSpan.TicksPerSecond;
            ulong value = (seconds << 32) | fraction;
            for (int i = 7; i >= 0; i--)
            {
                packet[at + i] = (byte)value;
                value >>= 8;
            }
        }
    }
}
