/*
 * Holds one licence activation record as an XML-serializable value object. Each property maps one
 * field, and its XmlElement order fixes that field's position in the XML. IsActivatable derives a
 * yes/no answer from the copy counts and the state. CompareTo defines a field-by-field ordering.
 * Equals, the static Compare and the equality and relational operators all go through CompareTo,
 * so two instances are equal exactly when every field matches.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// XmlRoot's namespace applies when an Activatable is serialized as the document root.
	/// Serializable also lets instances pass through binary formatters.
	/// </summary>
	[Serializable]
	[XmlRoot(Namespace="urn:com.bririvo:clm/libclm")]
	public class Activatable: ICloneable,
							  IComparable<Activatable>
	{
		private ClmLicenseKind licenseKind;
		
		private string activationId;
		
		private string entitlementId;
		
		private string entitlementDescription;
		
		private string productId;
		
		private string productVersion;
		
		private string upgrade;
		
		private string renew;
		
		private string upsell;
		
		/// <summary>
		/// The constructor sets this to -1, and IsActivatable then reports false until a positive
		/// count is assigned.
		/// </summary>
		private int numberOfCopies;
		
		/// <summary>
		/// Also starts at -1. IsActivatable only needs it to be zero or more, so 0 remaining still
		/// counts as activatable.
		/// </summary>
		private int numberOfRemainingCopies;
		
		private int maxOverdraft;
		
		/// <summary>
		/// Nullable, but the constructor stores DateTime.MinValue. A fresh instance therefore has a
		/// value rather than null, which changes how it orders and hashes.
		/// </summary>
		private DateTime? expirationDate;
		
		private string versionLimit;
		
		private ClmStateKind state;
		
		private string licenseModel;
		
		private string orderId;
		
		/// <summary>
		/// CompareTo checks this field last, after every other field.
		/// </summary>
		private DateTime queried;
		
		private bool allowVirtual;
		
		private DateTime? versionDate;
		
		/// <summary>
		/// Orders 0 to 19 fix the sequence in which XmlSerializer writes and expects elements. Once
		/// any member uses Order, every serialized member must have one, so a new property needs
		/// the next number.
		/// </summary>
		[XmlElement(Order=0)]
		public ClmLicenseKind LicenseKind
		{
			get
			{
				return this.licenseKind;
					
			}
			set
			{
				this.licenseKind = value;
				return;
					
			}
		}
		
		[XmlElement(Order=1)]
		public string ActivationId
		{
			get
			{
				return this.activationId;
					
			}
			set
			{
				this.activationId = value;
				return;
					
			}
		}
		
		[XmlElement(Order=2)]
		public string EntitlementId
		{
			get
			{
				return this.entitlementId;
					
			}
			set
			{
				this.entitlementId = value;
				return;
					
			}
		}
		
		[XmlElement(Order=3)]
		public string EntitlementDescription
		{
			get
			{
				return this.entitlementDescription;
					
			}
			set
			{
				this.entitlementDescription = value;
				return;
					
			}
		}
		
		[XmlElement(Order=4)]
		public string ProductId
		{
			get
			{
				return this.productId;
					
			}
			set
			{
				this.productId = value;
				return;
					
			}
		}
		
		[XmlElement(Order=5)]
		public string ProductVersion
		{
			get
			{
				return this.productVersion;
					
			}
			set
			{
				this.productVersion = value;
				return;
					
			}
		}
		
		[XmlElement(Order=6)]
		public string Upgrade
		{
			get
			{
				return this.upgrade;
					
			}
			set
			{
				this.upgrade = value;
				return;
					
			}
		}
		
		[XmlElement(Order=7)]
		public string Renew
		{
			get
			{
				return this.renew;
					
			}
			set
			{
				this.renew = value;
				return;
					
			}
		}
		
		[XmlElement(Order=8)]
		public string Upsell
		{
			get
			{
				return this.upsell;
					
			}
			set
			{
				this.upsell = value;
				return;
					
			}
		}
		
		[XmlElement(Order=9)]
		public int NumberOfCopies
		{
			get
			{
				return this.numberOfCopies;
					
			}
			set
			{
				this.numberOfCopies = value;
				return;
					
			}
		}
		
		[XmlElement(Order=10)]
		public int NumberOfRemainingCopies
		{
			get
			{
				return this.numberOfRemainingCopies;
					
			}
			set
			{
				this.numberOfRemainingCopies = value;
				return;
					
			}
		}
		
		[XmlElement(Order=11)]
		public int MaxOverdraft
		{
			get
			{
				return this.maxOverdraft;
					
			}
			set
			{
				this.maxOverdraft = value;
				return;
					
			}
		}
		
		[XmlElement(Order=12)]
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
		
		[XmlElement(Order=13)]
		public string VersionLimit
		{
			get
			{
				return this.versionLimit;
					
			}
			set
			{
				this.versionLimit = value;
				return;
					
			}
		}
		
		[XmlElement(Order=14)]
		public ClmStateKind State
		{
			get
			{
				return this.state;
					
			}
			set
			{
				this.state = value;
				return;
					
			}
		}
		
		[XmlElement(Order=15)]
		public string LicenseModel
		{
			get
			{
				return this.licenseModel;
					
			}
			set
			{
				this.licenseModel = value;
				return;
					
			}
		}
		
		[XmlElement(Order=16)]
		public string OrderId
		{
			get
			{
				return this.orderId;
					
			}
			set
			{
				this.orderId = value;
				return;
					
			}
		}
		
		[XmlElement(Order=17)]
		public DateTime Queried
		{
			get
			{
				return this.queried;
					
			}
			set
			{
				this.queried = value;
				return;
					
			}
		}
		
		[XmlElement(Order=18)]
		public bool AllowVirtual
		{
			// U1 marshals the bool as a single byte when it crosses an interop boundary.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return this.allowVirtual;
					
			}
			[param:
			System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)
			]
			set
			{
				this.allowVirtual = value;
				return;
					
			}
		}
		
		[XmlElement(Order=19)]
		public DateTime? VersionDate
		{
			get
			{
				return this.versionDate;
					
			}
			set
			{
				this.versionDate = value;
				return;
					
			}
		}
		
		/// <summary>
		/// XmlIgnore keeps this computed value out of the serialized form.
		/// </summary>
		[XmlIgnore()]
		public bool IsActivatable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result;
				// A fresh instance fails here because both counts start at -1. With 5 copies, 0
				// remaining and state Unknown, the result is true.
				if (this.numberOfCopies > 0 && this.numberOfRemainingCopies >= 0
					&& this.state != ClmStateKind.Obsolete
					&& this.state != ClmStateKind.Inactive)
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
		
		/// <summary>
		/// XmlSerializer builds objects through this constructor before it assigns the elements it
		/// finds. These defaults therefore remain for any element missing from the input.
		/// </summary>
		public Activatable()
		{
			this.licenseKind = ClmLicenseKind.Unknown;
			this.numberOfCopies = -1;
			this.numberOfRemainingCopies = -1;
			this.maxOverdraft = 0;
			this.expirationDate = DateTime.MinValue;
			this.state = ClmStateKind.Unknown;
			this.queried = DateTime.MinValue;
			this.allowVirtual = false;
			this.versionDate = DateTime.MinValue;
		}
		
		/// <summary>
		/// Copies all twenty fields into a new Activatable, so later assignments on either object
		/// never affect the other. It always builds the base type, so a subclass must override this
		/// to clone as itself.
		/// </summary>
		public virtual object Clone()
		{
			Activatable activatable;
			activatable = new Activatable();
			activatable.licenseKind = this.licenseKind;
			activatable.activationId = this.activationId;
			activatable.entitlementId = this.entitlementId;
			activatable.entitlementDescription = this.entitlementDescription;
			activatable.productId = this.productId;
			activatable.productVersion = this.productVersion;
			activatable.upgrade = this.upgrade;
			activatable.renew = this.renew;
			activatable.upsell = this.upsell;
			activatable.numberOfCopies = this.numberOfCopies;
			activatable.numberOfRemainingCopies = this.numberOfRemainingCopies;
			activatable.maxOverdraft = this.maxOverdraft;
			activatable.expirationDate = this.expirationDate;
			activatable.versionLimit = this.versionLimit;
			activatable.state = this.state;
			activatable.licenseModel = this.licenseModel;
			activatable.orderId = this.orderId;
			activatable.queried = this.queried;
			activatable.allowVirtual = this.allowVirtual;
			activatable.versionDate = this.versionDate;
			return activatable;
		}
		
		/// <summary>
		/// Null-tolerant wrapper around CompareTo. Two nulls are equal, and a null sorts before any
		/// instance.
		/// </summary>
		public static int Compare(Activatable objA, Activatable objB)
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
		/// Compares the fields in declaration order, except that queried comes last, and returns at
		/// the first difference. Only the sign of the result matters to callers, not its size.
		/// </summary>
		public virtual int CompareTo(Activatable other)
		{
			int result;
			// Callers that may hold nulls should use the static Compare instead.
			if (object.ReferenceEquals(other, null) == true)
			{
				throw new ArgumentNullException("other");
			}
			// Enum values are compared through their integer values. Integer fields are subtracted
			// the same way below: 5 copies against 3 gives 2.
			result = (int)this.licenseKind - (int)other.licenseKind;
			if (result != 0)
			{
				return result;
			}
			// Ordinal comparison is case-sensitive and ignores culture, and a null string sorts
			// before any string.
			result = string.Compare(this.activationId, other.activationId, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.entitlementId, other.entitlementId, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.entitlementDescription, other.entitlementDescription, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.productId, other.productId, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.productVersion, other.productVersion, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.upgrade, other.upgrade, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.renew, other.renew, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.upsell, other.upsell, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = this.numberOfCopies - other.numberOfCopies;
			if (result != 0)
			{
				return result;
			}
			result = this.numberOfRemainingCopies - other.numberOfRemainingCopies;
			if (result != 0)
			{
				return result;
			}
			result = this.maxOverdraft - other.maxOverdraft;
			if (result != 0)
			{
				return result;
			}
			// Nullable.Compare puts null before any value, but a default instance holds MinValue
			// here rather than null.
			result = Nullable.Compare(this.expirationDate, other.expirationDate);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.versionLimit, other.versionLimit, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = (int)this.state - (int)other.state;
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.licenseModel, other.licenseModel, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			result = string.Compare(this.orderId, other.orderId, StringComparison.Ordinal);
			if (result != 0)
			{
				return result;
			}
			// false sorts before true.
			if (this.allowVirtual != other.allowVirtual)
			{
				return this.allowVirtual ? 1 : -1;
			}
			result = Nullable.Compare(this.versionDate, other.versionDate);
			if (result != 0)
			{
				return result;
			}
			// Because queried breaks the final tie, two records that differ only in query time are
			// unequal.
			result = DateTime.Compare(this.queried, other.queried);
			return result;
		}
		
		/// <summary>
		/// Requires the exact runtime type, so an instance of a subclass is never equal to an
		/// Activatable even when every field matches.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Equals(object obj)
		{
			bool result;
			if (obj == null || obj.GetType() != typeof(Activatable))
			{
				result = false;
			}
			else
			{
				result = this.CompareTo(obj as Activatable) == 0;
			}
			return result;
		}
		
		/// <summary>
		/// XORs the hashes of the fields, skipping null strings and an empty expiration date. Equal
		/// instances have equal fields, so they always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int hash;
			hash = 0;
			hash = hash ^ this.licenseKind.GetHashCode();
			if (this.activationId != null)
			{
				hash = hash ^ this.activationId.GetHashCode();
			}
			if (this.entitlementId != null)
			{
				hash = hash ^ this.entitlementId.GetHashCode();
			}
			if (this.entitlementDescription != null)
			{
				hash = hash ^ this.entitlementDescription.GetHashCode();
			}
			if (this.productId != null)
			{
				hash = hash ^ this.productId.GetHashCode();
			}
			if (this.productVersion != null)
			{
				hash = hash ^ this.productVersion.GetHashCode();
			}
			if (this.upgrade != null)
			{
				hash = hash ^ this.upgrade.GetHashCode();
			}
			if (this.renew != null)
			{
				hash = hash ^ this.renew.GetHashCode();
			}
			if (this.upsell != null)
			{
				hash = hash ^ this.upsell.GetHashCode();
			}
			hash = hash ^ this.numberOfCopies.GetHashCode();
			hash = hash ^ this.numberOfRemainingCopies.GetHashCode();
			hash = hash ^ this.maxOverdraft.GetHashCode();
			if (this.expirationDate.HasValue)
			{
				hash = hash ^ this.expirationDate.Value.GetHashCode();
			}
			if (this.versionLimit != null)
			{
				hash = hash ^ this.versionLimit.GetHashCode();
			}
			hash = hash ^ this.state.GetHashCode();
			if (this.licenseModel != null)
			{
				hash = hash ^ this.licenseModel.GetHashCode();
			}
			if (this.orderId != null)
			{
				hash = hash ^ this.orderId.GetHashCode();
			}
			hash = hash ^ this.queried.GetHashCode();
			return hash;
		}
		
		/// <summary>
		/// Reference identity is checked first and covers the case where both sides are null. If
		/// only one side is null the result is false; otherwise Equals decides.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator ==(Activatable o1, Activatable o2)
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
		/// Mirrors the == logic, so the two operators never disagree for the same pair.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator !=(Activatable o1, Activatable o2)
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
		/// Returns false when o1 is null, whatever o2 holds. When o1 is not null and o2 is null,
		/// CompareTo throws ArgumentNullException.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator <(Activatable o1, Activatable o2)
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
		/// Same null handling as the &lt; operator: a null o1 gives false, and a null o2 makes
		/// CompareTo throw.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool operator >(Activatable o1, Activatable o2)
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
