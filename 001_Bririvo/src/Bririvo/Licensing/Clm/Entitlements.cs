/*
 * Holds entitlements in a cloneable list and offers lookup by entitlement id. It also removes a
 * fulfillment id across every entitlement, dropping entitlements left with no fulfillments.
 */
using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Entitlements : CloneableList<Entitlement>
    {
        public Entitlements()
        {
        }

        public override object Clone()
        {
            return this.SuperClone<Entitlements>();
        }

        /// <summary>
        /// Returns the first match in list order using string ==, which is ordinal, so a null
        /// argument matches an entitlement whose id is null; returns null when nothing matches.
        /// </summary>
        public Entitlement FindFirstEntitlement(string entitlementId)
        {
            foreach (Entitlement entitlement in this)
            {
                if (entitlement.EntitlementId == entitlementId)
                {
                    return entitlement;
                }
            }
            return null;
        }

        public int RemoveFulfillment(string fulfillmentId)
        {
            // Counts fulfillments removed, not entitlements. Example: A holds [f1, f2] and B holds
            // [f1]; removing "f1" leaves A with [f2], removes B, and returns 2.
            int removed = 0;
            int entitlementIndex = 0;
            while (entitlementIndex < Count)
            {
                Entitlement entitlement = this[entitlementIndex];
                if (entitlement != null && entitlement.Fulfillments != null)
                {
                    int fulfillmentIndex = 0;
                    while (fulfillmentIndex < entitlement.Fulfillments.Count)
                    {
                        Fulfillment fulfillment = entitlement.Fulfillments[fulfillmentIndex];
                        if (fulfillment != null && fulfillment.FulfillmentId == fulfillmentId)
                        {
                            // RemoveAt shifts later items down, so the index advances only when
                            // nothing was removed; the same holds for entitlementIndex below.
                            entitlement.Fulfillments.RemoveAt(fulfillmentIndex);
                            removed++;
                        }
                        else
                        {
                            fulfillmentIndex++;
                        }
                    }
                    // A non-null list that was already empty also causes its entitlement to be
                    // removed, even when no fulfillment matched.
                    if (entitlement.Fulfillments.Count == 0)
                    {
                        RemoveAt(entitlementIndex);
                    }
                    else
                    {
                        entitlementIndex++;
                    }
                }
                else
                {
                    entitlementIndex++;
                }
            }
            return removed;
        }
    }
}
