/*
 * Wraps a native pointer as a 64-bit integer so it can pass through XML serialization as an
 * attribute and be compared, hashed and cloned by value. Callers hold the IClmHandle interface,
 * and the static Get*Pointer helpers cast it back to ClmHandle and turn RawValue into a void* for
 * native calls. They reject null and other implementations, and all but GetHandle also reject a
 * zero value. Equality, hashing and ordering all go through RawValue, and Reset zeroes a handle in
 * place so later checked lookups on it throw.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class ClmHandle : IClmHandle
	{
		/// <summary>
		/// The only state; zero means no native object is attached.
		/// </summary>
		private long rawValue;

		[XmlAttribute]
		public long RawValue
		{
			get
			{
				return rawValue;
			}
			set
			{
				rawValue = value;
			}
		}

		/// <summary>
		/// Only an exact ClmHandle can be equal; the comparison goes through CompareTo on RawValue,
		/// matching GetHashCode, so two instances holding the same address are equal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != typeof(ClmHandle))
			{
				return false;
			}
			return CompareTo(obj) == 0;
		}

		public sealed override int GetHashCode()
		{
			return RawValue.GetHashCode();
		}

		internal ClmHandle(long rawValue)
		{
			RawValue = rawValue;
		}

		/// <summary>
		/// The address is widened through IntPtr to long, so it fits on both 32-bit and 64-bit
		/// processes.
		/// </summary>
		internal unsafe ClmHandle(void* pointerValue)
		{
			RawValue = (long)(IntPtr)pointerValue;
		}

		internal ClmHandle()
		{
		}

		/// <summary>
		/// On a 32-bit process the long-to-IntPtr conversion throws OverflowException when RawValue
		/// does not fit in 32 bits.
		/// </summary>
		[XmlIgnore]
		internal IntPtr Handle
		{
			get
			{
				return (IntPtr)RawValue;
			}
			set
			{
				RawValue = (long)value;
			}
		}

		/// <summary>
		/// Zeroes the handle in place, so every reference to the same instance sees the change.
		/// </summary>
		internal static void Reset(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "Handle must be of type ClmHandle");
			}
			clmHandle.RawValue = (long)IntPtr.Zero;
		}

		/// <summary>
		/// All four To*Pointer methods return the same address; the name only marks the expected
		/// kind at the call site.
		/// </summary>
		internal unsafe void* ToSignaturePointer()
		{
			return (void*)Handle;
		}

		internal unsafe void* ToJobPointer()
		{
			return (void*)Handle;
		}

		internal unsafe void* ToFeaturePointer()
		{
			return (void*)Handle;
		}

		internal unsafe void* ToPendingFeaturePointer()
		{
			return (void*)Handle;
		}

		/// <summary>
		/// Throws ArgumentNullException for null, and ArgumentOutOfRangeException for another
		/// IClmHandle implementation or a zero handle.
		/// </summary>
		internal static unsafe void* GetFeaturePointer(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle", "Feature must not be null");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "Feature must be of type ClmHandle");
			}
			if (clmHandle.Handle == IntPtr.Zero)
			{
				throw new ArgumentOutOfRangeException("handle", "Feature does not contain handle.");
			}
			return (void*)clmHandle.Handle;
		}

		/// <summary>
		/// Unlike the typed getters, this one lets a zero handle through and returns a null
		/// pointer.
		/// </summary>
		internal static unsafe void* GetHandle(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle", "Handle must not be null");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "Handle must be of type ClmHandle");
			}
			return (void*)clmHandle.Handle;
		}

		internal static unsafe void* GetJobPointer(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle", "Job must not be null");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "Job must be of type ClmHandle");
			}
			if (clmHandle.Handle == IntPtr.Zero)
			{
				throw new ArgumentOutOfRangeException("handle", "Job does not contain handle.");
			}
			return (void*)clmHandle.Handle;
		}

		internal static unsafe void* GetSignaturePointer(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle", "Signature must not be null");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "Signature must be of type ClmHandle");
			}
			if (clmHandle.Handle == IntPtr.Zero)
			{
				throw new ArgumentOutOfRangeException("handle", "Signature does not contain handle.");
			}
			return (void*)clmHandle.Handle;
		}

		internal static unsafe void* GetPendingFeaturePointer(IClmHandle handle)
		{
			if (handle == null)
			{
				throw new ArgumentNullException("handle", "PendingFeature must not be null");
			}
			if (!(handle is ClmHandle clmHandle) || object.ReferenceEquals(clmHandle, null))
			{
				throw new ArgumentOutOfRangeException("handle", "PendingFeature must be of type ClmHandle");
			}
			if (clmHandle.Handle == IntPtr.Zero)
			{
				throw new ArgumentOutOfRangeException("handle", "PendingFeature does not contain handle.");
			}
			return (void*)clmHandle.Handle;
		}

		/// <summary>
		/// The copy is a distinct object but equal by Equals and with the same hash code.
		/// </summary>
		internal object Clone()
		{
			return new ClmHandle
			{
				RawValue = RawValue
			};
		}

		/// <summary>
		/// Null sorts before any handle, and two nulls compare equal.
		/// </summary>
		internal static int Compare(ClmHandle left, ClmHandle right)
		{
			if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null))
			{
				return 0;
			}
			if (object.ReferenceEquals(left, null))
			{
				return -1;
			}
			if (object.ReferenceEquals(right, null))
			{
				return 1;
			}
			return left.CompareTo(right);
		}

		/// <summary>
		/// Returns the sign of the difference: 10 against 4 gives 6, so 1; 4 against 10 gives -6,
		/// so -1; equal values give 0.
		/// </summary>
		internal int CompareTo(object obj)
		{
			if (obj.GetType() == typeof(ClmHandle))
			{
				ClmHandle clmHandle = obj as ClmHandle;
				long difference = RawValue - clmHandle.RawValue;
				if (difference >= 0)
				{
					// Reached with difference at least zero, so this branch means exactly zero.
					if (difference <= 0)
					{
						return 0;
					}
					return 1;
				}
				return -1;
			}
			throw new ArgumentOutOfRangeException("obj", "object is not an ClmHandle");
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool AreEqual(ClmHandle left, ClmHandle right)
		{
			// True when both references are the same or both are null; a single null gives false;
			// otherwise compares by value.
			return object.ReferenceEquals(left, right) || (left != null && right != null && left.Equals(right));
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool AreNotEqual(ClmHandle left, ClmHandle right)
		{
			return !(object.ReferenceEquals(left, right) || (left != null && right != null && left.Equals(right)));
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsLessThan(ClmHandle left, ClmHandle right)
		{
			// Orders by RawValue through the left operand's CompareTo.
			return left.CompareTo(right) < 0;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsGreaterThan(ClmHandle left, ClmHandle right)
		{
			return left.CompareTo(right) > 0;
		}
	}
}
