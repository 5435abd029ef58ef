using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	/// <remarks/>
	[Serializable, XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class ConfGracefulHandling : ICloneable, IComparable<ConfGracefulHandling>
	{
		private uint _gracePeriodTimeInSeconds;
		private uint _gracePeriodResetTimeInSeconds;

		/// <remarks/>
		[XmlAttribute]
		public uint GracePeriodTimeInSeconds
		{
			get => _gracePeriodTimeInSeconds;
			set => _gracePeriodTimeInSeconds = value;
		}
		/// <remarks/>
		[XmlAttribute]
		public uint GracePeriodResetTimeInSeconds
		{
			get => _gracePeriodResetTimeInSeconds;
			set => _gracePeriodResetTimeInSeconds = value;
		}

		/// <remarks/>
		public uint DontDecrementImmediately;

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
			sb.Append("GracePeriodTime=" + GracePeriodTimeInSeconds);
			sb.Append(", GracePeriodResetTime=" + GracePeriodResetTimeInSeconds);
			sb.Append(", DontDecrementImmediately=" + DontDecrementImmediately);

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
			var clone = new ConfGracefulHandling();

			clone._gracePeriodTimeInSeconds = _gracePeriodTimeInSeconds;
			clone._gracePeriodResetTimeInSeconds = _gracePeriodResetTimeInSeconds;
			clone.DontDecrementImmediately = DontDecrementImmediately;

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
		public static int Compare(ConfGracefulHandling objA, ConfGracefulHandling objB)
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
		public int CompareTo(ConfGracefulHandling other)
		{
			int ret;

			if (Object.ReferenceEquals(other, null))
				throw new ArgumentNullException("other");

			else if ((ret = (int)(this.GracePeriodTimeInSeconds - other.GracePeriodTimeInSeconds)) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = (int)(this.GracePeriodResetTimeInSeconds - other.GracePeriodResetTimeInSeconds)) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else
				ret = (int)(this.DontDecrementImmediately - other.DontDecrementImmediately); // value type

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
			if ((obj == null) || (obj.GetType() != typeof(ConfGracefulHandling)))
				return false;

			else
				return (this.CompareTo(obj as ConfGracefulHandling) == 0);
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
			hashCode ^= this.GracePeriodTimeInSeconds.GetHashCode();
			hashCode ^= this.GracePeriodResetTimeInSeconds.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ConfGracefulHandling o1, ConfGracefulHandling o2)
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
		public static bool operator !=(ConfGracefulHandling o1, ConfGracefulHandling o2)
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
		public static bool operator <(ConfGracefulHandling o1, ConfGracefulHandling o2)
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
		public static bool operator >(ConfGracefulHandling o1, ConfGracefulHandling o2)
		{
			return (o1 != null && o1.CompareTo(o2) > 0);
		}

		#endregion

		#endregion
	}
}
