#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Fulfillment : ICloneable, IComparable<Fulfillment>
    {
        private ClmTrust trustFlags;
        private int countHybrid;
        private int countHybridOverdraft;
        private int countConcurrent;
        private int countConcurrentOverdraft;
        private int countActivatable;
        private int countActivatableOverdraft;
        private int countBorrowed;
        private string productId;
        private string productVersion;
        private string fulfillmentId;
        private string activationId;
        private string entitlementId;
        private DateTime? expirationDate;
        private ClmFulfillmentKind fulfillmentKind;
        private Increments increments;
        private Users borrowingUsers;
        private bool isDisabled;
        private string licenseType;
        private string licenseModel;
        private string platform;
        private string hostName;
        private string swVersion;
        private string versionLimit;
        private string urlFnoServices;
        private DateTime queried;

        public Fulfillment()
        {
            fulfillmentKind = ClmFulfillmentKind.Unknown;
        }

        [XmlElement(Order = 0)]
        public ClmTrust TrustFlags
        {
            get { return trustFlags; }
            set { trustFlags = value; }
        }

        [XmlElement(Order = 1)]
        public int CountHybrid
        {
            get { return countHybrid; }
            set { countHybrid = value; }
        }

        [XmlElement(Order = 2)]
        public int CountHybridOverdraft
        {
            get { return countHybridOverdraft; }
            set { countHybridOverdraft = value; }
        }

        [XmlElement(Order = 3)]
        public int CountConcurrent
        {
            get { return countConcurrent; }
            set { countConcurrent = value; }
        }

        [XmlElement(Order = 4)]
        public int CountConcurrentOverdraft
        {
            get { return countConcurrentOverdraft; }
            set { countConcurrentOverdraft = value; }
        }

        [XmlElement(Order = 5)]
        public int CountActivatable
        {
            get { return countActivatable; }
            set { countActivatable = value; }
        }

        [XmlElement(Order = 6)]
        public int CountActivatableOverdraft
        {
            get { return countActivatableOverdraft; }
            set { countActivatableOverdraft = value; }
        }

        [XmlElement(Order = 7)]
        public int CountBorrowed
        {
            get { return countBorrowed; }
            set { countBorrowed = value; }
        }

        [XmlElement(Order = 8)]
        public string ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        [XmlElement(Order = 9)]
        public string ProductVersion
        {
            get { return productVersion; }
            set { productVersion = value; }
        }

        [XmlElement(Order = 10)]
        public string FulfillmentId
        {
            get { return fulfillmentId; }
            set { fulfillmentId = value; }
        }

        [XmlElement(Order = 11)]
        public string ActivationId
        {
            get { return activationId; }
            set { activationId = value; }
        }

        [XmlElement(Order = 12)]
        public string EntitlementId
        {
            get { return entitlementId; }
            set { entitlementId = value; }
        }

        [XmlElement(Order = 13)]
        public DateTime? ExpirationDate
        {
            get { return expirationDate; }
            set { expirationDate = value; }
        }

        [XmlElement(Order = 14)]
        public ClmFulfillmentKind FulfillmentKind
        {
            get { return fulfillmentKind; }
            set { fulfillmentKind = value; }
        }

        [XmlElement(Order = 15)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Increments Increments
        {
            get { return increments; }
            set { increments = value; }
        }

        [XmlElement(Order = 16)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Users BorrowingUsers
        {
            get { return borrowingUsers; }
            set { borrowingUsers = value; }
        }

        [XmlElement(Order = 17)]
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { isDisabled = value; }
        }

        [XmlElement(Order = 18)]
        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        [XmlElement(Order = 19)]
        public string LicenseModel
        {
            get { return licenseModel; }
            set { licenseModel = value; }
        }

        [XmlElement(Order = 20)]
        public string Platform
        {
            get { return platform; }
            set { platform = value; }
        }

        [XmlElement(Order = 21)]
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        [XmlElement(Order = 22)]
        public string SWVersion
        {
            get { return swVersion; }
            set { swVersion = value; }
        }

        [XmlElement(Order = 23)]
        public string VersionLimit
        {
            get { return versionLimit; }
            set { versionLimit = value; }
        }

        [XmlElement(Order = 24)]
        public string UrlFNOServices
        {
            get { return urlFnoServices; }
            set { urlFnoServices = value; }
        }

        [XmlElement(Order = 25)]
        public DateTime Queried
        {
            get { return queried; }
            set { queried = value; }
        }

        public virtual object Clone()
        {
            Fulfillment copy = new Fulfillment();
            copy.trustFlags = trustFlags;
            copy.countHybrid = countHybrid;
            copy.countHybridOverdraft = countHybridOverdraft;
            copy.countConcurrent = countConcurrent;
            copy.countConcurrentOverdraft = countConcurrentOverdraft;
            copy.countActivatable = countActivatable;
            copy.countActivatableOverdraft = countActivatableOverdraft;
            copy.countBorrowed = countBorrowed;
            copy.productId = productId;
            copy.productVersion = productVersion;
            copy.fulfillmentId = fulfillmentId;
            copy.activationId = activationId;
            copy.entitlementId = entitlementId;
            copy.expirationDate = expirationDate;
            copy.fulfillmentKind = fulfillmentKind;
            if (increments != null)
            {
                copy.increments = (Increments)increments.Clone();
            }
            if (borrowingUsers != null)
            {
                copy.borrowingUsers = (Users)borrowingUsers.Clone();
            }
            copy.isDisabled = isDisabled;
            copy.licenseType = licenseType;
            copy.licenseModel = licenseModel;
            copy.platform = platform;
            copy.hostName = hostName;
            copy.swVersion = swVersion;
            copy.versionLimit = versionLimit;
            copy.urlFnoServices = urlFnoServices;
            copy.queried = queried;
            return copy;
        }

        public static int Compare(Fulfillment objA, Fulfillment objB)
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

        public static int CompareByEntitlementID(Fulfillment o1, Fulfillment o2)
        {
            if (ReferenceEquals(o1, null))
            {
                throw new ArgumentNullException("o1");
            }
            if (ReferenceEquals(o2, null))
            {
                throw new ArgumentNullException("o2");
            }
            return string.Compare(o1.entitlementId, o2.entitlementId, StringComparison.Ordinal);
        }

        public virtual int CompareTo(Fulfillment other)
        {
            if (ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }

            int result = (int)trustFlags - (int)other.trustFlags;
            if (result != 0) return result;
            result = countHybrid - other.countHybrid;
            if (result != 0) return result;
            result = countHybridOverdraft - other.countHybridOverdraft;
            if (result != 0) return result;
            result = countConcurrent - other.countConcurrent;
            if (result != 0) return result;
            result = countConcurrentOverdraft - other.countConcurrentOverdraft;
            if (result != 0) return result;
            result = countActivatable - other.countActivatable;
            if (result != 0) return result;
            result = countActivatableOverdraft - other.countActivatableOverdraft;
            if (result != 0) return result;
            result = countBorrowed - other.countBorrowed;
            if (result != 0) return result;
            result = string.Compare(productId, other.productId, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(productVersion, other.productVersion, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(fulfillmentId, other.fulfillmentId, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(activationId, other.activationId, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(entitlementId, other.entitlementId, StringComparison.Ordinal);
            if (result != 0) return result;
            result = Nullable.Compare(expirationDate, other.expirationDate);
            if (result != 0) return result;
            result = (int)fulfillmentKind - (int)other.fulfillmentKind;
            if (result != 0) return result;
            result = CloneableList<Increment>.Compare(increments, other.increments);
            if (result != 0) return result;
            result = CloneableList<User>.Compare(borrowingUsers, other.borrowingUsers);
            if (result != 0) return result;
            result = isDisabled.CompareTo(other.isDisabled);
            if (result != 0) return result;
            result = string.Compare(licenseType, other.licenseType, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(licenseModel, other.licenseModel, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(platform, other.platform, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(hostName, other.hostName, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(swVersion, other.swVersion, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(versionLimit, other.versionLimit, StringComparison.Ordinal);
            if (result != 0) return result;
            result = string.Compare(urlFnoServices, other.urlFnoServices, StringComparison.Ordinal);
            if (result != 0) return result;
            return DateTime.Compare(queried, other.queried);
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(Fulfillment))
            {
                return false;
            }
            return CompareTo(obj as Fulfillment) == 0;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash ^= trustFlags.GetHashCode();
            hash ^= countHybrid.GetHashCode();
            hash ^= countHybridOverdraft.GetHashCode();
            hash ^= countConcurrent.GetHashCode();
            hash ^= countConcurrentOverdraft.GetHashCode();
            hash ^= countActivatable.GetHashCode();
            hash ^= countActivatableOverdraft.GetHashCode();
            hash ^= countBorrowed.GetHashCode();
            if (productId != null) hash ^= productId.GetHashCode();
            if (productVersion != null) hash ^= productVersion.GetHashCode();
            if (fulfillmentId != null) hash ^= fulfillmentId.GetHashCode();
            if (activationId != null) hash ^= activationId.GetHashCode();
            if (entitlementId != null) hash ^= entitlementId.GetHashCode();
            if (expirationDate.HasValue) hash ^= expirationDate.Value.GetHashCode();
            hash ^= fulfillmentKind.GetHashCode();
            if (increments != null) hash ^= increments.GetHashCode();
            if (borrowingUsers != null) hash ^= borrowingUsers.GetHashCode();
            hash ^= isDisabled.GetHashCode();
            if (licenseType != null) hash ^= licenseType.GetHashCode();
            if (licenseModel != null) hash ^= licenseModel.GetHashCode();
            if (platform != null) hash ^= platform.GetHashCode();
            if (hostName != null) hash ^= hostName.GetHashCode();
            if (swVersion != null) hash ^= swVersion.GetHashCode();
            if (versionLimit != null) hash ^= versionLimit.GetHashCode();
            if (urlFnoServices != null) hash ^= urlFnoServices.GetHashCode();
            hash ^= queried.GetHashCode();
            return hash;
        }

        public static bool operator ==(Fulfillment o1, Fulfillment o2)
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

        public static bool operator !=(Fulfillment o1, Fulfillment o2)
        {
            return !(o1 == o2);
        }

        public static bool operator <(Fulfillment o1, Fulfillment o2)
        {
            return o1 != null && o1.CompareTo(o2) < 0;
        }

        public static bool operator >(Fulfillment o1, Fulfillment o2)
        {
            return o1 != null && o1.CompareTo(o2) > 0;
        }
    }
}
