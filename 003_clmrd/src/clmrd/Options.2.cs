using System;

namespace clmrd
{
	public partial class Options
	{
		private void LoadDefaultConfiguration() => throw new NotImplementedException("Start clmrd: console, service, install, options, and the WSE 3.0 replacement (jobs D1, D2, D4)");
	}
}
