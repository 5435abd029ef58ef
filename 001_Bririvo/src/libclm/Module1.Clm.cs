using System;
using Bririvo.Licensing.Clm;

// The native licensing layer (libclm), written in C#: the entry points that ClmLocal calls.
internal partial class Module1
{
	private const string CoreIssue = "Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)";
	private const string FnoIssue = "Entitlements and activation through FlexNet Operations (jobs L4, L5, L6, L7, L8 part, L9 part)";
	private const string SapIssue = "Product descriptions and entitlement registration through SAP (jobs L8 part, L11)";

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

	// the next security token of a generator
	internal static unsafe int a(TokenSlot* slot) => throw new NotImplementedException("Remote CLM end to end: clmrd web methods, client sessions, signals, ClmRemote (jobs D3, L15)");

	internal static void Sleep(uint milliseconds) => System.Threading.Thread.Sleep((int)milliseconds);

	// Hidden strings: a placeholder that names only the key.
	internal static string d(int key) => key.ToString(System.Globalization.CultureInfo.InvariantCulture);

	internal static int bx() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");

	internal static unsafe sbyte* bv() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");

	internal static unsafe sbyte* bw() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");

	// back-office queries behind QueryA/B/C
	internal static unsafe int a(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, fo* records, fp* result, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, fs* store, fr.a descriptor, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(fs* store, fr.a descriptor, sbyte* text, bool append, fp* result, a7* errorText) => throw new NotImplementedException(FnoIssue);

	internal static unsafe int a(clm_win32.services.flexnet.LicenseService.fulfillmentDataType[] responseData, bool append, fp* first, fp* second) => throw new NotImplementedException(FnoIssue);
}

// Reads a value that libclm keeps in the registry.
internal sealed class g6
{
	private readonly string name;

	internal g6(string name)
	{
		this.name = name;
	}

	internal unsafe int a(uint key, a7* target) => throw new NotImplementedException("Product descriptions and entitlement registration through SAP (jobs L8 part, L11)");
}
