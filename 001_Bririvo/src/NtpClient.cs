using System;

internal sealed partial class NtpClient
{
    private const string TimeIssue = "System time check through NTP (job L10)";

    private ValueType a(ulong milliseconds) => throw new NotImplementedException(TimeIssue);

    private void a(byte offset, ValueType value) => throw new NotImplementedException(TimeIssue);

    private bool h() => throw new NotImplementedException(TimeIssue);

    private int a(uint flags) => throw new NotImplementedException(TimeIssue);
}
