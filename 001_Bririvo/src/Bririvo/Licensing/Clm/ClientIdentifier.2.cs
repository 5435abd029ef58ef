using System;

namespace Bririvo.Licensing.Clm
{
	public sealed partial class ClientIdentifier
	{
		private const string RemoteIssue = "Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)";

		private void a() => throw new NotImplementedException(RemoteIssue);

		internal void Touch() => throw new NotImplementedException(RemoteIssue);
	}
}
