using System;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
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

	public unsafe void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(product);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr3 = Marshal.StringToHGlobalAnsi(fulfillmentId);
		int num = Module1.ReturnActivated((sbyte*)ptr, (sbyte*)ptr2, (sbyte*)ptr3, ClmToNative.ConvertReason(reason));
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		Marshal.FreeHGlobal(ptr3);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReturnActivated");
		}
	}

	public unsafe Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(activationId);
		IntPtr ptr3 = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.Borrow((sbyte*)ptr, (sbyte*)ptr2, (sbyte*)ptr3, ClmToNative.ConvertDateTime(expirationDate), &fulfillments, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		Marshal.FreeHGlobal(ptr3);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmBorrow");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, DateTime? expirationDate)
	{
		EnsureInitializedLocked();
		void** ptr = ClmToNative.ConvertHandles(features);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.BorrowFeatures(ptr, features == null ? 0u : (uint)features.Length, (sbyte*)ptr2, ClmToNative.ConvertDateTime(expirationDate), &fulfillments, &count);
		ClmNative.Free(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmBorrowFeatures");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(product);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr3 = Marshal.StringToHGlobalAnsi(fulfillmentId);
		IntPtr ptr4 = Marshal.StringToHGlobalAnsi(localLicenseServerHosts);
		int num = Module1.ReturnBorrowed((sbyte*)ptr, (sbyte*)ptr2, (sbyte*)ptr3, (sbyte*)ptr4);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		Marshal.FreeHGlobal(ptr3);
		Marshal.FreeHGlobal(ptr4);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReturnBorrowed");
		}
	}

	public unsafe void PrepareOfflineActivation(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.PrepareOfflineActivation((sbyte*)ptr, (sbyte*)ptr2);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmPrepareOfflineActivation");
		}
	}

	public unsafe void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.CreateOfflineActivationRequest((sbyte*)ptr, ClmToNative.ConvertReason(reason), (sbyte*)ptr2);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCreateOfflineActivationRequest");
		}
	}

	public unsafe void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.CreateOfflineReturnActivatedRequest((sbyte*)ptr, ClmToNative.ConvertReason(reason), (sbyte*)ptr2);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCreateOfflineReturnActivatedRequest");
		}
	}

	public unsafe void QueryOfflineActivationResponse(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(offlineFilename);
		int num = Module1.QueryOfflineActivationResponse((sbyte*)ptr);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryOfflineActivationResponse");
		}
	}

	public unsafe Entitlements ProcessOfflineActivationResponse(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.ProcessOfflineActivationResponse((sbyte*)ptr, &fulfillments, &count);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmProcessOfflineActivationResponse");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe ClmLicenseTransferFileState QueryOfflineActivationState(string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeLicenseTransferFileState state = NativeLicenseTransferFileState.Unknown;
		int num = Module1.QueryOfflineActivationState((sbyte*)ptr, &state);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryOfflineActivationState");
		}
		return ClmToManaged.ConvertLicenseTransferFileState(state);
	}

	public unsafe Activatables ReadOfflineActivatables(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.ReadOfflineActivatables((sbyte*)ptr, (sbyte*)ptr2, &activatables, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReadOfflineActivatables");
		}
		return ToActivatables(activatables, count);
	}

	public unsafe Activatables ReadOfflineEntitlement(string entitlementId, string offlineFilename)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(offlineFilename);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.ReadOfflineEntitlement((sbyte*)ptr, (sbyte*)ptr2, &activatables, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmReadOfflineEntitlement");
		}
		return ToActivatables(activatables, count);
	}

	public unsafe Entitlements ActivateASR(string asrFile)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(asrFile);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.ActivateASR((sbyte*)ptr, &fulfillments, &count);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmActivateASR");
		}
		return ToEntitlements(fulfillments, count);
	}

	public unsafe void ResetASR(string asrFile)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(asrFile);
		int num = Module1.ResetASR((sbyte*)ptr);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmResetASR");
		}
	}

	public unsafe Activatables QueryActivatables(string entitlementId, string activationId)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(activationId);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.QueryActivatables((sbyte*)ptr, (sbyte*)ptr2, &activatables, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryActivatables");
		}
		return ToActivatables(activatables, count);
	}

	public unsafe Activatables QueryEntitlement(string entitlementId)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		NativeActivatable* activatables = null;
		uint count = 0;
		int num = Module1.QueryEntitlement((sbyte*)ptr, &activatables, &count);
		Marshal.FreeHGlobal(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryEntitlement");
		}
		return ToActivatables(activatables, count);
	}

	public unsafe Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, bool validOnly)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(product);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr3 = Marshal.StringToHGlobalAnsi(activationId);
		IntPtr ptr4 = Marshal.StringToHGlobalAnsi(fulfillmentId);
		NativeFulfillmentKind* ptr5 = ClmToNative.ConvertFulfillmentKinds(types);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.QueryEntitlements((sbyte*)ptr, (sbyte*)ptr2, (sbyte*)ptr3, (sbyte*)ptr4, ptr5, types == null ? 0u : (uint)types.Length, validOnly ? 1 : 0, &fulfillments, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		Marshal.FreeHGlobal(ptr3);
		Marshal.FreeHGlobal(ptr4);
		ClmNative.Free(ptr5);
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
		int num = Module1.RecentVerifyActivations(&time);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmRecentVerifyActivations");
		}
		return ClmToManaged.ConvertDateTime(time);
	}

	private unsafe Entitlements Activate(string entitlementId, string activationId, NativeReason reason, string methodName)
	{
		EnsureInitializedLocked();
		IntPtr ptr = Marshal.StringToHGlobalAnsi(entitlementId);
		IntPtr ptr2 = Marshal.StringToHGlobalAnsi(activationId);
		NativeFulfillment* fulfillments = null;
		uint count = 0;
		int num = Module1.Activate((sbyte*)ptr, (sbyte*)ptr2, reason, &fulfillments, &count);
		Marshal.FreeHGlobal(ptr);
		Marshal.FreeHGlobal(ptr2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, methodName);
		}
		return ToEntitlements(fulfillments, count);
	}

	private static unsafe Entitlements ToEntitlements(NativeFulfillment* fulfillments, uint count)
	{
		Entitlements result = ClmToManaged.ConvertEntitlements(fulfillments, count);
		Module1.FreeFulfillments(fulfillments, count);
		return result;
	}

	private static unsafe Activatables ToActivatables(NativeActivatable* activatables, uint count)
	{
		Activatables result = ClmToManaged.ConvertActivatables(activatables, count);
		Module1.FreeActivatables(activatables, count);
		return result;
	}
}
