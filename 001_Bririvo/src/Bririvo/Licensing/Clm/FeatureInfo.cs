/*
 * Holds the usage figures for one licensed feature: name, version, expiry, counts and an attached
 * Users collection. It has the same value semantics as its sibling record types. CompareTo orders
 * instances field by field, and Equals and the operators rely on it. Clone copies the Users
 * collection through its own Clone instead of sharing it. XmlElement orders fix the serialized
 * element sequence.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRoot(Namespace="urn:com.bririvo:clm/libclm")]
	public class FeatureInfo: ICloneable,
							  IComparable<FeatureInfo>
	{
		private string featureName;
		
		private string featureVersion;
		
		private DateTime? expirationDate;
		
		/// <summary>
		/// Starts at -1 from the constructor, as do the three in-use counters below.
		/// </summary>
		private int count;
		
		private int totalLicensesInUse;
		
		private int floatLicensesInUse;
		
		private int borrowedLicensesInUse;
		
		/// <summary>
		/// The only reference-typed member besides the strings. Clone and CompareTo handle it
		/// separately from the plain fields.
		/// </summary>
		private Users users;
		
		/// <summary>
		/// Orders 0 to 7 set the element order for XmlSerializer. Every serialized member needs an
		/// Order value once one has it.
		/// </summary>
		[XmlElement(Order=0)]
		public string FeatureName
		{
			get
			{
				return this.featureName;
					
			}
			set
			{
				this.featureName = value;
				return;
					
			}
		}
		
		[XmlElement(Order=1)]
		public string FeatureVersion
		{
			get
			{
				return this.featureVersion;
					
			}
			set
			{
				this.featureVersion = value;
				return;
					
			}
		}
		
		[XmlElement(Order=2)]
		public DateTime? ExpirationDate
		{
			get
			{
				return this.expirationDate;
					
			}
			set
			{
				this.expirationDate = value;
				return;
					
			}
		}
		
		[XmlElement(Order=3)]
		public int Count
		{
			get
			{
				return this.count;
					
			}
			set
			{
				this.count = value;
				return;
					
			}
		}
		
		[XmlElement(Order=4)]
		public int TotalLicensesInUse
		{
			get
			{
				return this.totalLicensesInUse;
					
			}
			set
			{
				this.totalLicensesInUse = value;
				return;
					
			}
		}
		
		[XmlElement(Order=5)]
		public int FloatLicensesInUse
		{
			get
			{
				return this.floatLicensesInUse;
					
			}
			set
			{
				this.floatLicensesInUse = value;
				return;
					
			}
		}
		
		[XmlElement(Order=6)]
		public int BorrowedLicensesInUse
		{
			get
			{
				return this.borrowedLicensesInUse;
					
			}
			set
			{
				this.borrowedLicensesInUse = value;
				return;
					
			}
		}
		
		[XmlElement(Order=7)]
		public Users Users
		{
			get
			{
				return this.users;
					
			}
			set
			{
				this.users = value;
				return;
					
			}
		}
		
		/// <summary>
		/// XmlSerializer builds objects through this constructor, so these values remain for any
		/// element missing from the input. expirationDate is MinValue rather than null, and users
		/// stays null.
		/// </summary>
		public FeatureInfo()
		{
			this.expirationDate = DateTime.MinValue;
			this.count = -1;
			this.totalLicensesInUse = -1;
			this.floatLicensesInUse = -1;
			this.borrowedLicensesInUse = -1;
		}
		
		/// <summary>
		/// Copies the value fields directly. Users is cloned rather than shared, so changing the
		/// copy's list leaves the original's alone. A null users stays null in the copy.
		/// </summary>
		public virtual object Clone()
		{
			FeatureInfo featureInfo;
			featureInfo = new FeatureInfo();
			featureInfo.featureName = this.featureName;
			featureInfo.featureVersion = this.featureVersion;
			featureInfo.expirationDate = this.expirationDate;
			featureInfo.count = this.count;
			featureInfo.totalLicensesInUse = this.totalLicensesInUse;
			featureInfo.floatLicensesInUse = this.floatLicensesInUse;
			featureInfo.borrowedLicensesInUse = this.borrowedLicensesInUse;
			if (!object.ReferenceEquals(this.users, null))
			{
				featureInfo.users = (Users)this.users.Clone();
			}
			return featureInfo;
		}
		
		/// <summary>
		/// Null-safe entry point: two nulls compare equal, a null sorts first, and otherwise
		/// CompareTo decides.
		/// </summary>
		public static int Compare(FeatureInfo objA, FeatureInfo objB)
		{
			int result;
			if (object.ReferenceEquals(objA, null) && object.ReferenceEquals(objB, null))
			{
				result = 0;
			}
			else if (object.ReferenceEquals(objA, null))
			{
				result = -1;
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
		
		/// <summary>
		/// Checks name, version, expiry and the four counts in order and stops at the first
		/// difference. Strings compare ordinally with null first, and the integer counts by
		/// subtraction: a count of 10 against 4 returns 6.
		/// </summary>
		public virtual int CompareTo(FeatureInfo other)
		{
			int result;
			if (object.ReferenceEquals(other, null) == true)
			{
				// Callers holding possible nulls should use the static Compare.
				throw new ArgumentNullException("other");
			}
			result = string.Compare(this.featureName, other.featureName, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.featureVersion, other.featureVersion, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			// Null sorts before any date, but a default instance holds MinValue here rather than
			// null.
			result = Nullable.Compare(this.expirationDate, other.expirationDate);
			if (result != 0)
			{
				return result;
			}
			result = this.count - other.count;
			if (result != 0)
			{
				return result;
			}
			result = this.totalLicensesInUse - other.totalLicensesInUse;
			if (result != 0)
			{
				return result;
			}
			result = this.floatLicensesInUse - other.floatLicensesInUse;
			if (result != 0)
			{
				return result;
			}
			result = this.borrowedLicensesInUse - other.borrowedLicensesInUse;
			if (result != 0)
			{
				return result;
			}
			// Users is compared last and delegated to CloneableList<User>.Compare, so its result
			// is returned as is.
			result = CloneableList<User>.Compare(this.users, other.users);
			return result;
		}
		
		/// <summary>
		/// Requires the exact FeatureInfo type, so a subclass instance never compares equal.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			bool result;
			if (obj == null || obj.GetType() != typeof(FeatureInfo))
			{
				result = false;
			}
			else
			{
				result = this.CompareTo(obj as FeatureInfo) == 0;
			}
			return result;
		}
		
		/// <summary>
		/// XORs the field hashes, skipping null strings, an empty expiry and a null users list.
		/// </summary>
		public override int GetHashCode()
		{
			int hash;
			hash = 0;
			if (this.featureName != null)
			{
				hash = hash ^ this.featureName.GetHashCode();
			}
			if (this.featureVersion != null)
			{
				hash = hash ^ this.featureVersion.GetHashCode();
			}
			if (this.expirationDate.HasValue)
			{
				hash = hash ^ this.expirationDate.Value.GetHashCode();
			}
			hash = hash ^ this.count.GetHashCode();
			hash = hash ^ this.totalLicensesInUse.GetHashCode();
			hash = hash ^ this.floatLicensesInUse.GetHashCode();
			hash = hash ^ this.borrowedLicensesInUse.GetHashCode();
			if ((this.users != null))
			{
				Users users;
				users = this.users;
				// Hashes users through the CloneableList<User> view, the same type CompareTo uses
				// to compare them.
				hash = hash ^ ((CloneableList<User>)users).GetHashCode();
			}
			return hash;
		}
		
		/// <summary>
		/// Identical references, including two nulls, give true; a single null gives false;
		/// otherwise Equals decides.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator ==(FeatureInfo o1, FeatureInfo o2)
		{
			bool result;
			if (object.ReferenceEquals(o1, o2) != true)
			{
				if ((object.ReferenceEquals(o1, null) != true) && (object.ReferenceEquals(o2, null) != true))
				{
					result = o1.Equals(o2);
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Mirrors ==, so the two operators always return opposite results for the same pair.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(FeatureInfo o1, FeatureInfo o2)
		{
			bool result;
			if (object.ReferenceEquals(o1, o2) == true)
			{
				result = false;
			}
			else if (object.ReferenceEquals(o1, null) || object.ReferenceEquals(o2, null))
			{
				result = true;
			}
			else
			{
				result = !o1.Equals(o2);
			}
			return result;
		}
		
		/// <summary>
		/// A null o1 always yields false. A non-null o1 against a null o2 makes CompareTo throw
		/// ArgumentNullException.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator <(FeatureInfo o1, FeatureInfo o2)
		{
			bool result;
			if (o1 != null && o1.CompareTo(o2) < 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Null handling matches the &lt; operator.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator >(FeatureInfo o1, FeatureInfo o2)
		{
			bool result;
			if (o1 != null && o1.CompareTo(o2) > 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
