using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	public event EventHandler<SignalEventArgs> Signal
	{
		add { SignalReceived += value; }
		remove { SignalReceived -= value; }
	}

	private const string CoreIssue = "Local CLM: libclm core and the FlexNet Publisher stand-in (jobs L1, L2, L3, L9 part, L12 part, L16)";

	internal void CreateDefaultContextAndJobLocal(Conf conf)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public Conf QueryConf()
	{
		throw new NotImplementedException(CoreIssue);
	}

	public ConfJob QueryJobConf()
	{
		throw new NotImplementedException(CoreIssue);
	}

	public void UpdateJobConf(ConfJob confJob)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public IClmHandle CreateFeature(string name, string version)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public void FreeFeature(IClmHandle feature)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public bool IsFeaturePending(IClmHandle feature, ref int quantity)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, string checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature, ref IClmHandle signature)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public string QueryProperty(IClmHandle pendingFeature, string prop)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public void Checkin(IClmHandle pendingFeature, bool force)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public bool VerifySignature(IClmHandle signature)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public void VerifyPendingFeatures(string product, string entitlementId)
	{
		throw new NotImplementedException(CoreIssue);
	}

	private FeatureInfos a(IClmHandle feature, bool distinctFeatureVersions, bool skipUsers)
	{
		throw new NotImplementedException(CoreIssue);
	}

	private FeatureInfos a(bool distinctFeatureVersions, bool skipUsers)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public ClmFnpVersion[] GetLicensingComponentsVersion(out ClmFnpVersion client, out ClmFnpVersion server)
	{
		throw new NotImplementedException(CoreIssue);
	}

	public double QueryGracePeriodRemainingSeconds()
	{
		throw new NotImplementedException(CoreIssue);
	}

}
