/*
 * Turns the back office's SOAP answers about activatable items, entitlements and fulfillments into
 * native arrays that libclm hands to callers, who release them with FreeActivatables and
 * FreeFulfillments. Each query opens a LicenseService or EntitlementOrderService proxy through
 * OpenService and fetches pages of FnoBatchSize until a short page comes back. A combined kind a
 * or b answer is either converted at once by ConvertAnswer or serialised into the offline file,
 * from which ReadStoredAnswer converts it later. VerifyActivations runs kind a and kind c queries
 * per entitlement id and keeps its result in static fields under verifyLock, which Peek, Pop,
 * RecentVerifyActivations and the heartbeat tick read. Native arrays in this file grow only
 * through Append, which takes over and frees the block it is given.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Bririvo.Licensing;
using Bririvo.Licensing.Clm;
using EOS = clm_win32.services.flexnet.EntitlementOrderService;
using LS = clm_win32.services.flexnet.LicenseService;

// libclm: entitlements and activation through FlexNet Operations (the back office at Conf.UrlFNOServices).
// The back-office queries: kind a = the activatable items of an entitlement id (EntitlementOrderService),
// kind b = the entitlement with all its line items (EntitlementOrderService), kind c = the fulfillments of an
// entitlement id (LicenseService). Answers of kinds a and b can be kept in a store (an offline file).
internal partial class Module1
{
	private const int StatusTimeOut = unchecked((int)0x9000ff75);

	private const int StatusActivatableNotFound = unchecked((int)0x9000fc0e);

	private const int StatusFulfillmentNotFound = unchecked((int)0x9000fc13);

	private const int StatusActivationIdNotFound = unchecked((int)0x9000fc14);

	private const int StatusResponseUnavailable = unchecked((int)0x9000fbf0);

	/// <summary>
	/// Used both as the page size sent to the back office and as the test for the last page: a page
	/// with fewer items than this ends the paging loops in Ask and QueryFulfillments.
	/// </summary>
	private const int FnoBatchSize = 100;

	// back-office queries behind QueryBackOfficeActivatables, QueryBackOfficeEntitlement and QueryBackOfficeFulfillments
	internal static unsafe int RunBackOfficeQuery(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, fo* records, fp* result, a7* errorText)
	{
		// Kind c needs the records to compare against, so it does not go through Ask and
		// ConvertAnswer.
		if (kind == fr.a.c)
		{
			return QueryFulfillments(url, credentials, timeout, proxy, query, records, result, errorText);
		}
		object answer;
		int hr = Ask(url, credentials, timeout, proxy, PtrToString(query), kind, out answer, errorText);
		// ConvertAnswer is called with append false, so whatever result held before is freed and
		// replaced.
		return hr < 0 ? hr : ConvertAnswer(kind, answer, false, result);
	}

	// a query of kind a or b whose answer goes to the store (under the descriptor and the query)
	internal static unsafe int RunBackOfficeQueryToStore(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fr.a kind, AnswerStore* store, fr.a descriptor, a7* errorText)
	{
		object answer;
		int hr = Ask(url, credentials, timeout, proxy, PtrToString(query), kind, out answer, errorText);
		// kind decides what is asked of the back office, while descriptor and the query text
		// decide under which Kind and Key the answer is filed, so a later ReadStoredAnswer must
		// pass the same descriptor and text.
		return hr < 0 ? hr : StoreAnswer(store, descriptor, PtrToString(query), answer);
	}

	// the answer kept in the store for the descriptor and the query text
	internal static unsafe int ReadStoredAnswer(AnswerStore* store, fr.a descriptor, sbyte* text, bool append, fp* result, a7* errorText)
	{
		object answer;
		int hr = LoadAnswer(store, descriptor, PtrToString(text), out answer);
		// descriptor selects both the stored element and the response type it is read back as, so
		// it must be the descriptor used when storing.
		return hr < 0 ? hr : ConvertAnswer(descriptor, answer, append, result);
	}

	// ProcessFulfillmentResponse's work: the fulfillments the back office holds active go to first, the others to second.
	internal static unsafe int SortFulfillments(LS.fulfillmentDataType[] responseData, bool append, fp* first, fp* second)
	{
		// Without append both arrays are freed and zeroed first, so the first page replaces
		// earlier results and later pages extend them.
		if (!append)
		{
			FreeFulfillments((NativeFulfillment*)first->Items, first->Count);
			FreeFulfillments((NativeFulfillment*)second->Items, second->Count);
			*first = default(fp);
			*second = default(fp);
		}
		// One timestamp for the whole page, so every fulfillment sorted by this call carries the
		// same Queried value.
		long queried = ClmToNative.ConvertDateTime(DateTime.Now);
		foreach (LS.fulfillmentDataType data in responseData)
		{
			// Each fulfillment is its own allocation because Append copies it into the growing
			// array and frees it.
			NativeFulfillment* item = (NativeFulfillment*)ClmNative.Allocate((uint)sizeof(NativeFulfillment));
			item->FulfillmentId = AllocString(data.fulfillmentId);
			item->ActivationId = AllocString(data.activationId);
			item->EntitlementId = AllocString(data.entitlementId);
			item->ProductId = AllocString(data.product);
			item->ProductVersion = AllocString(data.productVersion);
			item->ExpirationDate = data.expirationDateSpecified ? ClmToNative.ConvertDateTime(data.expirationDate) : 0;
			item->IsDisabled = data.state == LS.StateType.ACTIVE ? 0 : 1;
			item->Queried = queried;
			// IsDisabled and the target array follow the same test: an ACTIVE fulfillment goes to
			// first with IsDisabled 0, any other state goes to second with IsDisabled 1.
			Append(data.state == LS.StateType.ACTIVE ? first : second, item, 1, sizeof(NativeFulfillment));
		}
		return 0;
	}

	// The heartbeat of Conf.HeartbeatVerifyActivations: called by libclm's timer on each period. It verifies the
	// activations of the heartbeat's product and entitlement id (the activated fulfillments too when VerifyActivated)
	// and signals what it found; VerifyActivationsDone also when the back office could not be asked.
	internal static unsafe void TickVerifyActivations()
	{
		// Without a running configuration the tick does nothing and raises no signal.
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return;
		}
		ConfHeartbeat heartbeat = conf.HeartbeatVerifyActivations;
		sbyte* product = AllocString(heartbeat?.Product);
		sbyte* entitlementId = AllocString(heartbeat?.EntitlementId);
		NativeActivatable* activatables = null;
		NativeFulfillment* destroyed = null;
		uint activatableCount = 0;
		uint destroyedCount = 0;
		int hr = VerifyActivations(product, entitlementId, heartbeat == null || heartbeat.VerifyActivated ? 1 : 0, &activatables, &activatableCount, &destroyed, &destroyedCount);
		ClmNative.Free(product);
		ClmNative.Free(entitlementId);
		// The arrays returned here are freed at once: only the counts are used for the signals,
		// and the answer itself stays in the verified fields for Peek and Pop.
		FreeActivatables(activatables, activatableCount);
		FreeFulfillments(destroyed, destroyedCount);
		if (hr < 0)
		{
			Trace("HeartbeatVerifyActivations: " + QueryErrorText(hr), Common.DiagnosticLogType.Error);
		}
		// The two content signals are raised only on success, whereas VerifyActivationsDone is
		// raised after every attempt that had a configuration.
		if (hr >= 0 && activatableCount > 0)
		{
			RaiseSignal(ClmSignalKind.NewActivatables);
		}
		if (hr >= 0 && destroyedCount > 0)
		{
			RaiseSignal(ClmSignalKind.DestroyedFulfillments);
		}
		RaiseSignal(ClmSignalKind.VerifyActivationsDone);
	}

	// clmQueryActivatables: the activatable items of an entitlement (of one activation id when given).
	internal static unsafe int QueryActivatables(sbyte* entitlementId, sbyte* activationId, NativeActivatable** result, uint* count)
	{
		string eid = PtrToString(entitlementId);
		string aid = PtrToString(activationId);
		if (string.IsNullOrEmpty(eid))
		{
			return Fail(E_INVALIDARG, "entitlement id missing");
		}
		fp items = default(fp);
		// Passing no store sends RunQuery to QueryBackOfficeActivatables, which fills items with
		// the entitlement's activatables.
		int hr = RunQuery(fr.a.a, eid, null, &items, null);
		if (hr < 0)
		{
			return hr;
		}
		if (!string.IsNullOrEmpty(aid))
		{
			NativeActivatable* item = FindActivatable(&items, aid);
			fp one = default(fp);
			if (item != null)
			{
				NativeActivatable* copy = (NativeActivatable*)ClmNative.Allocate((uint)sizeof(NativeActivatable));
				CopyActivatable(item, copy);
				Append(&one, copy, 1, sizeof(NativeActivatable));
			}
			FreeActivatables((NativeActivatable*)items.Items, items.Count);
			// When the activation id is absent, one is still empty, so nothing remains allocated
			// on this failure path.
			if (item == null)
			{
				return Fail(StatusActivationIdNotFound, "the entitlement has no activation id " + aid);
			}
			// The caller then receives a one-element array that it frees with FreeActivatables
			// like the full list.
			items = one;
		}
		*result = (NativeActivatable*)items.Items;
		*count = items.Count;
		return 0;
	}

	// clmQueryEntitlement: all line items of an entitlement.
	internal static unsafe int QueryEntitlement(sbyte* entitlementId, NativeActivatable** result, uint* count)
	{
		string eid = PtrToString(entitlementId);
		if (string.IsNullOrEmpty(eid))
		{
			return Fail(E_INVALIDARG, "entitlement id missing");
		}
		fp items = default(fp);
		int hr = RunQuery(fr.a.b, eid, null, &items, null);
		if (hr < 0)
		{
			return hr;
		}
		*result = (NativeActivatable*)items.Items;
		*count = items.Count;
		return 0;
	}

	/// <summary>
	/// Guards verifiedActivatables, verifiedDestroyed and verifiedTime; Monitor locks are
	/// reentrant, so VerifyActivations and PopVerifyActivations can call PeekVerifyActivations
	/// while holding it.
	/// </summary>
	private static readonly object verifyLock = new object();

	/// <summary>
	/// Owned native array of the last successful verification's new activatables; freed when a new
	/// verification succeeds or on Pop.
	/// </summary>
	private static fp verifiedActivatables;

	/// <summary>
	/// Owned native array of the last successful verification's destroyed fulfillments, with the
	/// same lifetime as verifiedActivatables.
	/// </summary>
	private static fp verifiedDestroyed;

	/// <summary>
	/// Set only when a verification succeeds; Pop does not reset it, so it still reports the last
	/// success after the answer has been taken.
	/// </summary>
	private static long verifiedTime;

	// clmVerifyActivations: asks the back office, for the entitlement id (or each entitlement of the trusted storage's
	// fulfillments of the product), which activatables have copies left (new) and, with verifyActivated, which of the
	// trusted storage's fulfillments it no longer holds active (destroyed). The answer is kept for Peek/Pop.
	internal static unsafe int VerifyActivations(sbyte* product, sbyte* entitlementId, int verifyActivated, NativeActivatable** newActivatables, uint* newCount, NativeFulfillment** destroyed, uint* destroyedCount)
	{
		string productId = PtrToString(product);
		string eid = PtrToString(entitlementId);
		List<FlexNetPublisher.TrustedFulfillment> trusted;
		// A failure to read the trusted storage ends the verification before anything is asked of
		// the back office.
		int hr = TrustedFulfillments(productId, eid, null, null, out trusted);
		if (hr < 0)
		{
			return hr;
		}
		// The given entitlement id comes first, then each further entitlement id of the trusted
		// fulfillments in the order it first appears, without duplicates.
		List<string> entitlementIds = new List<string>();
		if (!string.IsNullOrEmpty(eid))
		{
			entitlementIds.Add(eid);
		}
		foreach (FlexNetPublisher.TrustedFulfillment fulfillment in trusted)
		{
			if (!entitlementIds.Contains(fulfillment.EntitlementId))
			{
				entitlementIds.Add(fulfillment.EntitlementId);
			}
		}
		fp found = default(fp);
		fp gone = default(fp);
		foreach (string id in entitlementIds)
		{
			fp items = default(fp);
			hr = RunQuery(fr.a.a, id, null, &items, null);
			if (hr >= 0)
			{
				NativeActivatable* item = (NativeActivatable*)items.Items;
				for (uint i = 0; i < items.Count; i++, item++)
				{
					// An item counts as new only if it has copies at all, still has remaining
					// copies, is neither Obsolete nor Inactive, and matches the product when one
					// is given; for example 5 copies with 0 remaining is left out.
					if (item->NumberOfCopies > 0 && item->NumberOfRemainingCopies > 0 && item->State != (int)NativeStateKind.Obsolete && item->State != (int)NativeStateKind.Inactive && (string.IsNullOrEmpty(productId) || productId == PtrToString(item->ProductId)))
					{
						NativeActivatable* copy = (NativeActivatable*)ClmNative.Allocate((uint)sizeof(NativeActivatable));
						CopyActivatable(item, copy);
						Append(&found, copy, 1, sizeof(NativeActivatable));
					}
				}
				FreeActivatables((NativeActivatable*)items.Items, items.Count);
			}
			fo records = default(fo);
			// With verifyActivated 0, records stays empty and no fulfillment query is made for
			// this id.
			if (hr >= 0 && verifyActivated != 0)
			{
				records.Items = NewFulfillments(trusted.FindAll(f => f.EntitlementId == id), &records.Count);
			}
			if (hr >= 0 && records.Count > 0)
			{
				fp lost = default(fp);
				// The kind c query returns only those of the records the back office no longer
				// holds active.
				hr = RunQuery(fr.a.c, id, &records, &lost, null);
				if (hr >= 0)
				{
					// Append takes over lost's block, so lost is not freed separately.
					Append(&gone, lost.Items, lost.Count, sizeof(NativeFulfillment));
				}
			}
			FreeFulfillments((NativeFulfillment*)records.Items, records.Count);
			// Any failure for any entitlement id aborts the whole verification, discards what was
			// gathered, and leaves the previous stored answer and its time untouched.
			if (hr < 0)
			{
				FreeActivatables((NativeActivatable*)found.Items, found.Count);
				FreeFulfillments((NativeFulfillment*)gone.Items, gone.Count);
				return hr;
			}
		}
		lock (verifyLock)
		{
			FreeActivatables((NativeActivatable*)verifiedActivatables.Items, verifiedActivatables.Count);
			FreeFulfillments((NativeFulfillment*)verifiedDestroyed.Items, verifiedDestroyed.Count);
			verifiedActivatables = found;
			verifiedDestroyed = gone;
			verifiedTime = ClmToNative.ConvertDateTime(DateTime.Now);
			// The stored arrays stay owned by the static fields; the caller gets separate copies
			// through PeekVerifyActivations.
			return PeekVerifyActivations(newActivatables, newCount, destroyed, destroyedCount);
		}
	}

	// clmPeekVerifyActivations: a copy of the answer of the last verification.
	internal static unsafe int PeekVerifyActivations(NativeActivatable** newActivatables, uint* newCount, NativeFulfillment** destroyed, uint* destroyedCount)
	{
		lock (verifyLock)
		{
			// Every item and string is duplicated, so callers may free the returned arrays while
			// the stored answer remains.
			fp found = default(fp);
			fp gone = default(fp);
			NativeActivatable* activatable = (NativeActivatable*)verifiedActivatables.Items;
			for (uint i = 0; i < verifiedActivatables.Count; i++)
			{
				NativeActivatable* copy = (NativeActivatable*)ClmNative.Allocate((uint)sizeof(NativeActivatable));
				CopyActivatable(activatable + i, copy);
				Append(&found, copy, 1, sizeof(NativeActivatable));
			}
			NativeFulfillment* fulfillment = (NativeFulfillment*)verifiedDestroyed.Items;
			for (uint i = 0; i < verifiedDestroyed.Count; i++)
			{
				NativeFulfillment* copy = (NativeFulfillment*)ClmNative.Allocate((uint)sizeof(NativeFulfillment));
				CopyFulfillment(fulfillment + i, copy);
				Append(&gone, copy, 1, sizeof(NativeFulfillment));
			}
			// Appending zero items still runs Append once, which replaces Items with a fresh block
			// from ClmNative.Allocate even when nothing was stored.
			Append(&found, null, 0, sizeof(NativeActivatable));
			Append(&gone, null, 0, sizeof(NativeFulfillment));
			*newActivatables = (NativeActivatable*)found.Items;
			*newCount = found.Count;
			*destroyed = (NativeFulfillment*)gone.Items;
			*destroyedCount = gone.Count;
			return 0;
		}
	}

	// clmPopVerifyActivations: the answer of the last verification, which is then forgotten.
	internal static unsafe int PopVerifyActivations(NativeActivatable** newActivatables, uint* newCount, NativeFulfillment** destroyed, uint* destroyedCount)
	{
		lock (verifyLock)
		{
			// The copies are made before the stored arrays are freed, so the caller keeps valid
			// data.
			int hr = PeekVerifyActivations(newActivatables, newCount, destroyed, destroyedCount);
			FreeActivatables((NativeActivatable*)verifiedActivatables.Items, verifiedActivatables.Count);
			FreeFulfillments((NativeFulfillment*)verifiedDestroyed.Items, verifiedDestroyed.Count);
			verifiedActivatables = default(fp);
			verifiedDestroyed = default(fp);
			return hr;
		}
	}

	// clmRecentVerifyActivations: when the last verification succeeded (0: never).
	internal static unsafe int RecentVerifyActivations(long* time)
	{
		lock (verifyLock)
		{
			*time = verifiedTime;
			return 0;
		}
	}

	// QueryBackOffice*, StoreBackOfficeActivatables and StoreBackOfficeEntitlement with the running configuration: Conf.UrlFNOServices,
	// ServiceCredential, RequestTimeout and Proxy. A failure's text becomes libclm's error text.
	private static unsafe int RunQuery(fr.a kind, string query, fo* records, fp* result, AnswerStore* store)
	{
		Conf conf = CurrentConf();
		if (conf == null)
		{
			return NotInitialized();
		}
		// Native copies of the configuration strings exist only for this call and are freed after
		// the query returns.
		sbyte* url = AllocString(conf.UrlFNOServices);
		sbyte* credentials = AllocString(conf.ServiceCredential);
		sbyte* proxy = AllocString(conf.Proxy);
		sbyte* text = AllocString(query);
		a7 error = default(a7);
		int hr;
		if (store != null)
		{
			// With a store, kind a goes to StoreBackOfficeActivatables and any other kind to
			// StoreBackOfficeEntitlement; result and records are not used on that path.
			hr = kind == fr.a.a ? StoreBackOfficeActivatables(url, credentials, conf.RequestTimeout, proxy, text, store, &error) : StoreBackOfficeEntitlement(url, credentials, conf.RequestTimeout, proxy, text, store, &error);
		}
		else if (kind == fr.a.a)
		{
			hr = QueryBackOfficeActivatables(url, credentials, conf.RequestTimeout, proxy, text, result, &error);
		}
		else if (kind == fr.a.b)
		{
			hr = QueryBackOfficeEntitlement(url, credentials, conf.RequestTimeout, proxy, text, result, &error);
		}
		else
		{
			hr = QueryBackOfficeFulfillments(url, credentials, conf.RequestTimeout, proxy, text, records, result, &error);
		}
		ClmNative.Free(url);
		ClmNative.Free(credentials);
		ClmNative.Free(proxy);
		ClmNative.Free(text);
		// Fail records the text as libclm's error text; its return value is ignored and hr is
		// passed through unchanged.
		if (hr < 0)
		{
			Fail(hr, a7Text(&error));
		}
		// The error text is freed on success and on failure alike.
		a7Free(&error);
		return hr;
	}

	// A proxy of the back office's LicenseService or EntitlementOrderService under url, with the service credential
	// ("user:password", none when empty), the request timeout and the proxy ("host;port[;user[;password]]").
	private static unsafe int OpenService(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, bool licenseService, out SoapHttpClientProtocol service)
	{
		service = null;
		string address = PtrToString(url);
		string credentialText = PtrToString(credentials);
		// An empty credential means no credentials; otherwise it must split into exactly two
		// non-empty parts, so a password containing a colon is rejected.
		string[] parts = string.IsNullOrEmpty(credentialText) ? null : credentialText.Split(':');
		if (string.IsNullOrEmpty(address) || (parts != null && (parts.Length != 2 || string.IsNullOrEmpty(parts[0]) || string.IsNullOrEmpty(parts[1]))))
		{
			return Fail(E_INVALIDARG, "FlexNet Operations url missing or service credential not user:password");
		}
		// Trailing spaces, backslashes and slashes are trimmed before the service name is added,
		// so a url ending in 'services/' becomes 'services/LicenseService'.
		address = address.TrimEnd(' ', '\\', '/') + (licenseService ? "/LicenseService" : "/EntitlementOrderService");
		service = licenseService ? (SoapHttpClientProtocol)new LS.LicenseService(address, timeout) : new EOS.EntitlementOrderService(address, timeout);
		if (parts != null)
		{
			service.Credentials = new NetworkCredential(parts[0], parts[1]);
			// PreAuthenticate makes the proxy send the credentials with the first request instead
			// of waiting for a challenge.
			service.PreAuthenticate = true;
		}
		// A null or empty proxy string leaves the proxy of the SOAP client unchanged.
		if (proxy != null && *proxy != 0)
		{
			service.Proxy = ParseProxySpec(proxy);
		}
		return 0;
	}

	// OpenService with the running configuration.
	private static unsafe int OpenService(bool licenseService, out SoapHttpClientProtocol service)
	{
		Conf conf = CurrentConf();
		service = null;
		if (conf == null)
		{
			return NotInitialized();
		}
		sbyte* url = AllocString(conf.UrlFNOServices);
		sbyte* credentials = AllocString(conf.ServiceCredential);
		sbyte* proxy = AllocString(conf.Proxy);
		int hr = OpenService(url, credentials, conf.RequestTimeout, proxy, licenseService, out service);
		ClmNative.Free(url);
		ClmNative.Free(credentials);
		ClmNative.Free(proxy);
		return hr;
	}

	// A back-office call that failed: the request timed out (ClmTimeOutException), the back office refused the
	// operation (a SOAP fault: the given status of that operation), or the exception's own status. The reason
	// goes to errorText.
	private static unsafe int FnoFailure(Exception e, int refused, a7* errorText)
	{
		// The exception's message goes to errorText in every case, including a timeout.
		if (errorText != null)
		{
			WriteStringAnsi(e.Message, errorText);
		}
		// A timeout is checked first, so a timed-out WebException yields StatusTimeOut rather than
		// GetHResult's value for it.
		WebException webException = e as WebException;
		if (webException != null && webException.Status == WebExceptionStatus.Timeout)
		{
			return StatusTimeOut;
		}
		// A SOAP fault is reported with the refusal status the caller chose for that operation;
		// any other exception yields GetHResult's value for it.
		return e is SoapException ? refused : GetHResult(e);
	}

	// A back-office answer with the status FAILURE is a refusal as well.
	private static unsafe int FnoRefusal(LS.StatusInfoType statusInfo, int refused, a7* errorText)
	{
		// A missing statusInfo or any status other than FAILURE counts as success.
		if (statusInfo == null || statusInfo.status != LS.StatusType.FAILURE)
		{
			return 0;
		}
		if (errorText != null)
		{
			WriteStringAnsi(statusInfo.reason ?? "FAILURE", errorText);
		}
		return refused;
	}

	// Asks the EntitlementOrderService, page by page, for the activatable items (kind a) or the entitlement with
	// its line items (kind b) of an entitlement id; the answer is one response with all pages.
	private static unsafe int Ask(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, string entitlementId, fr.a kind, out object answer, a7* errorText)
	{
		answer = null;
		SoapHttpClientProtocol client;
		int hr = OpenService(url, credentials, timeout, proxy, false, out client);
		if (hr < 0)
		{
			return hr;
		}
		// The using disposes the proxy on every return path, including the early returns inside
		// the loop.
		using (EOS.EntitlementOrderService service = (EOS.EntitlementOrderService)client)
		{
			EOS.searchEntitlementDataType criteria = new EOS.searchEntitlementDataType();
			// The same criteria object is reused for every page; only the page number changes.
			criteria.entitlementId = new LS.SimpleQueryType { value = entitlementId, searchType = LS.simpleSearchType.EQUALS };
			List<EOS.activatableItemDataType> items = new List<EOS.activatableItemDataType>();
			List<EOS.entitlementDataType> entitlements = new List<EOS.entitlementDataType>();
			// Paging stops after the first short page: with 250 items the pages hold 100, 100 and
			// 50; with exactly 200, a third, empty page is fetched before the loop ends.
			for (int page = 1; ; page++)
			{
				int received;
				try
				{
					if (kind == fr.a.a)
					{
						EOS.searchActivatableItemRequestType request = new EOS.searchActivatableItemRequestType { activatableItemSearchCriteria = criteria, batchSize = FnoBatchSize.ToString(), pageNumber = page.ToString() };
						EOS.searchActivatableItemResponseType response = service.getActivatableItemsQuery(request);
						// Both kinds report a FAILURE status or a fault as
						// StatusActivatableNotFound.
						hr = FnoRefusal(response.statusInfo, StatusActivatableNotFound, errorText);
						received = response.activatableItem == null ? 0 : response.activatableItem.Length;
						if (received > 0)
						{
							items.AddRange(response.activatableItem);
						}
					}
					else
					{
						EOS.searchEntitlementRequestType request = new EOS.searchEntitlementRequestType { entitlementSearchCriteria = criteria, batchSize = FnoBatchSize.ToString(), pageNumber = page.ToString() };
						EOS.searchEntitlementResponseType response = service.getEntitlementsQuery(request);
						hr = FnoRefusal(response.statusInfo, StatusActivatableNotFound, errorText);
						received = response.entitlement == null ? 0 : response.entitlement.Length;
						if (received > 0)
						{
							entitlements.AddRange(response.entitlement);
						}
					}
				}
				catch (Exception e)
				{
					// A failing page discards all earlier pages, and answer stays null.
					return FnoFailure(e, StatusActivatableNotFound, errorText);
				}
				if (hr < 0)
				{
					return hr;
				}
				if (received < FnoBatchSize)
				{
					break;
				}
			}
			// The pages gathered are wrapped in one response object of the same type a single page
			// has, so ConvertAnswer and the store handle it like one answer.
			if (kind == fr.a.a)
			{
				answer = new EOS.searchActivatableItemResponseType { activatableItem = items.ToArray() };
			}
			else
			{
				answer = new EOS.searchEntitlementResponseType { entitlement = entitlements.ToArray() };
			}
			return 0;
		}
	}

	// Asks the LicenseService, page by page, for the fulfillments of an entitlement id (ProcessFulfillmentResponse
	// sorts them into active and other ones; no fulfillment at all is ClmFulfillmentNotFoundException). The result
	// is those of the records (fulfillments of the trusted storage) that the back office holds no longer active.
	private static unsafe int QueryFulfillments(sbyte* url, sbyte* credentials, int timeout, sbyte* proxy, sbyte* query, fo* records, fp* result, a7* errorText)
	{
		SoapHttpClientProtocol client;
		int hr = OpenService(url, credentials, timeout, proxy, true, out client);
		if (hr < 0)
		{
			return hr;
		}
		fp active = default(fp);
		fp inactive = default(fp);
		// The pages are sorted into active and inactive, which both belong to this method and are
		// freed at its end.
		using (LS.LicenseService service = (LS.LicenseService)client)
		{
			LS.fulfillmentsQueryParametersType parameters = new LS.fulfillmentsQueryParametersType();
			parameters.entitlementId = new LS.SimpleQueryType { value = PtrToString(query), searchType = LS.simpleSearchType.EQUALS };
			for (int page = 1; ; page++)
			{
				LS.getFulfillmentsQueryResponseType response;
				try
				{
					response = service.getFulfillmentsQuery(new LS.getFulfillmentsQueryRequestType { queryParams = parameters, batchSize = FnoBatchSize.ToString(), pageNumber = page.ToString() });
					hr = FnoRefusal(response.statusInfo, StatusFulfillmentNotFound, errorText);
				}
				catch (Exception e)
				{
					hr = FnoFailure(e, StatusFulfillmentNotFound, errorText);
					response = null;
				}
				// Page 1 is processed even when empty, with append false; later pages are
				// processed only when they carry data, and then with append true.
				if (hr >= 0 && (page == 1 || (response.responseData != null && response.responseData.Length > 0)))
				{
					hr = ProcessFulfillmentResponse(response, page > 1, &active, &inactive);
				}
				// On failure response may be null; the hr test comes first, so response is not
				// read then.
				if (hr < 0 || response.responseData == null || response.responseData.Length < FnoBatchSize)
				{
					break;
				}
			}
		}
		if (hr >= 0)
		{
			// A null records pointer yields an empty result without error.
			NativeFulfillment* record = records == null ? null : (NativeFulfillment*)records->Items;
			for (uint i = 0; record != null && i < records->Count; i++, record++)
			{
				string fulfillmentId = PtrToString(record->FulfillmentId);
				NativeFulfillment* other = (NativeFulfillment*)inactive.Items;
				// A record is reported only when its fulfillment id appears among the back
				// office's inactive fulfillments; records the back office does not list at all are
				// not reported.
				for (uint j = 0; j < inactive.Count; j++, other++)
				{
					if (fulfillmentId == PtrToString(other->FulfillmentId))
					{
						// The record from the trusted storage is copied, not the back office's
						// entry, and appended, so result is extended rather than replaced.
						NativeFulfillment* copy = (NativeFulfillment*)ClmNative.Allocate((uint)sizeof(NativeFulfillment));
						CopyFulfillment(record, copy);
						Append(result, copy, 1, sizeof(NativeFulfillment));
						break;
					}
				}
			}
		}
		FreeFulfillments((NativeFulfillment*)active.Items, active.Count);
		FreeFulfillments((NativeFulfillment*)inactive.Items, inactive.Count);
		return hr;
	}

	// An answer of kind a or b as native activatables, replacing or appended to result.
	private static unsafe int ConvertAnswer(fr.a kind, object answer, bool append, fp* result)
	{
		List<EOS.activatableItemDataType> items = new List<EOS.activatableItemDataType>();
		List<EOS.entitlementDataType> owners = new List<EOS.entitlementDataType>();
		// For kind a, owners is padded with nulls to items' length, so owners[i] is null and the
		// item's own fields are used.
		if (kind == fr.a.a)
		{
			items.AddRange(((EOS.searchActivatableItemResponseType)answer).activatableItem ?? new EOS.activatableItemDataType[0]);
			owners.AddRange(new EOS.entitlementDataType[items.Count]);
		}
		else
		{
			// For kind b each line item is paired with its entitlement; two entitlements with 3
			// and 1 line items give 4 items and 4 owners.
			foreach (EOS.entitlementDataType entitlement in ((EOS.searchEntitlementResponseType)answer).entitlement ?? new EOS.entitlementDataType[0])
			{
				foreach (EOS.activatableItemDataType item in entitlement.lineItems ?? new EOS.activatableItemDataType[0])
				{
					items.Add(item);
					owners.Add(entitlement);
				}
			}
		}
		// With append false the previous contents of result are freed before the new items are
		// added.
		if (!append)
		{
			FreeActivatables((NativeActivatable*)result->Items, result->Count);
			*result = default(fp);
		}
		long queried = ClmToNative.ConvertDateTime(DateTime.Now);
		// All converted items share one block, which Append copies into result and frees.
		NativeActivatable* block = (NativeActivatable*)ClmNative.Allocate((uint)(items.Count * sizeof(NativeActivatable)));
		for (int i = 0; i < items.Count; i++)
		{
			EOS.activatableItemDataType item = items[i];
			NativeActivatable* dst = block + i;
			dst->LicenseKind = (int)NativeLicenseKind.Unknown;
			dst->ActivationId = AllocString(item.activationId);
			// Entitlement id and description fall back to the owning entitlement when the line
			// item leaves them null.
			dst->EntitlementId = AllocString(item.entitlementId ?? owners[i]?.entitlementId);
			dst->EntitlementDescription = AllocString(item.description ?? owners[i]?.description);
			dst->ProductId = AllocString(item.product);
			dst->ProductVersion = AllocString(item.productVersion);
			dst->Upgrade = AllocString(item.upgradeActivationId);
			dst->Renew = AllocString(item.renewActivationId);
			dst->Upsell = AllocString(item.upsellActivationId);
			dst->NumberOfCopies = item.numberOfCopies;
			dst->NumberOfRemainingCopies = item.numberOfRemainingCopies;
			dst->MaxOverdraft = item.maxOverdraft;
			dst->ExpirationDate = item.expirationDateSpecified ? ClmToNative.ConvertDateTime(item.expirationDate) : 0;
			dst->VersionLimit = AllocString(item.versionLimit);
			// the schema's states DRAFT..TEST are NativeStateKind's Draft..Test in the same order
			dst->State = item.stateSpecified ? (int)item.state : (int)NativeStateKind.Unknown;
			dst->LicenseModel = AllocString(item.licenseModel);
			dst->AllowVirtual = item.allowVirtual ? 1 : 0;
			dst->OrderId = AllocString(item.orderId);
			dst->Queried = queried;
			dst->VersionDate = item.versionDateSpecified ? ClmToNative.ConvertDateTime(item.versionDate) : 0;
		}
		Append(result, block, (uint)items.Count, sizeof(NativeActivatable));
		return 0;
	}

	// The store: answers kept in the offline file as <Answer Kind="a|b" Key="query">serialised answer</Answer>.
	private static unsafe int StoreAnswer(AnswerStore* store, fr.a descriptor, string key, object answer)
	{
		string path = PtrToString(store->Path);
		XmlDocument file;
		// The whole offline file is read, changed in memory and written back by WriteOfflineFile.
		int hr = ReadOfflineFile(path, out file);
		if (hr < 0)
		{
			return hr;
		}
		// The same descriptor and key overwrite an existing answer instead of adding a second
		// element.
		XmlElement element = FindAnswer(file, descriptor, key);
		if (element == null)
		{
			element = file.CreateElement("Answer", OfflineNamespace);
			element.SetAttribute("Kind", descriptor.ToString());
			element.SetAttribute("Key", key);
			file.DocumentElement.AppendChild(element);
		}
		// The answer is serialised into a separate document and then imported, since a node must
		// belong to the file's document before it can be appended there.
		XmlDocument serialized = new XmlDocument();
		using (XmlWriter writer = serialized.CreateNavigator().AppendChild())
		{
			new XmlSerializer(answer.GetType()).Serialize(writer, answer);
		}
		// RemoveAll also drops the attributes, so Kind and Key are set again.
		element.RemoveAll();
		element.SetAttribute("Kind", descriptor.ToString());
		element.SetAttribute("Key", key);
		element.AppendChild(file.ImportNode(serialized.DocumentElement, true));
		return WriteOfflineFile(path, file);
	}

	private static unsafe int LoadAnswer(AnswerStore* store, fr.a descriptor, string key, out object answer)
	{
		answer = null;
		XmlDocument file;
		int hr = ReadOfflineFile(PtrToString(store->Path), out file);
		if (hr < 0)
		{
			return hr;
		}
		XmlElement element = FindAnswer(file, descriptor, key);
		// The stored answer must be the element's first child; an element without one counts as no
		// answer.
		if (element == null || !(element.FirstChild is XmlElement))
		{
			return Fail(StatusResponseUnavailable, "no answer of the back office about " + key + " in the offline file");
		}
		// Descriptor a is read as an activatable response and any other descriptor as an
		// entitlement response.
		Type type = descriptor == fr.a.a ? typeof(EOS.searchActivatableItemResponseType) : typeof(EOS.searchEntitlementResponseType);
		try
		{
			answer = new XmlSerializer(type).Deserialize(new XmlNodeReader(element.FirstChild));
			return 0;
		}
		catch (InvalidOperationException e)
		{
			// Content that XmlSerializer cannot read as that type is reported as
			// StatusReadOfflineFile with the serializer's message.
			return Fail(StatusReadOfflineFile, e.Message);
		}
	}

	/// <summary>
	/// Returns the first child of the root element named Answer whose Kind attribute equals the
	/// descriptor's name and whose Key equals the key; only the local name is compared, not the
	/// namespace.
	/// </summary>
	private static XmlElement FindAnswer(XmlDocument file, fr.a descriptor, string key)
	{
		foreach (XmlNode node in file.DocumentElement.ChildNodes)
		{
			XmlElement element = node as XmlElement;
			if (element != null && element.LocalName == "Answer" && element.GetAttribute("Kind") == descriptor.ToString() && element.GetAttribute("Key") == key)
			{
				return element;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns a pointer into the array, not a copy, for the first item whose activation id
	/// matches, or null.
	/// </summary>
	private static unsafe NativeActivatable* FindActivatable(fp* items, string activationId)
	{
		NativeActivatable* item = (NativeActivatable*)items->Items;
		for (uint i = 0; i < items->Count; i++, item++)
		{
			if (PtrToString(item->ActivationId) == activationId)
			{
				return item;
			}
		}
		return null;
	}

	// Appends count items of size bytes to the native array of result; the items' block is taken over.
	private static unsafe void Append(fp* result, void* items, uint count, int size)
	{
		// With 2 items in result and 3 appended, the new block holds 5, and the new items start at
		// offset 2 times size.
		uint total = result->Count + count;
		byte* block = (byte*)ClmNative.Allocate((uint)(total * size));
		if (result->Items != null)
		{
			// The existing items are copied bytewise, so their string pointers move into the new
			// block without being duplicated.
			Buffer.MemoryCopy(result->Items, block, total * size, result->Count * size);
		}
		if (items != null)
		{
			Buffer.MemoryCopy(items, block + result->Count * size, count * size, count * size);
		}
		// Both old blocks are freed, so items must be a separate allocation and neither pointer
		// may be used after the call.
		ClmNative.Free(result->Items);
		ClmNative.Free(items);
		result->Items = block;
		result->Count = total;
	}

	/// <summary>
	/// A native copy of a string; null stays null.
	/// </summary>
	private static unsafe sbyte* Duplicate(sbyte* text)
	{
		if (text == null)
		{
			return null;
		}
		int length = 0;
		while (text[length] != 0)
		{
			length++;
		}
		sbyte* copy = (sbyte*)ClmNative.Allocate((uint)length + 1);
		Buffer.MemoryCopy(text, copy, length, length);
		return copy;
	}

	private static unsafe void CopyActivatable(NativeActivatable* src, NativeActivatable* dst)
	{
		*dst = *src;
		// After the bitwise copy every string pointer is replaced by its own duplicate, so source
		// and copy can be freed independently; the fields duplicated here match those
		// FreeActivatables frees.
		dst->ActivationId = Duplicate(src->ActivationId);
		dst->EntitlementId = Duplicate(src->EntitlementId);
		dst->EntitlementDescription = Duplicate(src->EntitlementDescription);
		dst->ProductId = Duplicate(src->ProductId);
		dst->ProductVersion = Duplicate(src->ProductVersion);
		dst->Upgrade = Duplicate(src->Upgrade);
		dst->Renew = Duplicate(src->Renew);
		dst->Upsell = Duplicate(src->Upsell);
		dst->VersionLimit = Duplicate(src->VersionLimit);
		dst->LicenseModel = Duplicate(src->LicenseModel);
		dst->OrderId = Duplicate(src->OrderId);
	}

	private static unsafe void CopyFulfillment(NativeFulfillment* src, NativeFulfillment* dst)
	{
		*dst = *src;
		dst->ProductId = Duplicate(src->ProductId);
		dst->ProductVersion = Duplicate(src->ProductVersion);
		dst->FulfillmentId = Duplicate(src->FulfillmentId);
		dst->ActivationId = Duplicate(src->ActivationId);
		dst->EntitlementId = Duplicate(src->EntitlementId);
		dst->LicenseType = Duplicate(src->LicenseType);
		dst->LicenseModel = Duplicate(src->LicenseModel);
		dst->Platform = Duplicate(src->Platform);
		dst->HostName = Duplicate(src->HostName);
		dst->SWVersion = Duplicate(src->SWVersion);
		dst->VersionLimit = Duplicate(src->VersionLimit);
		dst->UrlFNOServices = Duplicate(src->UrlFNOServices);
		// The increments and borrowing users get their own arrays and strings too, mirroring what
		// FreeFulfillments releases.
		dst->Increments = src->Increments == null ? null : (NativeIncrement*)ClmNative.Allocate((uint)(src->IncrementCount * sizeof(NativeIncrement)));
		for (uint i = 0; dst->Increments != null && i < src->IncrementCount; i++)
		{
			dst->Increments[i] = src->Increments[i];
			dst->Increments[i].FeatureName = Duplicate(src->Increments[i].FeatureName);
			dst->Increments[i].FeatureVersion = Duplicate(src->Increments[i].FeatureVersion);
			dst->Increments[i].Notice = Duplicate(src->Increments[i].Notice);
		}
		dst->BorrowingUsers = src->BorrowingUsers == null ? null : (NativeBorrowingUser*)ClmNative.Allocate((uint)(src->BorrowingUserCount * sizeof(NativeBorrowingUser)));
		for (uint i = 0; dst->BorrowingUsers != null && i < src->BorrowingUserCount; i++)
		{
			dst->BorrowingUsers[i] = src->BorrowingUsers[i];
			dst->BorrowingUsers[i].Name = Duplicate(src->BorrowingUsers[i].Name);
			dst->BorrowingUsers[i].Node = Duplicate(src->BorrowingUsers[i].Node);
		}
	}

	// clmFreeActivatables: frees an array of activatables that libclm handed out.
	internal static unsafe void FreeActivatables(NativeActivatable* items, uint count)
	{
		// Frees each item's strings and then the array as one block, which matches arrays built
		// through Append.
		for (uint i = 0; items != null && i < count; i++)
		{
			NativeActivatable* item = items + i;
			ClmNative.Free(item->ActivationId);
			ClmNative.Free(item->EntitlementId);
			ClmNative.Free(item->EntitlementDescription);
			ClmNative.Free(item->ProductId);
			ClmNative.Free(item->ProductVersion);
			ClmNative.Free(item->Upgrade);
			ClmNative.Free(item->Renew);
			ClmNative.Free(item->Upsell);
			ClmNative.Free(item->VersionLimit);
			ClmNative.Free(item->LicenseModel);
			ClmNative.Free(item->OrderId);
		}
		ClmNative.Free(items);
	}

	// clmFreeFulfillments: frees an array of fulfillments that libclm handed out.
	internal static unsafe void FreeFulfillments(NativeFulfillment* items, uint count)
	{
		for (uint i = 0; items != null && i < count; i++)
		{
			NativeFulfillment* item = items + i;
			ClmNative.Free(item->ProductId);
			ClmNative.Free(item->ProductVersion);
			ClmNative.Free(item->FulfillmentId);
			ClmNative.Free(item->ActivationId);
			ClmNative.Free(item->EntitlementId);
			ClmNative.Free(item->LicenseType);
			ClmNative.Free(item->LicenseModel);
			ClmNative.Free(item->Platform);
			ClmNative.Free(item->HostName);
			ClmNative.Free(item->SWVersion);
			ClmNative.Free(item->VersionLimit);
			ClmNative.Free(item->UrlFNOServices);
			// Nested arrays are released string by string and then as a block, in the same shape
			// CopyFulfillment builds them.
			for (uint j = 0; item->Increments != null && j < item->IncrementCount; j++)
			{
				ClmNative.Free(item->Increments[j].FeatureName);
				ClmNative.Free(item->Increments[j].FeatureVersion);
				ClmNative.Free(item->Increments[j].Notice);
			}
			ClmNative.Free(item->Increments);
			for (uint j = 0; item->BorrowingUsers != null && j < item->BorrowingUserCount; j++)
			{
				ClmNative.Free(item->BorrowingUsers[j].Name);
				ClmNative.Free(item->BorrowingUsers[j].Node);
			}
			ClmNative.Free(item->BorrowingUsers);
		}
		ClmNative.Free(items);
	}
}
