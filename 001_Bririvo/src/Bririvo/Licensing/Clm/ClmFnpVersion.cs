using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	/// <remarks/>
	[Serializable, XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class ClmFnpVersion : ICloneable, IComparable<ClmFnpVersion>
	{
		private int _major;
		private int _minor;
		private int _build;
		private int _revision;
		private int _fnpBuild;
		private string _platformName;

		/// <remarks/>
		[XmlAttribute]
		public int Major
		{
			get => _major;
			set => _major = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public int Minor
		{
			get => _minor;
			set => _minor = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public int Build
		{
			get => _build;
			set => _build = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public int Revision
		{
			get => _revision;
			set => _revision = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public int FnpBuild
		{
			get => _fnpBuild;
			set => _fnpBuild = value;
		}

		/// <remarks/>
		[XmlAttribute]
		public string PlatformName
		{
			get => _platformName;
			set => _platformName = value;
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
			StringBuilder sb = new StringBuilder();
			sb.Append("Major=" + Major);
			sb.Append(", Minor=" + Minor);
			sb.Append(", Revision=" + Revision);
			sb.Append(", Build=" + Build);
			sb.Append(", FnpBuild=" + FnpBuild);
			sb.Append(", PlatformName=" + (PlatformName ?? string.Empty));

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
			var clone = new ClmFnpVersion();

			clone._major = _major;
			clone._minor = _minor;
			clone._build = _build;
			clone._revision = _revision;
			clone._fnpBuild = _fnpBuild;
			clone._platformName = _platformName;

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
		public static int Compare(ClmFnpVersion objA, ClmFnpVersion objB)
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
		public int CompareTo(ClmFnpVersion other)
		{
			int ret;

			if (Object.ReferenceEquals(other, null))
				throw new ArgumentNullException("other");

			else if ((ret = this.Major - other.Major) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = this.Minor - other.Minor) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = this.Build - other.Build) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = this.Revision - other.Revision) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else if ((ret = this.FnpBuild - other.FnpBuild) != 0) // value type
			{
				/* a non-zero value has been set */
			}

			else // both are not null
				ret = string.Compare(this.PlatformName, other.PlatformName, StringComparison.OrdinalIgnoreCase);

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
			if ((obj == null) || (obj.GetType() != typeof(ClmFnpVersion)))
				return false;

			else
				return (this.CompareTo(obj as ClmFnpVersion) == 0);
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
			hashCode ^= this.Major.GetHashCode();
			hashCode ^= this.Minor.GetHashCode();
			hashCode ^= this.Build.GetHashCode();
			hashCode ^= this.Revision.GetHashCode();
			hashCode ^= this.FnpBuild.GetHashCode();
			if (this.PlatformName != null)
				hashCode ^= this.PlatformName.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <returns>The result of the operator.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(ClmFnpVersion o1, ClmFnpVersion o2)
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
		public static bool operator !=(ClmFnpVersion o1, ClmFnpVersion o2)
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
		public static bool operator <(ClmFnpVersion o1, ClmFnpVersion o2)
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
		public static bool operator >(ClmFnpVersion o1, ClmFnpVersion o2)
		{
			return (o1 != null && o1.CompareTo(o2) > 0);
		}

		#endregion

		#endregion
	}
}
