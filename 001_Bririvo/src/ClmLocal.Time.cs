using System;
using System.Collections.Generic;
using Bririvo.Licensing.Clm;

internal sealed partial class ClmLocal
{
	private const string TimeIssue = "System time check through NTP (job L10)";

	public bool VerifySystemTime(string timeServer, uint maxDifference)
	{
		throw new NotImplementedException(TimeIssue);
	}

}
