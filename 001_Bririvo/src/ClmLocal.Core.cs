/*
 * Wraps the native licensing layer for in-process use. Each public call first calls
 * EnsureInitializedLocked, copies string arguments to ANSI HGlobal memory or fills a native
 * struct, calls the matching Module1 function, frees its own copies before checking the status,
 * and throws a ClmException named after the native function when the status is negative. Bool
 * results are true only for status 0, so a positive status reads as false.
 * CreateDefaultContextAndJobLocal installs OnSignal as the native signal callback, initializes the
 * native layer from a Conf and sets initialized, all under syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	/// <summary>
	/// Handlers go straight onto SignalReceived, so the event needs no native call and can be
	/// subscribed before initialization.
	/// </summary>
	public event EventHandler<SignalEventArgs> Signal
	{
		add { SignalReceived += value; }
		remove { SignalReceived -= value; }
	}

	internal void CreateDefaultContextAndJobLocal(Conf conf)
	{
		using (new MonitorLock(syncRoot, 15000))
		{
			// The callback is set before InitializeNative and initialized is set after it, so a
			// throwing initialization leaves the flag false.
			Module1.SignalCallback = OnSignal;
			InitializeNative(conf);
			initialized = true;
		}
	}

	public unsafe Conf QueryConf()
	{
		EnsureInitializedLocked();
		// A default NativeConf is a zeroed block of the struct's declared size on the stack, which
		// clmQueryConf fills before ConvertConf turns it into a managed Conf.
		NativeConf nativeConf = default(NativeConf);
		int num = Module1.QueryConf(&nativeConf);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryConf");
		}
		return ClmToManaged.ConvertConf(&nativeConf);
	}

	public unsafe ConfJob QueryJobConf()
	{
		EnsureInitializedLocked();
		NativeConfJob nativeJob = default(NativeConfJob);
		// Null is passed for the job here and in UpdateJobConf, so both address the job the native
		// layer uses for a null pointer.
		int num = Module1.QueryJobConf(null, &nativeJob);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryJobConf");
		}
		return ClmToManaged.ConvertJob(&nativeJob);
	}

	public unsafe void UpdateJobConf(ConfJob confJob)
	{
		EnsureInitializedLocked();
		NativeConfJob nativeJob = default(NativeConfJob);
		ClmToNative.ConvertJob(confJob, &nativeJob);
		int num = Module1.UpdateJobConf(null, &nativeJob);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmUpdateJobConf");
		}
	}

	public unsafe IClmHandle CreateFeature(string name, string version)
	{
		EnsureInitializedLocked();
		IntPtr nativeName = Marshal.StringToHGlobalAnsi(name);
		IntPtr nativeVersion = Marshal.StringToHGlobalAnsi(version);
		void* feature = null;
		int num = Module1.CreateFeature((sbyte*)nativeName, (sbyte*)nativeVersion, &feature);
		Marshal.FreeHGlobal(nativeName);
		Marshal.FreeHGlobal(nativeVersion);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCreateFeature");
		}
		return new ClmHandle(feature);
	}

	public unsafe void FreeFeature(IClmHandle feature)
	{
		void* ptr = ClmHandle.GetFeaturePointer(feature);
		EnsureInitializedLocked();
		int num = Module1.FreeFeature(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmFreeFeature");
		}
		// The handle is reset only after a successful free, so after a failing clmFreeFeature it
		// still holds the pointer.
		ClmHandle.Reset(feature);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsFeaturePending(IClmHandle feature, ref int quantity)
	{
		void* ptr = ClmHandle.GetFeaturePointer(feature);
		EnsureInitializedLocked();
		int num2 = 0;
		int num = Module1.IsFeaturePending(ptr, &num2);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmIsFeaturePending");
		}
		// quantity is written only on a non-negative status and a throw leaves the caller's value
		// as it was; status 1, for example, returns false with quantity still updated.
		quantity = num2;
		return num == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
	{
		// The local exists only to satisfy the ref parameter; with withSignature false it is never
		// written.
		IClmHandle signature = null;
		return Checkout(job, feature, quantity, checkOutId, checkOutDuplication, ref pendingFeature, ref signature, false);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature, ref IClmHandle signature)
	{
		return Checkout(job, feature, quantity, checkOutId, checkOutDuplication, ref pendingFeature, ref signature, true);
	}

	private unsafe bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature, ref IClmHandle signature, bool withSignature)
	{
		void* jobPtr = job != null ? ClmHandle.GetHandle(job) : null;
		void* ptr = ClmHandle.GetFeaturePointer(feature);
		EnsureInitializedLocked();
		IntPtr nativeId = Marshal.StringToHGlobalAnsi(checkOutId);
		void* pending = null;
		void* sig = null;
		// The signature output pointer is passed only when withSignature is set, so the native
		// call sees null otherwise and the signature argument keeps its value.
		int num = Module1.Checkout(jobPtr, ptr, quantity, (sbyte*)nativeId, ClmToNative.ConvertCheckoutDup(checkOutDuplication), &pending, withSignature ? &sig : null);
		Marshal.FreeHGlobal(nativeId);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCheckout");
		}
		// pendingFeature is replaced on every non-negative status, including a positive one that
		// makes the method return false.
		pendingFeature = new ClmHandle(pending);
		if (withSignature)
		{
			signature = new ClmHandle(sig);
		}
		return num == 0;
	}

	public unsafe string QueryProperty(IClmHandle pendingFeature, string prop)
	{
		void* ptr = ClmHandle.GetPendingFeaturePointer(pendingFeature);
		EnsureInitializedLocked();
		IntPtr nativeProp = Marshal.StringToHGlobalAnsi(prop);
		sbyte* value = null;
		int num = Module1.QueryProperty(ptr, (sbyte*)nativeProp, &value);
		Marshal.FreeHGlobal(nativeProp);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryProperty");
		}
		// The value is copied into a managed string before ClmNative.Free releases the native
		// buffer; a null value gives null.
		string result = value != null ? new string(value) : null;
		ClmNative.Free(value);
		return result;
	}

	public unsafe void Checkin(IClmHandle pendingFeature, [MarshalAs(UnmanagedType.U1)] bool force)
	{
		void* ptr = ClmHandle.GetPendingFeaturePointer(pendingFeature);
		EnsureInitializedLocked();
		int num = Module1.Checkin(ptr, force ? 1 : 0);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmCheckin");
		}
		// As with features, the pending-feature handle is reset only once the native checkin
		// succeeded.
		ClmHandle.Reset(pendingFeature);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool VerifySignature(IClmHandle signature)
	{
		void* ptr = ClmHandle.GetSignaturePointer(signature);
		EnsureInitializedLocked();
		int num = Module1.VerifySignature(ptr);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifySignature");
		}
		return num == 0;
	}

	public unsafe void VerifyPendingFeatures(string product, string entitlementId)
	{
		EnsureInitializedLocked();
		IntPtr nativeProduct = Marshal.StringToHGlobalAnsi(product);
		IntPtr nativeEid = Marshal.StringToHGlobalAnsi(entitlementId);
		int num = Module1.VerifyPendingFeatures((sbyte*)nativeProduct, (sbyte*)nativeEid);
		Marshal.FreeHGlobal(nativeProduct);
		Marshal.FreeHGlobal(nativeEid);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifyPendingFeatures");
		}
	}

	private unsafe FeatureInfos QueryNativeFeatureInfos(IClmHandle feature, bool distinctFeatureVersions, bool skipUsers)
	{
		return QueryNativeFeatureInfos(ClmHandle.GetFeaturePointer(feature), distinctFeatureVersions, skipUsers, "clmQueryFeatureInfo");
	}

	private unsafe FeatureInfos QueryNativeFeatureInfos(bool distinctFeatureVersions, bool skipUsers)
	{
		return QueryNativeFeatureInfos(null, distinctFeatureVersions, skipUsers, "clmQueryFeatureInfos");
	}

	/// <summary>
	/// Both private overloads land here; the handle version passes the feature's pointer and the
	/// other passes null, each with its own name for exceptions.
	/// </summary>
	private unsafe FeatureInfos QueryNativeFeatureInfos(void* feature, bool distinctFeatureVersions, bool skipUsers, string methodeName)
	{
		EnsureInitializedLocked();
		NativeFeatureInfo* infos = null;
		uint count = 0;
		int num = Module1.QueryFeatureInfos(feature, distinctFeatureVersions ? 1 : 0, skipUsers ? 1 : 0, &infos, &count);
		if (num < 0)
		{
			throw ClmException.CreateException(num, methodeName);
		}
		FeatureInfos result = ClmToManaged.ConvertFeatureInfos(infos, count);
		// The managed copy is made first because FreeFeatureInfos releases the native array it
		// reads from.
		Module1.FreeFeatureInfos(infos, count);
		return result;
	}

	public unsafe ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion client, out ClmFnpVersion server)
	{
		EnsureInitializedLocked();
		NativeFnpVersion nativeClient = default(NativeFnpVersion);
		NativeFnpVersion nativeServer = default(NativeFnpVersion);
		int num = Module1.GetLicensingComponentsVersion(&nativeClient, &nativeServer);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmGetLicensingComponentsVersion");
		}
		client = ClmToManaged.ConvertFnpVersion(&nativeClient);
		server = ClmToManaged.ConvertFnpVersion(&nativeServer);
		// FreeFnpVersion runs only after both versions are converted, since conversion reads the
		// native structs.
		Module1.FreeFnpVersion(&nativeClient);
		Module1.FreeFnpVersion(&nativeServer);
		return new ClmFnpVersion[] { client, server };
	}

	public unsafe double QueryGracePeriodRemainingSeconds()
	{
		EnsureInitializedLocked();
		double seconds = 0;
		int num = Module1.QueryGracePeriodRemainingSeconds(&seconds);
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmQueryGracePeriodRemainingSeconds");
		}
		return seconds;
	}
}
