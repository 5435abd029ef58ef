/*
 * Models an entitlement as an id plus a list of fulfillments, serialized as XML in the
 * urn:com.bririvo:clm/libclm namespace. Cloning copies the id and clones the list. Compare,
 * CompareTo, Equals and the operators all reduce to one ordering: ordinal id first, then the
 * fulfillment lists.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Entitlement : ICloneable, IComparable<Entitlement>
    {
        private string entitlementId;
        private Fulfillments fulfillments;

        public Entitlement()
        {
        }

        /// <summary>
        /// XmlSerializer writes elements in ascending Order, so the id always precedes the
        /// fulfillments; renumbering changes the XML layout.
        /// </summary>
        [XmlElement(Order = 0)]
        public string EntitlementId
        {
            get { return entitlementId; }
            set { entitlementId = value; }
        }

        [XmlElement(Order = 1)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Fulfillments Fulfillments
        {
            get { return fulfillments; }
            set { fulfillments = value; }
        }

        public virtual object Clone()
        {
            Entitlement copy = new Entitlement();
            copy.entitlementId = entitlementId;
            if (fulfillments != null)
            {
                // Cloning the list keeps the copy from sharing one Fulfillments instance with the
                // original; a null list stays null.
                copy.fulfillments = (Fulfillments)fulfillments.Clone();
            }
            return copy;
        }

        /// <summary>
        /// Null-tolerant wrapper around CompareTo: null sorts before any entitlement, and two nulls
        /// compare equal.
        /// </summary>
        public static int Compare(Entitlement objA, Entitlement objB)
        {
            if (ReferenceEquals(objA, null) && ReferenceEquals(objB, null))
            {
                return 0;
            }
            if (ReferenceEquals(objA, null))
            {
                return -1;
            }
            if (ReferenceEquals(objB, null))
            {
                return 1;
            }
            return objA.CompareTo(objB);
        }

        public virtual int CompareTo(Entitlement other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }
            int result = string.Compare(entitlementId, other.entitlementId, StringComparison.Ordinal);
            if (result != 0)
            {
                return result;
            }
            // Reached only when the ids are ordinally equal, so the fulfillment lists break the
            // tie.
            return CloneableList<Fulfillment>.Compare(fulfillments, other.fulfillments);
        }

        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a derived class never equals an
            // Entitlement, even with identical data.
            if (obj == null || obj.GetType() != typeof(Entitlement))
            {
                return false;
            }
            return CompareTo(obj as Entitlement) == 0;
        }

        public override int GetHashCode()
        {
            // Null fields add nothing to the XOR, so an entitlement with no id and no list hashes
            // to 0.
            int hash = 0;
            if (entitlementId != null) hash ^= entitlementId.GetHashCode();
            if (fulfillments != null) hash ^= fulfillments.GetHashCode();
            return hash;
        }

        public static bool operator ==(Entitlement o1, Entitlement o2)
        {
            if (ReferenceEquals(o1, o2))
            {
                return true;
            }
            if ((object)o1 == null || (object)o2 == null)
            {
                return false;
            }
            return o1.Equals(o2);
        }

        public static bool operator !=(Entitlement o1, Entitlement o2)
        {
            return !(o1 == o2);
        }

        public static bool operator <(Entitlement o1, Entitlement o2)
        {
            // A null left side yields false; a non-null left side with a null right side throws
            // ArgumentNullException from CompareTo.
            return o1 != null && o1.CompareTo(o2) < 0;
        }

        public static bool operator >(Entitlement o1, Entitlement o2)
        {
            return o1 != null && o1.CompareTo(o2) > 0;
        }
    }
}
