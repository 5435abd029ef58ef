/*
 * SNTP client exchange. Synchronize resolves the host and sends a 48-byte client request to UDP
 * port 123 with 2-second timeouts. It then replaces packet with the reply, records the arrival
 * time and hands off to the offset check. Timestamps are read at offsets 24, 32 and 40 as
 * big-endian 32.32 fixed-point seconds, converted to milliseconds since 1900. Exceptions become an
 * HRESULT, with the message copied to error. A reply that is short or not in server mode gives
 * E_FAIL.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Web;
using System.ServiceProcess;
using Microsoft.Web.Services3;
using System.EnterpriseServices;
using System.Security.Cryptography.X509Certificates;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Cryptography;
using clm_win32.services.sap;
using clm_win32.services.flexnet.LicenseService;
using clm_win32.services.flexnet.ActivationService;
using Bririvo.Licensing.Clm;
using System.Management;

internal sealed partial class NtpClient
{
    /// <summary>
    /// Generic failure HRESULT, returned when the reply is not a whole server packet.
    /// </summary>
    private const int E_FAIL = unchecked((int)0x80004005);

    /// <summary>
    /// Boxed UTC time at which the reply arrived; the offset check reads it as T4.
    /// </summary>
    private ValueType destinationTime;
    private string host;
    private static int packetLength;
    private byte[] packet;
    private static int originateOffset;
    private static int receiveOffset;
    private static int transmitOffset;

    /// <summary>
    /// Byte offsets of the originate, receive and transmit timestamps in the 48-byte header. The
    /// properties below use the same numbers as literals.
    /// </summary>
    static NtpClient()
    {
        transmitOffset = 40;
        receiveOffset = 32;
        originateOffset = 24;
        packetLength = 48;
    }

    internal NtpClient(string host)
    {
        this.host = host;
    }

    internal NtpMode Mode
    {
        get
        {
            // The low three bits hold the mode; for example, a first byte of 28 (0x1C) gives 4,
            // Server. The enum values sit one below the wire numbers, so map through this switch
            // rather than casting.
            switch (packet[0] & 7)
            {
                case 1:
                    return NtpMode.SymmetricActive;
                case 2:
                    return NtpMode.SymmetricPassive;
                case 3:
                    return NtpMode.Client;
                case 4:
                    return NtpMode.Server;
                case 5:
                    return NtpMode.Broadcast;
                default:
                    return NtpMode.Unknown;
            }
        }
    }

    internal ValueType OriginateTimestamp
    {
        get { return a(ReadTimestamp((byte)24)); }
    }

    internal ValueType ReceiveTimestamp
    {
        get { return a(ReadTimestamp((byte)32)); }
    }

    internal ValueType TransmitTimestamp
    {
        get { return a(ReadTimestamp((byte)40)); }
        set { a((byte)40, value); }
    }

    internal unsafe int Synchronize(uint flags, a7* error)
    {
        UdpClient client = null;
        int result = 0;
        try
        {
            IPHostEntry entry = Dns.GetHostEntry(host);
            // Only the first resolved address is used. An empty list throws, and the catch reports
            // it.
            IPEndPoint endPoint = new IPEndPoint(entry.AddressList[0], 123);
            client = new UdpClient();
            client.Connect(endPoint);
            if (client.Client != null)
            {
                client.Client.SendTimeout = 2000;
                client.Client.ReceiveTimeout = 2000;
            }
            InitializePacket();
            client.Send(packet, packet.Length);
            // Receive overwrites packet with the server's datagram, so the timestamp getters read
            // the reply from here on.
            packet = client.Receive(ref endPoint);
            if (!h())
            {
                return E_FAIL;
            }
            // Taken right after receipt so that later processing time stays out of T4.
            destinationTime = DateTime.Now.ToUniversalTime();
        }
        catch (Exception ex)
        {
            // The exception's code becomes the return value, and the offset check below is skipped
            // if it is negative.
            result = Module1.GetHResult(ex);
            if (ex.Message != null)
            {
                Module1.WriteStringAnsi(ex.Message, error);
            }
        }
        finally
        {
            if (client != null)
            {
                client.Close();
            }
        }
        if (result >= 0)
        {
            // flags is passed on as the allowed difference in seconds. The check returns 0 inside
            // it and 1 outside it.
            result = a(flags);
        }
        return result;
    }

    private void InitializePacket()
    {
        if (packet == null)
        {
            packet = new byte[48];
        }
        // Leap indicator 0, version 3, client mode.
        packet[0] = 27;
        for (int i = 1; i < 48; i++)
        {
            packet[i] = 0;
        }
        // Stamps the request's transmit field with the local UTC time. The server echoes it back
        // as the originate timestamp T1.
        a((byte)40, DateTime.Now.ToUniversalTime());
    }

    private ulong ReadTimestamp(byte offset)
    {
        ulong seconds = 0ul;
        ulong fraction = 0ul;
        for (int k = 0; k <= 3; k++)
        {
            seconds = seconds * 256ul + packet[offset + k];
        }
        for (int j = 4; j <= 7; j++)
        {
            fraction = fraction * 256ul + packet[offset + j];
        }
        // For example, seconds 1 and fraction 0x80000000 give 1000 + 2147483648 × 1000 / 2^32 =
        // 1500 milliseconds.
        return seconds * 1000ul + fraction * 1000ul / 4294967296ul;
    }

    internal enum NtpMode : int
    {
        SymmetricActive = 0,
        SymmetricPassive = 1,
        Client = 2,
        Server = 3,
        Broadcast = 4,
        Unknown = 5,
    }
}
