using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Bririvo.Licensing.Clm;
using FlexNetPublisher;

// libclm: activation by offline file. The file travels between the machine without a connection (it prepares the
// file, creates the engine's request and processes the response) and a machine connected to the back office (it
// queries the response and keeps the back office's answers about the entitlement for ReadOffline*):
// <OfflineActivation xmlns="urn:com.bririvo:clm/libclm" State="..." EntitlementId="...">
//   <Request Kind="Activation|Return" Reason="...">engine request</Request> <Response>back-office response</Response>
//   <Answer Kind="a|b" Key="entitlement id">...</Answer> </OfflineActivation>
internal partial class Module1
{
	private const string OfflineNamespace = "urn:com.bririvo:clm/libclm";

	private const int StatusNoActiveFulfillment = unchecked((int)0x9000fbed);

	private const int StatusOfflineFileNotPrepared = unchecked((int)0x9000fbef);

	private const int StatusCannotProcessResponseServer = unchecked((int)0x9000fbf1);

	private const int StatusOfflineResponseAlreadyProcessed = unchecked((int)0x9000fbf3);

	private const int StatusPreparedRequestNotfound = unchecked((int)0x9000fbf4);

	private const int StatusReadOfflineFile = unchecked((int)0x9000fbf5);

	private const int StatusWriteOfflineFile = unchecked((int)0x9000fbf6);

	private const int StatusCommitOfflineFile = unchecked((int)0x9000fbf7);

	// clmPrepareOfflineActivation: a new offline file for an entitlement id.
	internal static unsafe int PrepareOfflineActivation(sbyte* entitlementId, sbyte* offlineFilename)
	{
		string eid = PtrToString(entitlementId);
		string path = PtrToString(offlineFilename);
		if (string.IsNullOrEmpty(eid) || string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "entitlement id or offline file missing");
		}
		XmlDocument file = new XmlDocument();
		XmlElement root = file.CreateElement("OfflineActivation", OfflineNamespace);
		root.SetAttribute("State", NativeLicenseTransferFileState.Prepared.ToString());
		root.SetAttribute("EntitlementId", eid);
		file.AppendChild(root);
		return WriteOfflineFile(path, file);
	}

	// clmCreateOfflineActivationRequest: the engine's activation request for the prepared entitlement id.
	internal static unsafe int CreateOfflineActivationRequest(sbyte* entitlementId, NativeReason reason, sbyte* offlineFilename)
	{
		XmlDocument file;
		int hr = ReadPreparedFile(entitlementId, offlineFilename, out file);
		if (hr < 0)
		{
			return hr;
		}
		string request;
		hr = EngineStatus(LicensingEngine.CreateActivationRequest(PtrToString(entitlementId), 1, out request));
		if (hr < 0)
		{
			return hr;
		}
		AddRequest(file, "Activation", reason, request);
		return WriteOfflineFile(PtrToString(offlineFilename), file);
	}

	// clmCreateOfflineReturnActivatedRequest: the engine's return requests for the fulfillments of the prepared entitlement id.
	internal static unsafe int CreateOfflineReturnActivatedRequest(sbyte* entitlementId, NativeReason reason, sbyte* offlineFilename)
	{
		XmlDocument file;
		int hr = ReadPreparedFile(entitlementId, offlineFilename, out file);
		if (hr < 0)
		{
			return hr;
		}
		List<TrustedFulfillment> trusted;
		hr = TrustedFulfillments(null, PtrToString(entitlementId), null, null, out trusted);
		if (hr < 0)
		{
			return hr;
		}
		trusted.RemoveAll(f => f.Expiration.HasValue && f.Expiration.Value < DateTime.Now);
		if (trusted.Count == 0)
		{
			return Fail(StatusNoActiveFulfillment, "the trusted storage holds no active fulfillment of the entitlement");
		}
		foreach (TrustedFulfillment fulfillment in trusted)
		{
			string request;
			hr = EngineStatus(LicensingEngine.CreateReturnRequest(fulfillment.FulfillmentId, out request));
			if (hr < 0)
			{
				return hr;
			}
			AddRequest(file, "Return", reason, request);
		}
		return WriteOfflineFile(PtrToString(offlineFilename), file);
	}

	// clmQueryOfflineActivationResponse (on a machine connected to the back office): keeps the back office's answers
	// about the entitlement in the file and asks it for the response to each request.
	internal static unsafe int QueryOfflineActivationResponse(sbyte* offlineFilename)
	{
		string path;
		XmlDocument file;
		NativeLicenseTransferFileState state;
		int hr = ReadUnprocessedFile(offlineFilename, out path, out file, out state);
		if (hr < 0)
		{
			return hr;
		}
		if (state != NativeLicenseTransferFileState.RequestCreated && state != NativeLicenseTransferFileState.ResponseCreating && state != NativeLicenseTransferFileState.ResponseCreated)
		{
			return Fail(StatusPreparedRequestNotfound, "the offline file holds no request");
		}
		file.DocumentElement.SetAttribute("State", NativeLicenseTransferFileState.ResponseCreating.ToString());
		hr = WriteOfflineFile(path, file);
		if (hr < 0)
		{
			return hr;
		}
		string eid = file.DocumentElement.GetAttribute("EntitlementId");
		AnswerStore store = default(AnswerStore);
		store.Path = offlineFilename;
		hr = RunQuery(fr.a.a, eid, null, null, &store);
		if (hr >= 0)
		{
			hr = RunQuery(fr.a.b, eid, null, null, &store);
		}
		if (hr >= 0)
		{
			hr = ReadOfflineFile(path, out file);
		}
		if (hr < 0)
		{
			return hr;
		}
		foreach (XmlElement request in Elements(file, "Request"))
		{
			string response;
			if (request.GetAttribute("Kind") == "Return")
			{
				hr = SendTrustedRequest(true, request.InnerText, out response);
			}
			else
			{
				NativeReason reason;
				Enum.TryParse(request.GetAttribute("Reason"), out reason);
				hr = SendActivation(eid, reason, request.InnerText, out response);
			}
			if (hr < 0)
			{
				return hr == StatusActivationIdNotFound || hr == StatusFulfillmentNotFound ? KeepErrorText(hr, StatusCannotProcessResponseServer) : hr;
			}
			XmlElement element = file.CreateElement("Response", OfflineNamespace);
			element.InnerText = response ?? string.Empty;
			file.DocumentElement.AppendChild(element);
		}
		file.DocumentElement.SetAttribute("State", NativeLicenseTransferFileState.ResponseCreated.ToString());
		return WriteOfflineFile(path, file);
	}

	// clmProcessOfflineActivationResponse: the engine takes the responses into the trusted storage; the result: the
	// trusted storage's fulfillments of the entitlement.
	internal static unsafe int ProcessOfflineActivationResponse(sbyte* offlineFilename, NativeFulfillment** result, uint* count)
	{
		string path;
		XmlDocument file;
		NativeLicenseTransferFileState state;
		int hr = ReadUnprocessedFile(offlineFilename, out path, out file, out state);
		if (hr < 0)
		{
			return hr;
		}
		if (state != NativeLicenseTransferFileState.ResponseCreated)
		{
			return Fail(StatusResponseUnavailable, "the offline file holds no response");
		}
		foreach (XmlElement response in Elements(file, "Response"))
		{
			hr = EngineStatus(LicensingEngine.ProcessResponse(response.InnerText));
			if (hr < 0)
			{
				return hr;
			}
		}
		file.DocumentElement.SetAttribute("State", NativeLicenseTransferFileState.ResponseProcessed.ToString());
		hr = WriteOfflineFile(path, file);
		if (hr < 0)
		{
			return hr;
		}
		RaiseSignal(ClmSignalKind.TrustedStorageModified);
		sbyte* eid = AllocString(file.DocumentElement.GetAttribute("EntitlementId"));
		hr = QueryEntitlements(null, eid, null, null, null, 0, 0, result, count);
		ClmNative.Free(eid);
		return hr;
	}

	// Reads the offline file of a response step: given, readable, and its response not processed yet.
	private static unsafe int ReadUnprocessedFile(sbyte* offlineFilename, out string path, out XmlDocument file, out NativeLicenseTransferFileState state)
	{
		path = PtrToString(offlineFilename);
		file = null;
		state = default(NativeLicenseTransferFileState);
		if (string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "offline file missing");
		}
		int hr = ReadOfflineFile(path, out file);
		if (hr < 0)
		{
			return hr;
		}
		state = OfflineState(file);
		if (state == NativeLicenseTransferFileState.ResponseProcessed)
		{
			return Fail(StatusOfflineResponseAlreadyProcessed, "the response of the offline file was processed");
		}
		return hr;
	}

	// clmQueryOfflineActivationState: the state of an offline file (Unknown when there is none).
	internal static unsafe int QueryOfflineActivationState(sbyte* offlineFilename, NativeLicenseTransferFileState* state)
	{
		string path = PtrToString(offlineFilename);
		if (string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "offline file missing");
		}
		*state = NativeLicenseTransferFileState.Unknown;
		if (!File.Exists(path))
		{
			return 0;
		}
		XmlDocument file;
		int hr = ReadOfflineFile(path, out file);
		if (hr >= 0)
		{
			*state = OfflineState(file);
		}
		return hr;
	}

	// clmReadOfflineActivatables: the activatable items of the entitlement kept in the offline file.
	internal static unsafe int ReadOfflineActivatables(sbyte* entitlementId, sbyte* offlineFilename, NativeActivatable** result, uint* count)
	{
		return ReadOfflineAnswer(entitlementId, offlineFilename, true, result, count);
	}

	// clmReadOfflineEntitlement: the line items of the entitlement kept in the offline file.
	internal static unsafe int ReadOfflineEntitlement(sbyte* entitlementId, sbyte* offlineFilename, NativeActivatable** result, uint* count)
	{
		return ReadOfflineAnswer(entitlementId, offlineFilename, false, result, count);
	}

	private static unsafe int ReadOfflineAnswer(sbyte* entitlementId, sbyte* offlineFilename, bool activatables, NativeActivatable** result, uint* count)
	{
		if (string.IsNullOrEmpty(PtrToString(entitlementId)) || string.IsNullOrEmpty(PtrToString(offlineFilename)))
		{
			return Fail(E_INVALIDARG, "entitlement id or offline file missing");
		}
		AnswerStore store = default(AnswerStore);
		store.Path = offlineFilename;
		fp items = default(fp);
		a7 error = default(a7);
		int hr = activatables ? ReadStoredActivatables(&store, entitlementId, &items, &error) : ReadStoredEntitlement(&store, entitlementId, &items, &error);
		a7Free(&error);
		if (hr >= 0)
		{
			*result = (NativeActivatable*)items.Items;
			*count = items.Count;
		}
		return hr;
	}

	// A prepared offline file of the entitlement id (one with a request may get another one).
	private static unsafe int ReadPreparedFile(sbyte* entitlementId, sbyte* offlineFilename, out XmlDocument file)
	{
		file = null;
		string eid = PtrToString(entitlementId);
		string path = PtrToString(offlineFilename);
		if (string.IsNullOrEmpty(eid) || string.IsNullOrEmpty(path))
		{
			return Fail(E_INVALIDARG, "entitlement id or offline file missing");
		}
		int hr = ReadOfflineFile(path, out file);
		if (hr < 0)
		{
			return hr;
		}
		NativeLicenseTransferFileState state = OfflineState(file);
		if (state != NativeLicenseTransferFileState.Prepared && state != NativeLicenseTransferFileState.RequestCreated)
		{
			return Fail(StatusOfflineFileNotPrepared, "the offline file is not prepared for a request");
		}
		return file.DocumentElement.GetAttribute("EntitlementId") == eid ? 0 : Fail(StatusPreparedRequestNotfound, "the offline file is prepared for another entitlement id");
	}

	private static void AddRequest(XmlDocument file, string kind, NativeReason reason, string request)
	{
		XmlElement element = file.CreateElement("Request", OfflineNamespace);
		element.SetAttribute("Kind", kind);
		element.SetAttribute("Reason", reason.ToString());
		element.InnerText = request ?? string.Empty;
		file.DocumentElement.AppendChild(element);
		file.DocumentElement.SetAttribute("State", NativeLicenseTransferFileState.RequestCreated.ToString());
	}

	private static List<XmlElement> Elements(XmlDocument file, string name)
	{
		List<XmlElement> result = new List<XmlElement>();
		foreach (XmlNode node in file.DocumentElement.ChildNodes)
		{
			if (node is XmlElement && node.LocalName == name)
			{
				result.Add((XmlElement)node);
			}
		}
		return result;
	}

	private static NativeLicenseTransferFileState OfflineState(XmlDocument file)
	{
		NativeLicenseTransferFileState state;
		return Enum.TryParse(file.DocumentElement.GetAttribute("State"), out state) ? state : NativeLicenseTransferFileState.Unknown;
	}

	// The back office's refusal of an offline request: the server cannot process it, with the refusal's text.
	private static int KeepErrorText(int hr, int status)
	{
		return Fail(status, lastErrorHr == hr ? lastErrorText : null);
	}

	// Reads an offline file (ClmReadOfflineFileException when it cannot be read or is none).
	private static int ReadOfflineFile(string path, out XmlDocument file)
	{
		file = new XmlDocument();
		try
		{
			file.Load(path);
		}
		catch (Exception e)
		{
			return Fail(StatusReadOfflineFile, e.Message);
		}
		if (file.DocumentElement.LocalName != "OfflineActivation" || file.DocumentElement.NamespaceURI != OfflineNamespace)
		{
			return Fail(StatusReadOfflineFile, path + " is no offline activation file.");
		}
		return 0;
	}

	// Writes an offline file: first to a temporary file (ClmWriteOfflineFileException), which then replaces it
	// (ClmCommitOfflineFileException).
	private static int WriteOfflineFile(string path, XmlDocument file)
	{
		string temporary = path + ".tmp";
		try
		{
			file.Save(temporary);
		}
		catch (Exception e)
		{
			return Fail(StatusWriteOfflineFile, e.Message);
		}
		try
		{
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			File.Move(temporary, path);
		}
		catch (Exception e)
		{
			return Fail(StatusCommitOfflineFile, e.Message);
		}
		return 0;
	}
}
