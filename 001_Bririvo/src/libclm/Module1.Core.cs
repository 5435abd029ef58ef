using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Bririvo.Licensing;
using Bririvo.Licensing.Clm;
using FlexNetPublisher;

// The native licensing layer (libclm), written in C#: the configuration it runs with, the job, feature,
// pending-feature and signature handles, the heartbeat timers and the grace period. Licences come from the
// licensing engine (FlexNet Publisher); a refusal of the engine with status s is the status 0x9000xxxx
// (xxxx = the low 16 bits of s), libclm's own failures are Win32 HRESULTs.
internal partial class Module1
{
	private const int E_UNEXPECTED = unchecked((int)0x8000FFFF);

	private const int E_HANDLE = unchecked((int)0x80070006);

	private const int E_INVALIDARG = unchecked((int)0x80070057);

	private static readonly object clmLock = new object();

	// the NativeConf libclm runs with (null until clmInitialize) and its managed form
	private static byte[] clmConf;

	private static Conf clmConfManaged;

	private static ConfJob defaultJob;

	private static long lastHandle;

	private static readonly Dictionary<long, object> handles = new Dictionary<long, object>();

	private static Timer[] heartbeats = new Timer[0];

	// the grace period: when it was entered (null: not in it), the seconds used of it, when it was left
	private static DateTime? graceEntered;

	private static double graceUsed;

	private static bool graceElapsed;

	private static DateTime? graceLeft;

	[ThreadStatic]
	private static int lastErrorHr;

	[ThreadStatic]
	private static string lastErrorText;

	private sealed class Feature
	{
		public string Name;

		public string Version;
	}

	private sealed class PendingFeature
	{
		public Feature Feature;

		public int Quantity;

		public CheckedOutLicense License;
	}

	private sealed class Signature
	{
		public PendingFeature Pending;
	}

	private static unsafe void Store(NativeConf* conf, Conf managed)
	{
		byte[] bytes = new byte[1920];
		for (int i = 0; i < bytes.Length; i++)
		{
			bytes[i] = ((byte*)conf)[i];
		}
		clmConf = bytes;
		clmConfManaged = managed;
		Common.LoggingPath = string.IsNullOrEmpty(managed.LoggingPath) ? null : managed.LoggingPath;
	}

	private static int Fail(int hr, string text)
	{
		lastErrorHr = hr;
		lastErrorText = text;
		return hr;
	}

	private static int FailEngine(int status)
	{
		return Fail(unchecked((int)0x90000000) | (status & 0xFFFF), FlexNetPublisher.Status.Text(status));
	}

	private static int NotInitialized()
	{
		return Fail(E_UNEXPECTED, "libclm is not initialized");
	}

	private static unsafe void* NewHandle(object value)
	{
		long id = ++lastHandle;
		handles[id] = value;
		return (void*)(IntPtr)id;
	}

	private static unsafe T Lookup<T>(void* handle) where T : class
	{
		object value;
		return handles.TryGetValue((long)(IntPtr)handle, out value) ? value as T : null;
	}

	private static unsafe string Text(sbyte* text)
	{
		return text == null ? null : new string(text);
	}

	private static unsafe sbyte* AllocString(string value)
	{
		if (value == null)
		{
			return null;
		}
		byte[] bytes = Encoding.Default.GetBytes(value);
		byte* p = (byte*)ClmNative.Allocate((uint)bytes.Length + 1u);
		for (int i = 0; i < bytes.Length; i++)
		{
			p[i] = bytes[i];
		}
		return (sbyte*)p;
	}

	// Writes a line to the diagnostic log (Conf.LoggingPath).
	internal static unsafe void Trace(string text, Common.DiagnosticLogType type)
	{
		byte[] bytes = Encoding.Default.GetBytes(text + "\0");
		fixed (byte* p = bytes)
		{
			Common.DiagnosticLog((sbyte*)p, type, null, null);
		}
	}

	// The support feature (Conf.AppSupportFeature) must be licensed unless the verification is skipped.
	private static int VerifySupportFeature(Conf conf)
	{
		if (string.IsNullOrEmpty(conf.AppSupportFeature))
		{
			return 0;
		}
		int status = LicensingEngine.Peek(conf.AppSupportFeature, null, 1, conf.DefaultJob != null ? conf.DefaultJob.LocalLicenseServerHosts : null);
		return status < 0 ? FailEngine(status) : 0;
	}

	private static void StopHeartbeats()
	{
		foreach (Timer timer in heartbeats)
		{
			timer?.Dispose();
		}
		heartbeats = new Timer[0];
	}

	private static void StartHeartbeats(Conf conf)
	{
		ConfHeartbeat pending = conf.HeartbeatVerifyPendingFeatures;
		ConfSystemTimeSynchronization time = conf.SystemTimeSynchronization;
		heartbeats = new Timer[]
		{
			Heartbeat("HeartbeatVerifyActivations", conf.HeartbeatVerifyActivations?.InitialDelay ?? 0, conf.HeartbeatVerifyActivations?.Period ?? 0, TickVerifyActivations),
			Heartbeat("HeartbeatVerifyPendingFeatures", pending?.InitialDelay ?? 0, pending?.Period ?? 0, () => TickVerifyPendingFeatures(pending.Product, pending.EntitlementId)),
			Heartbeat("HeartbeatVerifyGracePeriod", conf.HeartbeatVerifyGracePeriod?.InitialDelay ?? 0, conf.HeartbeatVerifyGracePeriod?.Period ?? 0, () => h()),
			Heartbeat("SystemTimeSynchronization", time?.InitialDelay ?? 0, time?.Period ?? 0, TickSystemTime)
		};
	}

	// A timer that runs tick after initialDelay seconds and then every period seconds (0: none); a tick still
	// running is not started again, and what a tick throws is written to the diagnostic log.
	private static Timer Heartbeat(string name, uint initialDelay, uint period, Action tick)
	{
		if (period == 0)
		{
			return null;
		}
		object busy = new object();
		return new Timer(state =>
		{
			if (!Monitor.TryEnter(busy))
			{
				return;
			}
			try
			{
				tick();
			}
			catch (Exception e)
			{
				Trace(name + ": " + e.GetType().Name + ": " + e.Message, Common.DiagnosticLogType.Error);
			}
			finally
			{
				Monitor.Exit(busy);
			}
		}, null, initialDelay * 1000L, period * 1000L);
	}

	private static unsafe void TickVerifyPendingFeatures(string product, string entitlementId)
	{
		byte[] p = Encoding.Default.GetBytes((product ?? string.Empty) + "\0");
		byte[] e = Encoding.Default.GetBytes((entitlementId ?? string.Empty) + "\0");
		fixed (byte* pp = p, pe = e)
		{
			VerifyPendingFeatures((sbyte*)pp, (sbyte*)pe);
		}
	}

	// The seconds of the current outage counted against the grace period.
	private static double GraceCounted(DateTime now, ConfGracefulHandling graceful)
	{
		return graceEntered == null ? 0 : Math.Max(0, (now - graceEntered.Value).TotalSeconds - graceful.DontDecrementImmediately);
	}

	private static double GraceRemaining(DateTime now, ConfGracefulHandling graceful)
	{
		return Math.Max(0, graceful.GracePeriodTimeInSeconds - graceUsed - GraceCounted(now, graceful));
	}

	// clmQueryConf
	internal static unsafe int QueryConf(NativeConf* conf)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			for (int i = 0; i < clmConf.Length; i++)
			{
				((byte*)conf)[i] = clmConf[i];
			}
			return 0;
		}
	}

	// clmQueryJobConf: job null is the default job
	internal static unsafe int QueryJobConf(void* job, NativeConfJob* conf)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			if (job != null)
			{
				return Fail(E_HANDLE, "invalid job handle");
			}
			ClmToNative.ConvertJob(defaultJob, conf);
			return 0;
		}
	}

	// clmUpdateJobConf: job null is the default job
	internal static unsafe int UpdateJobConf(void* job, NativeConfJob* conf)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			if (job != null)
			{
				return Fail(E_HANDLE, "invalid job handle");
			}
			defaultJob = ClmToManaged.ConvertJob(conf);
			return 0;
		}
	}

	// clmCreateFeature: version null or empty is the default job's DefaultFeatureVersion
	internal static unsafe int CreateFeature(sbyte* name, sbyte* version, void** feature)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			string text = Text(name);
			if (string.IsNullOrEmpty(text))
			{
				return Fail(E_INVALIDARG, "feature name missing");
			}
			string v = Text(version);
			*feature = NewHandle(new Feature { Name = text, Version = string.IsNullOrEmpty(v) ? defaultJob.DefaultFeatureVersion : v });
			return 0;
		}
	}

	// clmFreeFeature
	internal static unsafe int FreeFeature(void* feature)
	{
		lock (clmLock)
		{
			if (Lookup<Feature>(feature) == null)
			{
				return Fail(E_HANDLE, "invalid feature handle");
			}
			handles.Remove((long)(IntPtr)feature);
			return 0;
		}
	}

	// clmIsFeaturePending: 0 when licences of the feature are checked out (their number in quantity), 1 when none
	internal static unsafe int IsFeaturePending(void* feature, int* quantity)
	{
		lock (clmLock)
		{
			Feature f = Lookup<Feature>(feature);
			if (f == null)
			{
				return Fail(E_HANDLE, "invalid feature handle");
			}
			int sum = 0;
			foreach (object value in handles.Values)
			{
				if (value is PendingFeature p && p.Feature == f)
				{
					sum += p.Quantity;
				}
			}
			*quantity = sum;
			return sum > 0 ? 0 : 1;
		}
	}

	// clmCheckout: job null is the default job; signature may be null; the duplication Default is the job's DefaultCheckOutDuplication
	internal static unsafe int Checkout(void* job, void* feature, int quantity, sbyte* checkOutId, int checkOutDuplication, void** pendingFeature, void** signature)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			Feature f = Lookup<Feature>(feature);
			if (job != null || f == null)
			{
				return Fail(E_HANDLE, job != null ? "invalid job handle" : "invalid feature handle");
			}
			if (checkOutDuplication == ClmToNative.ConvertCheckoutDup(ClmCheckoutDup.Default))
			{
				checkOutDuplication = ClmToNative.ConvertCheckoutDup(defaultJob.DefaultCheckOutDuplication);
			}
			CheckedOutLicense license;
			int status = LicensingEngine.Checkout(f.Name, f.Version, quantity, Text(checkOutId), checkOutDuplication, defaultJob.LocalLicenseServerHosts, out license);
			if (status < 0)
			{
				return FailEngine(status);
			}
			PendingFeature pending = new PendingFeature { Feature = f, Quantity = quantity, License = license };
			*pendingFeature = NewHandle(pending);
			if (signature != null)
			{
				*signature = NewHandle(new Signature { Pending = pending });
			}
			return 0;
		}
	}

	// clmQueryProperty: the value of a property of the checked-out licence (null when it has none)
	internal static unsafe int QueryProperty(void* pendingFeature, sbyte* prop, sbyte** value)
	{
		lock (clmLock)
		{
			PendingFeature p = Lookup<PendingFeature>(pendingFeature);
			if (p == null)
			{
				return Fail(E_HANDLE, "invalid pending feature handle");
			}
			*value = AllocString(p.License.Property(Text(prop)));
			return 0;
		}
	}

	// clmCheckin: force drops the pending feature even when the engine refuses the checkin
	internal static unsafe int Checkin(void* pendingFeature, int force)
	{
		lock (clmLock)
		{
			PendingFeature p = Lookup<PendingFeature>(pendingFeature);
			if (p == null)
			{
				return Fail(E_HANDLE, "invalid pending feature handle");
			}
			int status = LicensingEngine.Checkin(p.License);
			if (status < 0 && force == 0)
			{
				return FailEngine(status);
			}
			handles.Remove((long)(IntPtr)pendingFeature);
			return 0;
		}
	}

	// clmVerifySignature: 0 when the engine confirms the signature of the checked-out licence
	internal static unsafe int VerifySignature(void* signature)
	{
		lock (clmLock)
		{
			Signature s = Lookup<Signature>(signature);
			if (s == null)
			{
				return Fail(E_HANDLE, "invalid signature handle");
			}
			int status = LicensingEngine.VerifySignature(s.Pending.License, s.Pending.License.Signature);
			return status < 0 ? FailEngine(status) : 0;
		}
	}

	// clmVerifyPendingFeatures: heartbeats the checked-out licences (of the product and entitlement, when
	// given); those the engine no longer holds are dropped and PendingFeaturesCheckedIn is signalled.
	internal static unsafe int VerifyPendingFeatures(sbyte* product, sbyte* entitlementId)
	{
		string productText = Text(product);
		string eid = Text(entitlementId);
		bool lost = false;
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			foreach (KeyValuePair<long, object> entry in new List<KeyValuePair<long, object>>(handles))
			{
				PendingFeature p = entry.Value as PendingFeature;
				if (p != null && (string.IsNullOrEmpty(productText) || productText == p.License.Product)
					&& (string.IsNullOrEmpty(eid) || eid == p.License.EntitlementId) && LicensingEngine.Heartbeat(p.License) < 0)
				{
					handles.Remove(entry.Key);
					lost = true;
				}
			}
		}
		if (lost)
		{
			RaiseSignal(ClmSignalKind.PendingFeaturesCheckedIn);
		}
		return 0;
	}

	// clmQueryFeatureInfo(s): the licences of the feature (null: of all features), one entry per feature or,
	// with distinct, per feature version; the array is freed with FreeFeatureInfos.
	internal static unsafe int QueryFeatureInfos(void* feature, int distinct, int skipUsers, NativeFeatureInfo** infos, uint* count)
	{
		FeatureLicense[] licenses;
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			Feature f = feature == null ? null : Lookup<Feature>(feature);
			if (feature != null && f == null)
			{
				return Fail(E_HANDLE, "invalid feature handle");
			}
			int status = LicensingEngine.QueryFeatures(f?.Name, defaultJob.LocalLicenseServerHosts, out licenses);
			if (status < 0)
			{
				return FailEngine(status);
			}
		}
		List<FeatureLicense> merged = new List<FeatureLicense>();
		foreach (FeatureLicense license in licenses)
		{
			FeatureLicense m = merged.Find(x => x.Name == license.Name && (distinct == 0 || x.Version == license.Version));
			if (m == null)
			{
				merged.Add(new FeatureLicense { Name = license.Name, Version = license.Version, Expiration = license.Expiration, Count = license.Count, InUse = license.InUse, FloatInUse = license.FloatInUse, BorrowedInUse = license.BorrowedInUse, Users = license.Users });
				continue;
			}
			m.Count += license.Count;
			m.InUse += license.InUse;
			m.FloatInUse += license.FloatInUse;
			m.BorrowedInUse += license.BorrowedInUse;
			m.Users = m.Users == null ? license.Users : license.Users == null ? m.Users : ConcatUsers(m.Users, license.Users);
		}
		NativeFeatureInfo* entries = (NativeFeatureInfo*)ClmNative.Allocate((uint)(merged.Count * sizeof(NativeFeatureInfo)));
		for (int i = 0; i < merged.Count; i++)
		{
			FeatureLicense m = merged[i];
			entries[i].FeatureName = AllocString(m.Name);
			entries[i].FeatureVersion = AllocString(m.Version);
			entries[i].ExpirationDate = ClmToNative.ConvertDateTime(m.Expiration);
			entries[i].Count = m.Count;
			entries[i].TotalLicensesInUse = m.InUse;
			entries[i].FloatLicensesInUse = m.FloatInUse;
			entries[i].BorrowedLicensesInUse = m.BorrowedInUse;
			if (skipUsers == 0 && m.Users != null)
			{
				entries[i].Users = (NativeUser*)ClmNative.Allocate((uint)(m.Users.Length * sizeof(NativeUser)));
				entries[i].UserCount = (uint)m.Users.Length;
				for (int j = 0; j < m.Users.Length; j++)
				{
					entries[i].Users[j].Name = AllocString(m.Users[j].Name);
					entries[i].Users[j].Node = AllocString(m.Users[j].Node);
					entries[i].Users[j].LicensesInUse = m.Users[j].LicensesInUse;
				}
			}
		}
		*infos = entries;
		*count = (uint)merged.Count;
		return 0;
	}

	private static LicenseUser[] ConcatUsers(LicenseUser[] a, LicenseUser[] b)
	{
		LicenseUser[] all = new LicenseUser[a.Length + b.Length];
		a.CopyTo(all, 0);
		b.CopyTo(all, a.Length);
		return all;
	}

	internal static unsafe void FreeFeatureInfos(NativeFeatureInfo* infos, uint count)
	{
		for (uint i = 0; i < count; i++)
		{
			ClmNative.Free(infos[i].FeatureName);
			ClmNative.Free(infos[i].FeatureVersion);
			for (uint j = 0; j < infos[i].UserCount; j++)
			{
				ClmNative.Free(infos[i].Users[j].Name);
				ClmNative.Free(infos[i].Users[j].Node);
			}
			ClmNative.Free(infos[i].Users);
		}
		ClmNative.Free(infos);
	}

	// clmGetLicensingComponentsVersion: the engine's client and licence-server versions; freed with FreeFnpVersion
	internal static unsafe int GetLicensingComponentsVersion(NativeFnpVersion* client, NativeFnpVersion* server)
	{
		ComponentVersion[] versions = { LicensingEngine.ClientVersion, LicensingEngine.ServerVersion };
		NativeFnpVersion*[] targets = { client, server };
		for (int i = 0; i < 2; i++)
		{
			targets[i]->Major = versions[i].Major;
			targets[i]->Minor = versions[i].Minor;
			targets[i]->Build = versions[i].Build;
			targets[i]->Revision = versions[i].Revision;
			targets[i]->FnpBuild = versions[i].EngineBuild;
			targets[i]->PlatformName = AllocString(versions[i].PlatformName);
		}
		return 0;
	}

	internal static unsafe void FreeFnpVersion(NativeFnpVersion* version)
	{
		ClmNative.Free(version->PlatformName);
		version->PlatformName = null;
	}

	// clmQueryGracePeriodRemainingSeconds
	internal static unsafe int QueryGracePeriodRemainingSeconds(double* seconds)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			*seconds = GraceRemaining(DateTime.UtcNow, clmConfManaged.GracefulHandling ?? new ConfGracefulHandling());
			return 0;
		}
	}
}
