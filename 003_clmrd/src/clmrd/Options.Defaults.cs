using System;
using System.IO;

using Bririvo.Licensing.Clm;

namespace clmrd
{
	public partial class Options
	{
		static Options()
		{
			FileName = Path.Combine(DirectoryName, WorkerService.DefaultServiceName + ".xml");
		}

		/// <summary>
		/// Server side configuration used until the options file gives one.
		/// </summary>
		private void LoadDefaultConfiguration()
		{
			conf = new Conf();
		}
	}
}
