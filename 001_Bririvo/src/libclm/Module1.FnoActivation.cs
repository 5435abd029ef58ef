using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Services.Protocols;
using Bririvo.Licensing.Clm;
using FlexNetPublisher;
using LS = clm_win32.services.flexnet.LicenseService;

// libclm: activation, return, borrowing and ASR, between the licensing engine (FlexNet Publisher: its trusted
// storage, requests and responses) and the back office (FlexNet Operations' LicenseService).
internal partial class Module1
{
	// An engine status: a refusal (< 0) becomes libclm's status 0x9000xxxx with the engine's text.
	private static int EngineStatus(int status)
	{
		return status < 0 ? FailEngine(status) : status;
	}

	// clmActivate (clmUpgrade, clmRenew and clmUpsell with their reason): activates an activatable of an entitlement
	// online: the back office's activatable, the engine's request, the back office's response, which the engine
	// takes into the trusted storage. The result: the trusted storage's fulfillments of the activation id.
	internal static unsafe int Activate(sbyte* entitlementId, sbyte* activationId, NativeReason reason, NativeFulfillment** result, uint* count)
	{
		string eid = PtrToString(entitlementId);
		string aid = PtrToString(activationId);
		if (string.IsNullOrEmpty(eid) || string.IsNullOrEmpty(aid))
		{
			return Fail(E_INVALIDARG, "entitlement id or activation id missing");
		}
		NativeActivatable* activatables = null;
		uint activatableCount = 0;
		int hr = QueryActivatables(entitlementId, activationId, &activatables, &activatableCount);
		if (hr < 0)
		{
			return hr;
		}
		bool activatable = activatables->NumberOfCopies > 0 && activatables->NumberOfRemainingCopies > 0 && activatables->State != (int)NativeStateKind.Obsolete && activatables->State != (int)NativeStateKind.Inactive;
		FreeActivatables(activatables, activatableCount);
		if (!activatable)
		{
			return Fail(StatusActivatableNotFound, "no copies of " + aid + " left to activate");
		}
		string request;
		hr = EngineStatus(LicensingEngine.CreateActivationRequest(aid, 1, out request));
		if (hr < 0)
		{
			return hr;
		}
		string response;
		hr = SendActivation(aid, reason, request, out response);
		if (hr < 0)
		{
			return hr;
		}
		hr = EngineStatus(LicensingEngine.ProcessResponse(response));
		if (hr < 0)
		{
			return hr;
		}
		RaiseSignal(ClmSignalKind.TrustedStorageModified);
		return QueryEntitlements(null, entitlementId, activationId, null, null, 0, 0, result, count);
	}

	// clmReturnActivated: returns a fulfillment of the trusted storage to the back office.
	internal static unsafe int ReturnActivated(sbyte* product, sbyte* entitlementId, sbyte* fulfillmentId, NativeReason reason)
	{
		string fid;
		int hr = HeldFulfillment(product, entitlementId, fulfillmentId, out fid);
		if (hr < 0)
		{
			return hr;
		}
		string request;
		hr = EngineStatus(LicensingEngine.CreateReturnRequest(fid, out request));
		if (hr < 0)
		{
			return hr;
		}
		string response;
		hr = SendTrustedRequest(true, request, out response);
		if (hr < 0)
		{
			return hr;
		}
		hr = EngineStatus(LicensingEngine.ProcessResponse(response));
		if (hr >= 0)
		{
			RaiseSignal(ClmSignalKind.TrustedStorageModified);
		}
		return hr;
	}

	// The fulfillment id given, and held in the trusted storage (of the product and entitlement, where given).
	private static unsafe int HeldFulfillment(sbyte* product, sbyte* entitlementId, sbyte* fulfillmentId, out string fid)
	{
		fid = PtrToString(fulfillmentId);
		if (string.IsNullOrEmpty(fid))
		{
			return Fail(E_INVALIDARG, "fulfillment id missing");
		}
		List<TrustedFulfillment> trusted;
		int hr = TrustedFulfillments(PtrToString(product), PtrToString(entitlementId), null, fid, out trusted);
		if (hr >= 0 && trusted.Count == 0)
		{
			return Fail(StatusFulfillmentNotFound, "the trusted storage holds no fulfillment " + fid);
		}
		return hr;
	}

	// clmBorrow: borrows an activatable from the local licence servers (ConfJob.LocalLicenseServerHosts when none
	// are given) until the expiration (Conf.DefaultBorrowingNumberOfDays from now when none is given).
	internal static unsafe int Borrow(sbyte* entitlementId, sbyte* activationId, sbyte* localLicenseServerHosts, long expirationDate, NativeFulfillment** result, uint* count)
	{
		string aid = PtrToString(activationId);
		if (string.IsNullOrEmpty(PtrToString(entitlementId)) || string.IsNullOrEmpty(aid))
		{
			return Fail(E_INVALIDARG, "entitlement id or activation id missing");
		}
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		int hr = EngineStatus(LicensingEngine.Borrow(aid, LicenseServerHosts(conf, localLicenseServerHosts), BorrowExpiration(conf, expirationDate)));
		if (hr < 0)
		{
			return hr;
		}
		RaiseSignal(ClmSignalKind.TrustedStorageModified);
		return QueryEntitlements(null, entitlementId, activationId, null, null, 0, 0, result, count);
	}

	// clmBorrowFeatures: borrows the licences of features (handles of clmCreateFeature) from the local licence servers.
	internal static unsafe int BorrowFeatures(void** features, uint featureCount, sbyte* localLicenseServerHosts, long expirationDate, NativeFulfillment** result, uint* count)
	{
		if (features == null || featureCount == 0)
		{
			return Fail(E_INVALIDARG, "features missing");
		}
		string[] names = new string[featureCount];
		for (uint i = 0; i < featureCount; i++)
		{
			names[i] = FeatureName(features[i]);
			if (names[i] == null)
			{
				return Fail(E_INVALIDARG, "invalid feature handle");
			}
		}
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		int hr = EngineStatus(LicensingEngine.BorrowFeatures(names, LicenseServerHosts(conf, localLicenseServerHosts), BorrowExpiration(conf, expirationDate)));
		if (hr < 0)
		{
			return hr;
		}
		RaiseSignal(ClmSignalKind.TrustedStorageModified);
		return QueryEntitlements(null, null, null, null, null, 0, 0, result, count);
	}

	// clmReturnBorrowed: returns a borrowed fulfillment to the local licence servers.
	internal static unsafe int ReturnBorrowed(sbyte* product, sbyte* entitlementId, sbyte* fulfillmentId, sbyte* localLicenseServerHosts)
	{
		string fid;
		int hr = HeldFulfillment(product, entitlementId, fulfillmentId, out fid);
		if (hr < 0)
		{
			return hr;
		}
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		hr = EngineStatus(LicensingEngine.ReturnBorrowed(fid, LicenseServerHosts(conf, localLicenseServerHosts)));
		if (hr >= 0)
		{
			RaiseSignal(ClmSignalKind.TrustedStorageModified);
		}
		return hr;
	}

	// clmActivateASR: takes an ASR file into the trusted storage; the result: the trusted storage's fulfillments.
	internal static unsafe int ActivateASR(sbyte* asrFile, NativeFulfillment** result, uint* count)
	{
		string path = PtrToString(asrFile);
		if (string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "ASR file missing");
		}
		if (!File.Exists(path))
		{
			return Fail(HResultFromWin32(2u), path + " not found");
		}
		int hr = EngineStatus(LicensingEngine.LoadAsr(path));
		if (hr < 0)
		{
			return hr;
		}
		RaiseSignal(ClmSignalKind.TrustedStorageModified);
		return QueryEntitlements(null, null, null, null, null, 0, 0, result, count);
	}

	// clmResetASR: removes what an ASR file put into the trusted storage.
	internal static unsafe int ResetASR(sbyte* asrFile)
	{
		string path = PtrToString(asrFile);
		if (string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "ASR file missing");
		}
		if (!File.Exists(path))
		{
			return Fail(HResultFromWin32(2u), path + " not found");
		}
		int hr = EngineStatus(LicensingEngine.ResetAsr(path));
		if (hr >= 0)
		{
			RaiseSignal(ClmSignalKind.TrustedStorageModified);
		}
		return hr;
	}

	// clmQueryEntitlements: the trusted storage's fulfillments of the product, entitlement, activation and fulfillment
	// id (each when given), of the kinds (when given), only those not expired with validOnly.
	internal static unsafe int QueryEntitlements(sbyte* product, sbyte* entitlementId, sbyte* activationId, sbyte* fulfillmentId, NativeFulfillmentKind* kinds, uint kindCount, int validOnly, NativeFulfillment** result, uint* count)
	{
		List<TrustedFulfillment> trusted;
		int hr = TrustedFulfillments(PtrToString(product), PtrToString(entitlementId), PtrToString(activationId), PtrToString(fulfillmentId), out trusted);
		if (hr < 0)
		{
			return hr;
		}
		List<NativeFulfillmentKind> wanted = new List<NativeFulfillmentKind>();
		for (uint i = 0; kinds != null && i < kindCount; i++)
		{
			wanted.Add(kinds[i]);
		}
		trusted.RemoveAll(f => (wanted.Count > 0 && !wanted.Contains(TrustedKind)) || (validOnly != 0 && f.Expiration.HasValue && f.Expiration.Value < DateTime.Now));
		*result = NewFulfillments(trusted, count);
		return 0;
	}

	// the kind of the engine's fulfillments: activations from the back office
	private const NativeFulfillmentKind TrustedKind = NativeFulfillmentKind.PublisherActivation;

	// The trusted storage's fulfillments, each filter when given.
	private static int TrustedFulfillments(string product, string entitlementId, string activationId, string fulfillmentId, out List<TrustedFulfillment> result)
	{
		TrustedFulfillment[] fulfillments;
		result = null;
		int hr = EngineStatus(LicensingEngine.QueryFulfillments(out fulfillments));
		if (hr < 0)
		{
			return hr;
		}
		result = new List<TrustedFulfillment>(fulfillments);
		result.RemoveAll(f => (!string.IsNullOrEmpty(product) && f.ProductId != product) || (!string.IsNullOrEmpty(entitlementId) && f.EntitlementId != entitlementId) || (!string.IsNullOrEmpty(activationId) && f.ActivationId != activationId) || (!string.IsNullOrEmpty(fulfillmentId) && f.FulfillmentId != fulfillmentId));
		return 0;
	}

	// The trusted storage's fulfillments as a native array (activated from the back office of the running configuration).
	private static unsafe NativeFulfillment* NewFulfillments(List<TrustedFulfillment> fulfillments, uint* count)
	{
		string url = CurrentConf()?.UrlFNOServices;
		long queried = ClmToNative.ConvertDateTime(DateTime.Now);
		NativeFulfillment* items = (NativeFulfillment*)ClmNative.Allocate((uint)(fulfillments.Count * sizeof(NativeFulfillment)));
		for (int i = 0; i < fulfillments.Count; i++)
		{
			TrustedFulfillment fulfillment = fulfillments[i];
			NativeFulfillment* item = items + i;
			item->FulfillmentId = AllocString(fulfillment.FulfillmentId);
			item->ActivationId = AllocString(fulfillment.ActivationId);
			item->EntitlementId = AllocString(fulfillment.EntitlementId);
			item->ProductId = AllocString(fulfillment.ProductId);
			item->ProductVersion = AllocString(fulfillment.ProductVersion);
			item->ExpirationDate = ClmToNative.ConvertDateTime(fulfillment.Expiration);
			item->CountActivatable = fulfillment.Count;
			item->FulfillmentKind = (int)TrustedKind;
			item->UrlFNOServices = AllocString(url);
			item->Queried = queried;
		}
		*count = (uint)fulfillments.Count;
		return items;
	}

	// Sends the engine's activation request for an activation id with its reason to the back office
	// (LicenseService.offlineFNPTrustedStorageActivation); its refusal is ClmActivationIdNotFoundException.
	private static unsafe int SendActivation(string activationId, NativeReason reason, string request, out string response)
	{
		response = null;
		SoapHttpClientProtocol client;
		int hr = OpenService(true, out client);
		if (hr < 0)
		{
			return hr;
		}
		a7 error = default(a7);
		using (LS.LicenseService service = (LS.LicenseService)client)
		{
			try
			{
				LS.activateLicensesRequestType activation = new LS.activateLicensesRequestType();
				activation.lineItem = new LS.typeLineItem[] { new LS.typeLineItem { activationId = activationId, Reason = reason.ToString(), Count = "1" } };
				activation.hostInfo = request;
				LS.activateLicensesResponseType answer = service.offlineFNPTrustedStorageActivation(activation);
				hr = FnoRefusal(answer.statusInfo, StatusActivationIdNotFound, &error);
				response = answer.resultData;
			}
			catch (Exception e)
			{
				hr = FnoFailure(e, StatusActivationIdNotFound, &error);
			}
		}
		if (hr < 0)
		{
			Fail(hr, a7Text(&error));
		}
		a7Free(&error);
		return hr;
	}

	// Sends an engine's trusted request to the back office: a return (LicenseService.manualReturn; its refusal is
	// ClmFulfillmentNotFoundException) or an activation (manualActivation; ClmActivationIdNotFoundException).
	private static unsafe int SendTrustedRequest(bool isReturn, string request, out string response)
	{
		response = null;
		SoapHttpClientProtocol client;
		int hr = OpenService(true, out client);
		if (hr < 0)
		{
			return hr;
		}
		int refused = isReturn ? StatusFulfillmentNotFound : StatusActivationIdNotFound;
		a7 error = default(a7);
		using (LS.LicenseService service = (LS.LicenseService)client)
		{
			try
			{
				LS.trustedRequestType trusted = new LS.trustedRequestType { requestXML = request };
				LS.trustedResponseType answer = isReturn ? service.manualReturn(trusted) : service.manualActivation(trusted);
				hr = FnoRefusal(answer.statusInfo, refused, &error);
				response = answer.responseXML;
			}
			catch (Exception e)
			{
				hr = FnoFailure(e, refused, &error);
			}
		}
		if (hr < 0)
		{
			Fail(hr, a7Text(&error));
		}
		a7Free(&error);
		return hr;
	}

	// the feature name of a handle of clmCreateFeature (null: no such handle)
	private static unsafe string FeatureName(void* feature)
	{
		lock (clmLock)
		{
			return Lookup<Feature>(feature)?.Name;
		}
	}

	private static unsafe string LicenseServerHosts(Conf conf, sbyte* hosts)
	{
		string text = PtrToString(hosts);
		return string.IsNullOrEmpty(text) ? conf.DefaultJob?.LocalLicenseServerHosts : text;
	}

	private static DateTime BorrowExpiration(Conf conf, long expirationDate)
	{
		return expirationDate != 0 ? ClmToManaged.ConvertDateTime(expirationDate).Value : DateTime.Now.AddDays(conf.DefaultBorrowingNumberOfDays);
	}
}
