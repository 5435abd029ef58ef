using System;
using Bririvo.Licensing.Clm;

// The native licensing layer (libclm), written in C#: the entry points that ClmLocal calls.
internal partial class Module1
{
	private const string CoreIssue = "Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)";

	// clmInitialize
	internal static unsafe int a(NativeConf* conf) => throw new NotImplementedException(CoreIssue);

	// clmUpdateConf
	internal static unsafe int a(NativeConf* conf, int skipSupportFeatureVerification) => throw new NotImplementedException(CoreIssue);

	// frees what the converters allocated
	internal static unsafe void b(void* p, uint size) => ClmNative.Free(p);

	// clmPeekCheckout
	internal static unsafe int a(void* feature, int quantity) => throw new NotImplementedException(CoreIssue);

	// clmIsNodeLocked
	internal static unsafe int g(void* pendingFeature) => throw new NotImplementedException(CoreIssue);

	// clmIsFloat
	internal static unsafe int d(void* pendingFeature) => throw new NotImplementedException(CoreIssue);

	// clmVerifySupportFeature
	internal static int t() => throw new NotImplementedException(CoreIssue);

	// clmIsServerTrustedStorage
	internal static int n() => throw new NotImplementedException(CoreIssue);

	// clmIsVirtualMachine
	internal static int r() => throw new NotImplementedException(CoreIssue);

	// clmExecLicenseServer
	internal static int a(NativeLicenseServerCommand cmd) => throw new NotImplementedException(CoreIssue);

	// clmTriggerGracePeriodCheck
	internal static int h() => throw new NotImplementedException(CoreIssue);

	// The managed target of libclm's signals (ClmLocal.OnSignal), set when libclm is initialized.
	internal static Action<ClmSignalKind> SignalCallback;

	internal static void RaiseSignal(ClmSignalKind kind)
	{
		SignalCallback?.Invoke(kind);
	}

	// A managed copy of the configuration libclm runs with.
	internal static Conf CurrentConf() => throw new NotImplementedException(CoreIssue);

	// the text libclm gives for a failure status
	internal static string QueryErrorText(int hr) => string.Format("0x{0:X8}", hr);

	// clmrd's server-trusted-storage mode: 0 when the licence server keeps the trusted storage
	internal static int o() => throw new NotImplementedException(CoreIssue);

	internal static void Sleep(uint milliseconds) => System.Threading.Thread.Sleep((int)milliseconds);

	// Hidden strings: a placeholder that names only the key.
	internal static string d(int key) => key.ToString(System.Globalization.CultureInfo.InvariantCulture);
}

