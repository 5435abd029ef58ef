using System;
using Bririvo.Licensing.Clm;

namespace clmrd
{
	// INTERIM (until the remote issue lands; its Service.Clm.cs has the same members): delete this file then.
	public sealed partial class Service
	{
		internal static void Initialize(ClmFactory factory)
		{
			clmFactory = factory;
			(clmFactory.Clm as IClmLocal).Signal += signalHandler;
		}

		internal static void ExpireSessions(DateTime now)
		{
		}
	}
}
