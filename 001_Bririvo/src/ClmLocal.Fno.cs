/*
 * Carries the entitlement side of the in-process client: online activation and its upgrade, renew
 * and upsell variants, returns, borrowing, offline transfer files, ASR files, entitlement queries
 * and activation verification. Every method follows one pattern: call EnsureInitializedLocked,
 * copy string arguments to ANSI HGlobal memory, call the Module1 function, free the copies before
 * looking at the status, throw a ClmException named after the native function for a negative
 * status, and otherwise convert the native result. Fulfillment arrays go through ToEntitlements
 * and activatable arrays through ToActivatables, which copy the native data into managed
 * collections and then release it with the layer's own free functions.
 */
using System;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	/// <summary>
	/// Activate passes the caller's reason through ConvertReason, while Upgrade, Renew and Upsell
	/// each fix one NativeReason; all four share the private Activate and differ only in that
	/// reason and the name in exceptions, so a failing Renew reports clmRenew.
	/// </summary>
	public Entitlements Activate(string entitlementId, string activationId, ClmReason reason)
	{
		return Activate(entitlementId, activationId, ClmToNative.ConvertReason(reason), "clmActivate");
	}

	public Entitlements Upgrade(string entitlementId, string activationId)
	{
		return Activate(entitlementId, activationId, NativeReason.Upgrade, "clmUpgrade");
	}

	public Entitlements Renew(string entitlementId, string activationId)
	{
		return Activate(entitlementId, activationId, NativeReason.Renew, "clmRenew");
	}

	public Entitlements Upsell(string entitlementId, string activationId)
	{
		return Activate(entitlementId, activationId, NativeReason.Upsell, "clmUpsell");
	}

	/// <summary>
	/// The native call yields only a status, so there is no result to convert or free, and all
	/// three ANSI copies are released whichever way it ends.
	/// </summary>
	public unsafe void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason)
	{
		EnsureInitializedLocked();
		IntPtr nativeProduct = Marshal.StringToHGlobalAnsi(product);
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeFulfillmentId = Marshal.StringToHGlobalAnsi(fulfillmentId);
		int num = Module1.ReturnActivated((sbyte*)nativeProduct, (sbyte*)nativeEntitlementId, (sbyte*)nativeFulfillmentId, ClmToNative.ConvertReason(reason));
		Marshal.FreeHGlobal(nativeProduct);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeFulfillmentId);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReturnActivated");
		}
	}

	/// <summary>
	/// Borrow takes the local license server hosts and an optional expiration, which
	/// ClmToNative.ConvertDateTime turns into the native time argument before the call.
	/// </summary>
	public unsafe Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeActivationId = Marshal.StringToHGlobalAnsi(activationId);
		IntPtr nativeLocalLicenseServerHosts = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		// Native outputs start as null and 0, so nothing stale reaches ToEntitlements if the call
		// leaves them unwritten.
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.Borrow((sbyte*)nativeEntitlementId, (sbyte*)nativeActivationId, (sbyte*)nativeLocalLicenseServerHosts, ClmToNative.ConvertDateTime(expirationDate), &fulfillments, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeActivationId);
		Marshal.FreeHGlobal(nativeLocalLicenseServerHosts);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmBorrow");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, DateTime? expirationDate)
	{
		EnsureInitializedLocked();
		// ConvertHandles builds a native pointer array that ClmNative.Free releases after the
		// call; its length comes from features, 0 for a null array and 3 for three handles.
		void** nativeFeatures = ClmToNative.ConvertHandles(features);
		IntPtr nativeLocalLicenseServerHosts = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.BorrowFeatures(nativeFeatures, features == null ? 0u : (uint)features.Length, (sbyte*)nativeLocalLicenseServerHosts, ClmToNative.ConvertDateTime(expirationDate), &fulfillments, &count);
		ClmNative.Free(nativeFeatures);
		Marshal.FreeHGlobal(nativeLocalLicenseServerHosts);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmBorrowFeatures");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts)
	{
		EnsureInitializedLocked();
		IntPtr nativeProduct = Marshal.StringToHGlobalAnsi(product);
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeFulfillmentId = Marshal.StringToHGlobalAnsi(fulfillmentId);
		// ReturnBorrowed, unlike ReturnActivated, takes the local license server hosts instead of
		// a reason, and like it returns only a status.
		IntPtr nativeLocalLicenseServerHosts = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		int num = Module1.ReturnBorrowed((sbyte*)nativeProduct, (sbyte*)nativeEntitlementId, (sbyte*)nativeFulfillmentId, (sbyte*)nativeLocalLicenseServerHosts);
		Marshal.FreeHGlobal(nativeProduct);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeFulfillmentId);
		Marshal.FreeHGlobal(nativeLocalLicenseServerHosts);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReturnBorrowed");
		}
	}

	/// <summary>
	/// The offline calls all work on the transfer file named by offlineFilename, and
	/// QueryOfflineActivationState reports that file's NativeLicenseTransferFileState.
	/// </summary>
	public unsafe void PrepareOfflineActivation(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.PrepareOfflineActivation((sbyte*)nativeEntitlementId, (sbyte*)nativeOfflineFilename);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmPrepareOfflineActivation");
		}
	}

	/// <summary>
	/// reason goes through ConvertReason, as in the public Activate.
	/// </summary>
	public unsafe void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.CreateOfflineActivationRequest((sbyte*)nativeEntitlementId, ClmToNative.ConvertReason(reason), (sbyte*)nativeOfflineFilename);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCreateOfflineActivationRequest");
		}
	}

	/// <summary>
	/// CreateOfflineReturnActivatedRequest has the same shape as CreateOfflineActivationRequest and
	/// differs only in the native function and the name in exceptions.
	/// </summary>
	public unsafe void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.CreateOfflineReturnActivatedRequest((sbyte*)nativeEntitlementId, ClmToNative.ConvertReason(reason), (sbyte*)nativeOfflineFilename);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCreateOfflineReturnActivatedRequest");
		}
	}

	public unsafe void QueryOfflineActivationResponse(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		// Only a status comes back; of the offline calls, ProcessOfflineActivationResponse is the
		// one that returns entitlements.
		int num = Module1.QueryOfflineActivationResponse((sbyte*)nativeOfflineFilename);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryOfflineActivationResponse");
		}
	}

	public unsafe Entitlements ProcessOfflineActivationResponse(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		// The fulfillments are converted exactly as for online activation, through ToEntitlements.
		int num = Module1.ProcessOfflineActivationResponse((sbyte*)nativeOfflineFilename, &fulfillments, &count);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmProcessOfflineActivationResponse");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe ClmLicenseTransferFileState QueryOfflineActivationState(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		// state starts at Unknown, so a call that succeeds without writing it still converts to a
		// defined value.
		NativeLicenseTransferFileState state = NativeLicenseTransferFileState.Unknown;
		int num = Module1.QueryOfflineActivationState((sbyte*)nativeOfflineFilename, &state);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryOfflineActivationState");
		}
		return ClmToManaged.ConvertLicenseTransferFileState(state);
	}

	public unsafe Activatables ReadOfflineActivatables(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.ReadOfflineActivatables((sbyte*)nativeEntitlementId, (sbyte*)nativeOfflineFilename, &activatables, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReadOfflineActivatables");
		}
		return ToActivatables(activatables, count);
	}

	/// <summary>
	/// ReadOfflineEntitlement mirrors ReadOfflineActivatables except for the native function it
	/// calls; both return activatables.
	/// </summary>
	public unsafe Activatables ReadOfflineEntitlement(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeOfflineFilename = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.ReadOfflineEntitlement((sbyte*)nativeEntitlementId, (sbyte*)nativeOfflineFilename, &activatables, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeOfflineFilename);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReadOfflineEntitlement");
		}
		return ToActivatables(activatables, count);
	}

	/// <summary>
	/// ActivateASR takes an ASR file name and returns fulfillments converted like an online
	/// activation; ResetASR takes the same kind of name and returns only a status.
	/// </summary>
	public unsafe Entitlements ActivateASR(string asrFile)
	{
		EnsureInitializedLocked();
		IntPtr nativeAsrFile = Marshal.StringToHGlobalAnsi(asrFile);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.ActivateASR((sbyte*)nativeAsrFile, &fulfillments, &count);
		Marshal.FreeHGlobal(nativeAsrFile);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmActivateASR");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe void ResetASR(string asrFile)
	{
		EnsureInitializedLocked();
		IntPtr nativeAsrFile = Marshal.StringToHGlobalAnsi(asrFile);
		int num = Module1.ResetASR((sbyte*)nativeAsrFile);
		Marshal.FreeHGlobal(nativeAsrFile);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmResetASR");
		}
	}

	public unsafe Activatables QueryActivatables(string entitlementId, string activationId)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeActivationId = Marshal.StringToHGlobalAnsi(activationId);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.QueryActivatables((sbyte*)nativeEntitlementId, (sbyte*)nativeActivationId, &activatables, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeActivationId);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryActivatables");
		}
		return ToActivatables(activatables, count);
	}

	/// <summary>
	/// QueryEntitlement yields activatables, not entitlements, taking only an entitlement id where
	/// QueryActivatables also takes an activation id.
	/// </summary>
	public unsafe Activatables QueryEntitlement(string entitlementId)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.QueryEntitlement((sbyte*)nativeEntitlementId, &activatables, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryEntitlement");
		}
		return ToActivatables(activatables, count);
	}

	public unsafe Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, bool validOnly)
	{
		EnsureInitializedLocked();
		IntPtr nativeProduct = Marshal.StringToHGlobalAnsi(product);
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeActivationId = Marshal.StringToHGlobalAnsi(activationId);
		IntPtr nativeFulfillmentId = Marshal.StringToHGlobalAnsi(fulfillmentId);
		// ConvertFulfillmentKinds builds the native kind array that ClmNative.Free releases after
		// the call; the count sent is the length of types, 0 when it is null and 2 for a
		// two-element array.
		NativeFulfillmentKind* nativeTypes = ClmToNative.ConvertFulfillmentKinds(types);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		// validOnly is sent as 1 or 0 beside the four id strings, and a null id reaches the native
		// call as a null pointer because StringToHGlobalAnsi maps null to zero.
		int num = Module1.QueryEntitlements((sbyte*)nativeProduct, (sbyte*)nativeEntitlementId, (sbyte*)nativeActivationId, (sbyte*)nativeFulfillmentId, nativeTypes, types == null ? 0u : (uint)types.Length, validOnly ? 1 : 0, &fulfillments, &count);
		Marshal.FreeHGlobal(nativeProduct);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeActivationId);
		Marshal.FreeHGlobal(nativeFulfillmentId);
		ClmNative.Free(nativeTypes);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryEntitlements");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe void VerifyActivations(string product, string entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(product);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(entitlementId);
		NativeActivatable* activatables = null;
		NativeFulfillment* fulfillments = null;
		uint activatableCount = 0;
		uint fulfillmentCount = 0;
		// Both outputs are filled only after a non-negative status, each converted and freed by
		// its own helper; on a throw the caller's newActivatables and destroyedEntitlements stay
		// as they were.
		int num = Module1.VerifyActivations((sbyte*)ptr, (sbyte*)ptr2, 1, &activatables, &activatableCount, &fulfillments, &fulfillmentCount);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifyActivations");
		}
		newActivatables = ToActivatables(activatables, activatableCount);
		destroyedEntitlements = ToEntitlements(fulfillments, fulfillmentCount);
	}

	/// <summary>
	/// Peek and Pop share one shape, with no filter arguments and the same two outputs, and differ
	/// only in the native function called.
	/// </summary>
	public unsafe void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		EnsureInitializedLocked();
		NativeActivatable* activatables = null;
		NativeFulfillment* fulfillments = null;
		uint activatableCount = 0;
		uint fulfillmentCount = 0;
		int num = Module1.PeekVerifyActivations(&activatables, &activatableCount, &fulfillments, &fulfillmentCount);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmPeekVerifyActivations");
		}
		newActivatables = ToActivatables(activatables, activatableCount);
		destroyedEntitlements = ToEntitlements(fulfillments, fulfillmentCount);
	}

	public unsafe void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		EnsureInitializedLocked();
		NativeActivatable* activatables = null;
		NativeFulfillment* fulfillments = null;
		uint activatableCount = 0;
		uint fulfillmentCount = 0;
		int num = Module1.PopVerifyActivations(&activatables, &activatableCount, &fulfillments, &fulfillmentCount);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmPopVerifyActivations");
		}
		newActivatables = ToActivatables(activatables, activatableCount);
		destroyedEntitlements = ToEntitlements(fulfillments, fulfillmentCount);
	}

	public unsafe DateTime? RecentVerifyActivations()
	{
		EnsureInitializedLocked();
		long time = 0;
		// A time of 0 comes back as null through ConvertDateTime; any other value is seconds since
		// the epoch, returned in local time.
		int num = Module1.RecentVerifyActivations(&time);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmRecentVerifyActivations");
		}
		return ClmToManaged.ConvertDateTime(time);
	}

	/// <summary>
	/// Shared by Activate, Upgrade, Renew and Upsell; methodName only labels the exception, and the
	/// native function is Module1.Activate in every case.
	/// </summary>
	private unsafe Entitlements Activate(string entitlementId, string activationId, NativeReason reason, string methodName)
	{
		EnsureInitializedLocked();
		IntPtr nativeEntitlementId = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr nativeActivationId = Marshal.StringToHGlobalAnsi(activationId);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		// reason is already a NativeReason here, so nothing is converted at this point.
		int num = Module1.Activate((sbyte*)nativeEntitlementId, (sbyte*)nativeActivationId, reason, &fulfillments, &count);
		Marshal.FreeHGlobal(nativeEntitlementId);
		Marshal.FreeHGlobal(nativeActivationId);
		if (num < 0)
		{
			throw ClmException.CreateException(num, methodName);
		}
		return ToEntitlements(fulfillments, count);
	}

	/// <summary>
	/// Conversion must come before FreeFulfillments, since the managed copy is read from the native
	/// array that call releases; every fulfillment-returning method here ends in this helper.
	/// </summary>
	private static unsafe Entitlements ToEntitlements(NativeFulfillment* fulfillments, uint count)
	{
		Entitlements result = ClmToManaged.ConvertEntitlements(fulfillments, count);
		Module1.FreeFulfillments(fulfillments, count);
		return result;
	}

	/// <summary>
	/// The same order holds for activatables, used by QueryActivatables, QueryEntitlement, the two
	/// offline reads and the three verification calls.
	/// </summary>
	private static unsafe Activatables ToActivatables(NativeActivatable* activatables, uint count)
	{
		Activatables result = ClmToManaged.ConvertActivatables(activatables, count);
		Module1.FreeActivatables(activatables, count);
		return result;
	}
}
