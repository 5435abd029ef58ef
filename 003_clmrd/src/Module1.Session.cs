using System;
using System.Runtime.InteropServices;

// clmrd sessions: the security-token generator that a client and its session share.
internal partial class Module1
{
	// the next security token of a generator (xorshift32: a non-zero state never turns 0)
	internal static unsafe int NextSecurityToken(TokenSlot* slot)
	{
		uint x = slot->State != 0 ? slot->State : 0x9E3779B9u;
		x ^= x << 13;
		x ^= x >> 17;
		x ^= x << 5;
		slot->State = x;
		return (int)x;
	}

	// a generator that continues from the given state
	internal static unsafe TokenSlot* NewTokenSlot(uint state)
	{
		TokenSlot* slot = (TokenSlot*)Marshal.AllocHGlobal(sizeof(TokenSlot));
		slot->State = state;
		return slot;
	}

	internal static unsafe void FreeTokenSlot(TokenSlot* slot)
	{
		Marshal.FreeHGlobal((IntPtr)slot);
	}
}
