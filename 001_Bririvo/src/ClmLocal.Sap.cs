using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	private const string SapIssue = "Product descriptions and entitlement registration through SAP (jobs L8 part, L11)";

	public bool VerifyEntitlementId(string entitlementId)
	{
		throw new NotImplementedException(SapIssue);
	}

	public string QueryCustomerPortal()
	{
		throw new NotImplementedException(SapIssue);
	}

	public string QueryProductDescription(string language, string productId)
	{
		throw new NotImplementedException(SapIssue);
	}

	public StringDictionary QueryProductDescriptions(string language, IEnumerable<string> productIds)
	{
		throw new NotImplementedException(SapIssue);
	}

}
