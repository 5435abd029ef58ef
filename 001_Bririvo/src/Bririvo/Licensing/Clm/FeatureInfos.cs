/*
 * Stores FeatureInfo entries; Clone returns a FeatureInfos built through the base SuperClone.
 */
using System;
using System.Xml.Serialization;
namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRoot(Namespace="urn:com.bririvo:clm/libclm")]
	[System.Reflection.DefaultMember("Item")]
	public class FeatureInfos: CloneableList<FeatureInfo>
	{
		public override object Clone()
		{
			return this.SuperClone<FeatureInfos>();
		}
	}
}
