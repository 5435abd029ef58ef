using System;
using System.Xml.Serialization;
using System.Reflection;

namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// A list of entries in CLM license server's log.
	/// </summary>
	[Serializable]
	[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
	[System.Reflection.DefaultMember("Item")]
	public class LicenseServerLogs : CloneableList<LicenseServerLog>
	{
		/// <returns>
		/// Returns a clone of this instance.
		/// </returns>
		/// <remarks>
		/// Implements Prototype Method.
		/// </remarks>
		public override object Clone()
		{
			return this.SuperClone<LicenseServerLogs>();
		}
	}

}
