using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Fulfillments : CloneableList<Fulfillment>
    {
        public Fulfillments()
        {
        }

        public override object Clone()
        {
            return this.SuperClone<Fulfillments>();
        }

        public Fulfillment FindFirstFulfillment(string fulfillmentId)
        {
            foreach (Fulfillment fulfillment in this)
            {
                if (fulfillment.FulfillmentId == fulfillmentId)
                {
                    return fulfillment;
                }
            }
            return null;
        }
    }
}
