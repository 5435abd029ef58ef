/*
 * Stores Activatable records, cloning through the base list's SuperClone as Activatables, and
 * looks up an entry by activation id.
 */
using System;
using System.Xml.Serialization;
namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRoot(Namespace="urn:com.bririvo:clm/libclm")]
	[System.Reflection.DefaultMember("Item")]
	public class Activatables: CloneableList<Activatable>
	{
		public override object Clone()
		{
			return this.SuperClone<Activatables>();
		}
		
		/// <summary>
		/// Linear scan using ordinal string equality, so a null id matches an entry with a null
		/// ActivationId. Returns null when nothing matches.
		/// </summary>
		public Activatable FindFirstActivatable(string activationId)
		{
			Activatable result;
			result = null;
			foreach (Activatable current in this)
			{
				if (current.ActivationId == activationId)
				{
					result = current;
					break;
				}
			}
			return result;
		}
	}
}
