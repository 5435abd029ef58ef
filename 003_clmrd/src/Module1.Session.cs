using System;

// clmrd sessions: the security-token generator that a client and its session share.
internal partial class Module1
{
	// the next security token of a generator
	internal static unsafe int a(TokenSlot* slot) => throw new NotImplementedException("Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)");
}
