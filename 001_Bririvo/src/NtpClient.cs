using System;

// The members of the SNTP client that evaluate the exchange Synchronize makes.
internal sealed partial class NtpClient
{
    private static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // Milliseconds since 1900-01-01 (UTC) as a boxed UTC DateTime.
    private ValueType a(ulong milliseconds)
    {
        return Epoch.AddTicks((long)milliseconds * TimeSpan.TicksPerMillisecond);
    }

    // Writes a UTC DateTime as a 32.32 big-endian NTP timestamp at offset.
    private void a(byte offset, ValueType value)
    {
        ulong milliseconds = (ulong)(((DateTime)value).ToUniversalTime() - Epoch).Ticks / (ulong)TimeSpan.TicksPerMillisecond;
        ulong seconds = milliseconds / 1000ul;
        ulong fraction = milliseconds % 1000ul * 4294967296ul / 1000ul;
        for (int k = 3; k >= 0; k--)
        {
            packet[offset + k] = (byte)(seconds % 256ul);
            seconds /= 256ul;
        }
        for (int j = 7; j >= 4; j--)
        {
            packet[offset + j] = (byte)(fraction % 256ul);
            fraction /= 256ul;
        }
    }

    // Is the datagram a whole server reply?
    private bool h()
    {
        return packet != null && packet.Length >= packetLength && Mode == NtpMode.Server;
    }

    // 0 when the local clock is within maxDifference seconds of the server's, 1 (S_FALSE) when not.
    private int a(uint maxDifference)
    {
        // T1 (the echo of the request's transmit time), T2, T3 from the reply; T4 when it arrived.
        DateTime originate = (DateTime)OriginateTimestamp;
        DateTime receive = (DateTime)ReceiveTimestamp;
        DateTime transmit = (DateTime)TransmitTimestamp;
        DateTime destination = (DateTime)destinationTime;
        double offset = ((receive - originate) + (transmit - destination)).TotalMilliseconds / 2.0;
        return Math.Abs(offset) <= maxDifference * 1000.0 ? 0 : 1;
    }
}
