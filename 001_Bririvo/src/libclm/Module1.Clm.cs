using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;
using FlexNetPublisher;

// The native licensing layer (libclm), written in C#: the entry points that ClmLocal calls.
internal partial class Module1
{
	// clmInitialize: verifies the support feature (unless the conf skips it), then (re)starts libclm with the
	// conf: a new default job from Conf.DefaultJob, no handles, the heartbeat timers, no grace period used.
	internal static unsafe int Initialize(NativeConf* conf)
	{
		Conf managed = ClmToManaged.ConvertConf(conf);
		if (managed == null)
		{
			return Fail(E_INVALIDARG, "configuration missing");
		}
		int hr = managed.SkipSupportFeatureVerificaton ? 0 : VerifySupportFeature(managed);
		if (!managed.SkipSupportFeatureVerificaton)
		{
			RaiseSignal(ClmSignalKind.VerifySupportFeatureDone);
		}
		if (hr < 0)
		{
			return hr;
		}
		lock (clmLock)
		{
			StopHeartbeats();
			Store(conf, managed);
			defaultJob = managed.DefaultJob != null ? (ConfJob)managed.DefaultJob.Clone() : new ConfJob();
			handles.Clear();
			graceEntered = null;
			graceLeft = null;
			graceUsed = 0;
			graceElapsed = false;
			StartHeartbeats(managed);
		}
		return 0;
	}

	// clmUpdateConf: verifies the support feature (unless skipped), then runs with the conf; a changed
	// Conf.DefaultJob reinitializes the default job, and the heartbeat timers restart with the new settings.
	internal static unsafe int UpdateConf(NativeConf* conf, int skipSupportFeatureVerification)
	{
		Conf managed = ClmToManaged.ConvertConf(conf);
		if (managed == null)
		{
			return Fail(E_INVALIDARG, "configuration missing");
		}
		bool skip = skipSupportFeatureVerification != 0 || managed.SkipSupportFeatureVerificaton;
		int hr = skip ? 0 : VerifySupportFeature(managed);
		if (!skip)
		{
			RaiseSignal(ClmSignalKind.VerifySupportFeatureDone);
		}
		if (hr < 0)
		{
			return hr;
		}
		bool jobChanged;
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			jobChanged = ConfJob.Compare(clmConfManaged.DefaultJob, managed.DefaultJob) != 0;
			StopHeartbeats();
			Store(conf, managed);
			if (jobChanged)
			{
				defaultJob = managed.DefaultJob != null ? (ConfJob)managed.DefaultJob.Clone() : new ConfJob();
			}
			StartHeartbeats(managed);
		}
		if (jobChanged)
		{
			RaiseSignal(ClmSignalKind.DefaultJobReinitialized);
		}
		return 0;
	}

	// frees what the converters allocated
	internal static unsafe void FreeBlock(void* p, uint size) => ClmNative.Free(p);

	// clmPeekCheckout: 0 when the engine would grant quantity licences of the feature, 1 when it has none
	internal static unsafe int a(void* feature, int quantity)
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			Feature f = Lookup<Feature>(feature);
			if (f == null)
			{
				return Fail(E_HANDLE, "invalid feature handle");
			}
			int status = LicensingEngine.Peek(f.Name, f.Version, quantity, defaultJob.LocalLicenseServerHosts);
			if (status == FlexNetPublisher.Status.NoSuchFeature)
			{
				return 1;
			}
			return status < 0 ? FailEngine(status) : 0;
		}
	}

	// clmIsNodeLocked: 0 when the checked-out licence is node-locked, 1 when not
	internal static unsafe int IsNodeLocked(void* pendingFeature)
	{
		lock (clmLock)
		{
			PendingFeature p = Lookup<PendingFeature>(pendingFeature);
			if (p == null)
			{
				return Fail(E_HANDLE, "invalid pending feature handle");
			}
			return p.License.NodeLocked ? 0 : 1;
		}
	}

	// clmIsFloat: 0 when the checked-out licence is a floating one, 1 when not
	internal static unsafe int IsFloat(void* pendingFeature)
	{
		lock (clmLock)
		{
			PendingFeature p = Lookup<PendingFeature>(pendingFeature);
			if (p == null)
			{
				return Fail(E_HANDLE, "invalid pending feature handle");
			}
			return p.License.NodeLocked ? 1 : 0;
		}
	}

	// clmVerifySupportFeature
	internal static int t()
	{
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		int hr = VerifySupportFeature(conf);
		RaiseSignal(ClmSignalKind.VerifySupportFeatureDone);
		return hr;
	}

	// clmIsServerTrustedStorage
	internal static int IsServerTrustedStorage() => ServerTrustedStorageMode();

	// clmIsVirtualMachine: 0 on a virtual machine, 1 when not
	internal static int IsVirtualMachine() => LicensingEngine.IsVirtualMachine() ? 0 : 1;

	// clmExecLicenseServer: the engine's answer to a command to the local licence-server service
	internal static int ExecLicenseServer(NativeLicenseServerCommand cmd)
	{
		int status = LicensingEngine.ExecLicenseServer((int)cmd);
		return status < 0 ? FailEngine(status) : status;
	}

	// clmTriggerGracePeriodCheck: heartbeats the checked-out licences; when the engine no longer holds one the
	// grace period runs (GracePeriodEntered, GracePeriodElapsed once its time is used), when all are held again
	// it stops (GracePeriodRecovered), and after GracePeriodResetTimeInSeconds without an outage its full time is
	// back (GracePeriodReset). Signals VerifyGracePeriod; 0 when not in a grace period, 1 when in one.
	internal static int h()
	{
		List<ClmSignalKind> signals = new List<ClmSignalKind>();
		int result;
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return NotInitialized();
			}
			bool lost = false;
			foreach (object value in handles.Values)
			{
				if (value is PendingFeature p && LicensingEngine.Heartbeat(p.License) < 0)
				{
					lost = true;
				}
			}
			DateTime now = DateTime.UtcNow;
			ConfGracefulHandling graceful = clmConfManaged.GracefulHandling ?? new ConfGracefulHandling();
			if (lost)
			{
				if (graceEntered == null)
				{
					graceEntered = now;
					signals.Add(ClmSignalKind.GracePeriodEntered);
				}
				if (!graceElapsed && GraceRemaining(now, graceful) <= 0)
				{
					graceElapsed = true;
					signals.Add(ClmSignalKind.GracePeriodElapsed);
				}
			}
			else if (graceEntered != null)
			{
				graceUsed += GraceCounted(now, graceful);
				graceEntered = null;
				graceElapsed = false;
				graceLeft = now;
				signals.Add(ClmSignalKind.GracePeriodRecovered);
			}
			else if (graceUsed > 0 && graceLeft.HasValue && (now - graceLeft.Value).TotalSeconds >= graceful.GracePeriodResetTimeInSeconds)
			{
				graceUsed = 0;
				signals.Add(ClmSignalKind.GracePeriodReset);
			}
			signals.Add(ClmSignalKind.VerifyGracePeriod);
			result = graceEntered != null ? 1 : 0;
		}
		foreach (ClmSignalKind signal in signals)
		{
			RaiseSignal(signal);
		}
		return result;
	}

	// The managed target of libclm's signals (ClmLocal.OnSignal), set when libclm is initialized.
	internal static Action<ClmSignalKind> SignalCallback;

	internal static void RaiseSignal(ClmSignalKind kind)
	{
		SignalCallback?.Invoke(kind);
	}

	// A managed copy of the configuration libclm runs with (null before clmInitialize).
	internal static unsafe Conf CurrentConf()
	{
		lock (clmLock)
		{
			if (clmConf == null)
			{
				return null;
			}
			fixed (byte* p = clmConf)
			{
				return ClmToManaged.ConvertConf((NativeConf*)p);
			}
		}
	}

	// the text libclm recorded for the last failure on this thread, else the status in hex
	internal static string QueryErrorText(int hr) => hr == lastErrorHr && lastErrorText != null ? lastErrorText : string.Format("0x{0:X8}", hr);

	// clmrd's server-trusted-storage mode: 0 when the licence server keeps the trusted storage
	internal static int ServerTrustedStorageMode() => LicensingEngine.ServerTrustedStorage ? 0 : 1;

	internal static void Sleep(uint milliseconds) => System.Threading.Thread.Sleep((int)milliseconds);

	// Hidden strings: a placeholder that names only the key.
	internal static string d(int key) => key.ToString(System.Globalization.CultureInfo.InvariantCulture);
}

