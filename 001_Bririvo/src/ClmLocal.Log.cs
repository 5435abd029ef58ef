using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	private const string LogIssue = "Licence-server log query (job L12 part)";

	public LicenseServerLogs QueryLicenseServerLog(string filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, string[] featureNames, string[] userNames, string[] userNodes, string[] aids, string[] eids, DateTime? from, DateTime? to)
	{
		throw new NotImplementedException(LogIssue);
	}

}
