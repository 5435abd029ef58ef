/*
 * Holds one license feature record (Increment) and a list type of them (Increments) that can be
 * deep-copied, ordered and compared by value. The properties are plain wrappers over private
 * fields, and XmlElement Order fixes the element sequence when a record is XML-serialized.
 * CompareTo walks the fields in a fixed order and returns at the first difference. Equals and the
 * == and != operators reduce to that comparison, while < and > call it directly. Increments
 * inherits list comparison and element-wise cloning from CloneableList and overrides Clone only so
 * the copy stays an Increments.
 */
using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    /// <summary>
    /// FeatureName: Name of the desired license
    /// FeatureVersion: Version number of desired license
    /// Count: The licenses count
    /// ExpirationDate: The expiration date of the licenses
    /// Issued: When the feature issued
    /// Start: When the license becomes valid
    /// Notice: Notice text of the feature
    /// Queried: When the feature was queried
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Increment : System.ICloneable,
        IComparable<Increment>
    {
        private string featureName;
        private string featureVersion;
        private int count;
        /// <summary>
        /// Nullable, but the constructor starts it at DateTime.MinValue rather than null, so a new
        /// Increment sorts after one whose expiration was set to null.
        /// </summary>
        private DateTime? expirationDate;
        private DateTime? issued;
        private DateTime? start;
        private string notice;
        /// <summary>
        /// Not nullable, so it defaults to DateTime.MinValue; it is never skipped in hashing and is
        /// the final tie-breaker in CompareTo.
        /// </summary>
        private DateTime queried;

        [XmlElement(Order = 0)]
        public string FeatureName
        {
            set { this.featureName = value; }
            get { return this.featureName; }
        }

        [XmlElement(Order = 1)]
        public string FeatureVersion
        {
            set { this.featureVersion = value; }
            get { return this.featureVersion; }
        }

        [XmlElement(Order = 2)]
        public int Count
        {
            set { this.count = value; }
            get { return this.count; }
        }

        [XmlElement(Order = 3)]
        public DateTime? ExpirationDate
        {
            set { this.expirationDate = value; }
            get { return this.expirationDate; }
        }

        [XmlElement(Order = 4)]
        public DateTime? Issued
        {
            set { this.issued = value; }
            get { return this.issued; }
        }

        [XmlElement(Order = 5)]
        public DateTime? Start
        {
            set { this.start = value; }
            get { return this.start; }
        }

        [XmlElement(Order = 6)]
        public string Notice
        {
            set { this.notice = value; }
            get { return this.notice; }
        }

        [XmlElement(Order = 7)]
        public DateTime Queried
        {
            set { this.queried = value; }
            get { return this.queried; }
        }

        public Increment()
        {
            // Starting at MinValue means a record whose ExpirationDate is never assigned still
            // carries a value and takes the DateTime.Compare path in CompareTo.
            this.expirationDate = DateTime.MinValue;
        }

        /// <summary>
        /// Field-by-field copy; strings are immutable and DateTime? is a value type, so the copy
        /// shares no mutable state with the original.
        /// </summary>
        public virtual object Clone()
        {
            Increment clone;

            clone = new Increment();
            clone.featureName = this.featureName;
            clone.featureVersion = this.featureVersion;
            clone.count = this.count;
            clone.expirationDate = this.expirationDate;
            clone.issued = this.issued;
            clone.start = this.start;
            clone.notice = this.notice;
            clone.queried = this.queried;

            return clone;
        }

        /// <summary>
        /// A null record sorts before any non-null one, and two nulls are equal; only when both are
        /// present does it call CompareTo.
        /// </summary>
        public static int Compare(Increment objA, Increment objB)
        {
            int result;

            if (object.ReferenceEquals(objA, null))
            {
                if (object.ReferenceEquals(objB, null))
                {
                    result = 0;
                }
                else
                {
                    result = -1;
                }
            }
            else if (object.ReferenceEquals(objB, null))
            {
                result = 1;
            }
            else
            {
                result = objA.CompareTo(objB);
            }
            return result;
        }

        // other must not be null!
        public virtual int CompareTo(Increment other)
        {
            int result;
            int compare;

            if (object.ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }
            // Ordinal comparison is culture-independent; a null string sorts before any non-null
            // one.
            compare = String.Compare(
            featureName, other.featureName,
            StringComparison.Ordinal);
            if (compare != 0)
            {
                return compare;
            }

            compare = String.Compare(
            featureVersion, other.featureVersion,
            StringComparison.Ordinal);
            if (compare != 0)
            {
                return compare;
            }

            // The count difference is returned as-is, e.g. 5 against 3 gives 2, so callers should
            // test only the sign.
            compare = this.count
             - other.count;
            if (compare != 0)
            {
                return compare;
            }

            // For each optional date, a null value sorts before a set one, e.g. null against
            // MinValue gives -1; when both are set, DateTime.Compare decides.
            if (this.expirationDate == null && other.expirationDate == null)
            {
                compare = 0;
            }
            else if (this.expirationDate == null)
            {
                compare = -1;
            }
            else if (other.expirationDate == null)
            {
                compare = 1;
            }
            else
            {
                compare = DateTime.Compare(
                    this.expirationDate.Value, other.expirationDate.Value);
            }
            if (compare != 0)
            {
                return compare;
            }

            if (this.issued == null && other.issued == null)
            {
                compare = 0;
            }
            else if (this.issued == null)
            {
                compare = -1;
            }
            else if (other.issued == null)
            {
                compare = 1;
            }
            else
            {
                compare = DateTime.Compare(
                    this.issued.Value, other.issued.Value);
            }
            if (compare != 0)
            {
                return compare;
            }

            if (this.start == null && other.start == null)
            {
                compare = 0;
            }
            else if (this.start == null)
            {
                compare = -1;
            }
            else if (other.start == null)
            {
                compare = 1;
            }
            else
            {
                compare = DateTime.Compare(
                    this.start.Value, other.start.Value);
            }
            if (compare != 0)
            {
                return compare;
            }

            compare = String.Compare(
            notice, other.notice,
            StringComparison.Ordinal);
            if (compare != 0)
            {
                return compare;
            }

            // Queried is the last tie-breaker, so two records equal in every other field still
            // differ if they were queried at different times.
            compare = DateTime.Compare(
                this.queried, other.queried);

            result = compare;

            return result;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type check: an argument whose runtime type derives from Increment is rejected
            // even if its fields match.
            if (obj.GetType() != typeof(Increment))
            {
                return false;
            }
            return (CompareTo(obj as Increment) == 0);
        }

        /// <summary>
        /// XOR over the same fields CompareTo uses, skipping null references, so records equal
        /// under CompareTo get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = 0;

            if (featureName != null)
            {
                hashcode ^= featureName.GetHashCode();
            }

            if (featureVersion != null)
            {
                hashcode ^= featureVersion.GetHashCode();
            }

            hashcode ^= count.GetHashCode();

            if (expirationDate != null)
            {
                hashcode ^= expirationDate.Value.GetHashCode();
            }

            if (issued != null)
            {
                hashcode ^= issued.Value.GetHashCode();
            }

            if (start != null)
            {
                hashcode ^= start.Value.GetHashCode();
            }

            if (notice != null)
            {
                hashcode ^= notice.GetHashCode();
            }

            hashcode ^= queried.GetHashCode();

            return hashcode;
        }

        public static bool operator ==(Increment o1, Increment o2)
        {
            if (object.ReferenceEquals(o1, o2))
            {
                return true;
            }
            // Casting to object forces a reference comparison and avoids recursing into this
            // operator.
            if (((object)o1 == null) || ((object)o2 == null))
            {
                return false;
            }
            return o1.Equals(o2);
        }

        public static bool operator !=(Increment o1, Increment o2)
        {
            if (object.ReferenceEquals(o1, o2))
            {
                return false;
            }
            if (((object)o1 == null) || ((object)o2 == null))
            {
                return true;
            }
            return !o1.Equals(o2);
        }

        public static bool operator <(Increment o1, Increment o2)
        {
            // A null left side yields false; a null right side reaches CompareTo and throws
            // ArgumentNullException.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        public static bool operator >(Increment o1, Increment o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Increments : CloneableList<Increment>
    {
        /// <summary>
        /// Copies through SuperClone so the result is an Increments rather than a plain
        /// CloneableList&lt;Increment&gt;, with each element copied by Increment.Clone.
        /// </summary>
        public override object Clone()
        {
            return SuperClone<Increments>();
        }
    }
}
