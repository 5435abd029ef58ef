using System;
using Bririvo.Licensing.Clm;
using ClientIdentifier = clmrd.ClientIdentifier;

internal sealed partial class ClientSession
{
	private const string RemoteIssue = "Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)";

	internal ClientSession(ClientIdentifier cid, Conf configuration, TimeSpan maxInactiveTime) => throw new NotImplementedException(RemoteIssue);

	internal void Release() => throw new NotImplementedException(RemoteIssue);

	private void Destroy() => throw new NotImplementedException(RemoteIssue);
}
