using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	/// <remarks/>
	[Serializable, XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class ConfJob : ICloneable, IComparable<ConfJob>
	{
		private string _defaultFeatureVersion;
		private ClmCheckoutDup _defaultCheckOutDuplication;
		private string _localLicenseServerHosts;

		/// <remarks/>
		public ConfJob()
		{
			_defaultCheckOutDuplication = ClmCheckoutDup.None;
		}

		/// <remarks/>
		[XmlAttribute]
		public string DefaultFeatureVersion
		{
			get => _defaultFeatureVersion;
			set => _defaultFeatureVersion = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public ClmCheckoutDup DefaultCheckOutDuplication
		{
			get => _defaultCheckOutDuplication;
			set => _defaultCheckOutDuplication = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public string LocalLicenseServerHosts
		{
			get => _localLicenseServerHosts;
			set => _localLicenseServerHosts = value;
		}

		#region Object overrides

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public sealed override string ToString()
		{
			StringBuilder sb = null;
			sb = new StringBuilder();
			sb.Append("DefaultFeatureVersion=" + DefaultFeatureVersion);
			sb.Append(", DefaultCheckOutDuplication=" + DefaultCheckOutDuplication);
			sb.Append(", LocalLicenseServerHosts=" + LocalLicenseServerHosts);

			return sb.ToString();
		}

		#region ICloneable Members

		/// <summary>
		/// Gets a deep copy of the object. 
		/// </summary>
		/// <returns>
		/// A deep copy of the object.
		/// </returns>
		public object Clone()
		{
			var clone = new ConfJob();

			clone._defaultFeatureVersion = _defaultFeatureVersion;
			clone._defaultCheckOutDuplication = _defaultCheckOutDuplication;
			clone._localLicenseServerHosts = _localLicenseServerHosts;

			return clone;
		}

		#endregion

		#region IComparable/IEquatable members

		/// <summary>
		/// Compares this object to another and returns an indication of relative value.
		/// </summary>
		/// <param name="objA">A reference to an object to compare.</param>
		/// <param name="objB">A reference to an object to compare to.</param>
		/// <returns>
		///     <para> Zero if this object is equal to the other object.</para>
		///     <para> Greater than zero if this object is greater than the other object. </para>
		///     <para> Less than zero if this object is less than the other object. </para>
		///     <para> If either <b>a</b> or <b>b</b> is <c>null</c>, the method returns -1 if the other is not <c>null</c>, 0 if they are both <c>null</c> and 1 if this is not <c>null</c>. </para>
		/// </returns>
		public static int Compare(ConfJob objA, ConfJob objB)
		{
			int ret;

			if (Object.ReferenceEquals(objA, null))
			{
				if (Object.ReferenceEquals(objB, null))
					ret = 0; // null == null
				else
					ret = -1; // null < non-null
			}
			else if (Object.ReferenceEquals(objB, null)) // (non-null > null)
				ret = 1; // non-null > null
			else
				ret = objA.CompareTo(objB);

			return ret;
		}

		/// <summary>
		/// Returns an indication of the relative value of the instance and another equatable object.
		/// </summary>
		/// <param name="other">A reference to an object to compare to this instance.</param>
		/// <returns>
		///     <para> Zero if this object is equal to the other object.</para>
		///     <para> Greater than zero if this object is greater than the other object. </para>
		///     <para> Less than zero if this object is less than the other object. </para>
		/// </returns>
		/// <exception cref="ArgumentNullException"><b>other</b> is <c>null</c>.</exception>
		public int CompareTo(ConfJob other)
		{
			int ret;

			if (Object.ReferenceEquals(other, null))
				throw new ArgumentNullException("other");

			else if ((ret = string.Compare(this.DefaultFeatureVersion, other.DefaultFeatureVersion, StringComparison.Ordinal)) != 0) // null < non-null, non-null > null
			{
				/* a non-zero value has been set */
			}

			else if ((ret = (int)this.DefaultCheckOutDuplication - (int)other.DefaultCheckOutDuplication) != 0)
			{
				/* a non-zero value has been set */
			}

			else // both are not null
				ret = string.Compare(this.LocalLicenseServerHosts, other.LocalLicenseServerHosts, StringComparison.Ordinal);

			return ret;
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			if ((obj == null) || (obj.GetType() != typeof(ConfJob)))
				return false;

			else
				return (this.CompareTo(obj as ConfJob) == 0);
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="System.Object"/>.
		/// </returns>
		public sealed override int GetHashCode()
		{
			int hashCode = 0;
			if (this.DefaultFeatureVersion != null)
				hashCode ^= this.DefaultFeatureVersion.GetHashCode();
			hashCode ^= this.DefaultCheckOutDuplication.GetHashCode();
			if (this.LocalLicenseServerHosts != null)
				hashCode ^= this.LocalLicenseServerHosts.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ConfJob o1, ConfJob o2)
		{
			if (Object.ReferenceEquals(o1, o2))
				return true;
			else if ((object)o1 == null || (object)o2 == null)
				return false; // One is explicit the other is implicit null
			else
				return o1.Equals(o2);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(ConfJob o1, ConfJob o2)
		{
			if (Object.ReferenceEquals(o1, o2))
				return false;
			else if ((object)o1 == null || (object)o2 == null)
				return true; // One is explicit the other is implicit null
			else
				return !(o1.Equals(o2));
		}

		/// <summary>
		/// Implements the operator &lt;.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator <(ConfJob o1, ConfJob o2)
		{
			return (o1 != null && o1.CompareTo(o2) < 0);
		}

		/// <summary>
		/// Implements the operator &gt;.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator >(ConfJob o1, ConfJob o2)
		{
			return (o1 != null && o1.CompareTo(o2) > 0);
		}

		#endregion

		#endregion
	}
}
