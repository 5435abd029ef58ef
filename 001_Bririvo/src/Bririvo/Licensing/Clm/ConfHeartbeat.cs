using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	/// <remarks/>
	[Serializable, XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class ConfHeartbeat : ICloneable, IComparable<ConfHeartbeat>
        {
		private bool _internalExplicitlySet;
		private bool _verifyActivated;
		private uint _initialDelay;
		private uint _period;
		private string _product;
		private string _entitlementId;

		/// <remarks/>
		[XmlAttribute]
		public bool internalExplicitlySet
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get => _internalExplicitlySet;
			[param: MarshalAs(UnmanagedType.U1)]
			set => _internalExplicitlySet = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public bool VerifyActivated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get => _verifyActivated;
			[param: MarshalAs(UnmanagedType.U1)]
			set => _verifyActivated = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public uint InitialDelay
		{
			get => _initialDelay;
			set => _initialDelay = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public uint Period
		{
			get => _period;
			set => _period = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public string Product
		{
			get => _product;
			set => _product = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public string EntitlementId
		{
			get => _entitlementId;
			set => _entitlementId = value;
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
			sb.Append("VerifyActivated=" + VerifyActivated);
			sb.Append(", InitialDelay=" + InitialDelay);
			sb.Append(", Period=" + Period);
			sb.Append(", Product=" + Product);
			sb.Append(", EntitlementId=" + EntitlementId);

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
			var clone = new ConfHeartbeat();

			clone._verifyActivated = _verifyActivated;
			clone._initialDelay = _initialDelay;
			clone._period = _period;
			clone._product = _product;
			clone._entitlementId = _entitlementId;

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
		public static int Compare(ConfHeartbeat objA, ConfHeartbeat objB)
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
		public int CompareTo(ConfHeartbeat other)
		{
			int ret;

			if (Object.ReferenceEquals(other, null))
				throw new ArgumentNullException("other");

			else if ((ret = this.VerifyActivated.CompareTo(other.VerifyActivated)) != 0) // boolean
			{
				/* a non-zero value has been set */
			}

			else if ((ret = (int)(this.InitialDelay - other.InitialDelay)) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = (int)(this.Period - other.Period)) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = string.Compare(this.Product, other.Product, StringComparison.Ordinal)) != 0) // null < non-null, non-null > null
			{
				/* a non-zero value has been set */
			}

			else if ((ret = string.Compare(this.EntitlementId, other.EntitlementId, StringComparison.Ordinal)) != 0) // null < non-null, non-null > null
			{
				/* a non-zero value has been set */
			}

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
			if ((obj == null) || (obj.GetType() != typeof(ConfHeartbeat)))
				return false;

			else
				return (this.CompareTo(obj as ConfHeartbeat) == 0);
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
			hashCode ^= this.VerifyActivated.GetHashCode();
			hashCode ^= this.InitialDelay.GetHashCode();
			hashCode ^= this.Period.GetHashCode();
			if (this.Product != null)
				hashCode ^= this.Product.GetHashCode();
			if (this.EntitlementId != null)
				hashCode ^= this.EntitlementId.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ConfHeartbeat o1, ConfHeartbeat o2)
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
		public static bool operator !=(ConfHeartbeat o1, ConfHeartbeat o2)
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
		public static bool operator <(ConfHeartbeat o1, ConfHeartbeat o2)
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
		public static bool operator >(ConfHeartbeat o1, ConfHeartbeat o2)
		{
			return (o1 != null && o1.CompareTo(o2) > 0);
		}
		#endregion

		#endregion
        }
}
