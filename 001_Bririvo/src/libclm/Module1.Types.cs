using System;
using System.Runtime.InteropServices;

// Helper types of the native licensing layer (libclm), written in C#.

// A native ANSI string buffer (the role of std::string): what AssignAnsi assigns, a7Text reads.
internal unsafe struct a7
{
	public sbyte* Text;
	public uint Length;
}

// The state of the security-token generator that a client and its clmrd session share.
internal struct TokenSlot
{
	public uint State;
}

// The native holder of the managed signal callback of ClmLocal.
internal struct SignalCallbackHolder
{
	public IntPtr Callback;
}

// The kinds of back-office queries.
internal static class fr
{
	internal enum a
	{
		a,
		b,
		c
	}
}

// A result block of a back-office query: a native array and its count.
internal unsafe struct fp
{
	public void* Items;
	public uint Count;
}

// A store that keeps a query's answer in a file.
internal unsafe struct AnswerStore
{
	public sbyte* Path;
}

// Records of a query: a native array and its count.
internal unsafe struct fo
{
	public void* Items;
	public uint Count;
}

internal partial class Module1
{
	private static readonly fr.a entitlementDescriptor = fr.a.b;

	private static readonly fr.a activatablesDescriptor = fr.a.a;

	// Assigns count bytes of text to the native string target.
	internal static unsafe void AssignAnsi(a7* target, sbyte* text, uint count)
	{
		if (target->Text != null)
		{
			Marshal.FreeHGlobal((IntPtr)target->Text);
		}
		target->Text = (sbyte*)Marshal.AllocHGlobal((int)count + 1);
		for (uint i = 0; i < count; i++)
		{
			target->Text[i] = text[i];
		}
		target->Text[count] = 0;
		target->Length = count;
	}

	internal static unsafe string a7Text(a7* text)
	{
		return text == null || text->Text == null ? null : new string(text->Text, 0, (int)text->Length);
	}

	internal static unsafe void a7Free(a7* text)
	{
		if (text->Text != null)
		{
			Marshal.FreeHGlobal((IntPtr)text->Text);
			text->Text = null;
			text->Length = 0;
		}
	}
}
