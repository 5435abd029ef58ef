using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	private const string FnoIssue = "Entitlements and activation through FlexNet Operations (jobs L4, L5, L6, L7, L8 part, L9 part)";

	public Entitlements Activate(string entitlementId, string activationId, ClmReason reason)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements Upgrade(string entitlementId, string activationId)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements Renew(string entitlementId, string activationId)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements Upsell(string entitlementId, string activationId)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void ReturnActivated(string product, string entitlementId, string fulfillmentId, ClmReason reason)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements Borrow(string entitlementId, string activationId, string localLicenseServerHosts, DateTime? expirationDate)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements BorrowFeatures(IClmHandle[] features, string localLicenseServerHosts, DateTime? expirationDate)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void ReturnBorrowed(string product, string entitlementId, string fulfillmentId, string localLicenseServerHosts)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void PrepareOfflineActivation(string entitlementId, string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void CreateOfflineActivationRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void CreateOfflineReturnActivatedRequest(string entitlementId, ClmReason reason, string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void QueryOfflineActivationResponse(string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements ProcessOfflineActivationResponse(string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public ClmLicenseTransferFileState QueryOfflineActivationState(string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Activatables ReadOfflineActivatables(string entitlementId, string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Activatables ReadOfflineEntitlement(string entitlementId, string offlineFilename)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements ActivateASR(string asrFile)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void ResetASR(string asrFile)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Activatables QueryActivatables(string entitlementId, string activationId)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Activatables QueryEntitlement(string entitlementId)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public Entitlements QueryEntitlements(string product, string entitlementId, string activationId, string fulfillmentId, ClmFulfillmentKind[] types, bool validOnly)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void VerifyActivations(string product, string entitlementId, ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void PeekVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public void PopVerifyActivations(ref Activatables newActivatables, ref Entitlements destroyedEntitlements)
	{
		throw new NotImplementedException(FnoIssue);
	}

	public DateTime? RecentVerifyActivations()
	{
		throw new NotImplementedException(FnoIssue);
	}

}
