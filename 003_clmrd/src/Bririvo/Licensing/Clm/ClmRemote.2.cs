using System;

namespace Bririvo.Licensing.Clm
{
    public sealed partial class ClmRemote
    {
        private const string RemoteIssue = "Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)";

        private object[] Invoke(string methodName, object[] parameters, int timeout) => throw new NotImplementedException(RemoteIssue);

        private void SignalThreadProc() => throw new NotImplementedException(RemoteIssue);

        internal void SetConfRemote(ConfRemote confRemote) => throw new NotImplementedException(RemoteIssue);

        internal void TeardownConnections() => throw new NotImplementedException(RemoteIssue);
    }
}
