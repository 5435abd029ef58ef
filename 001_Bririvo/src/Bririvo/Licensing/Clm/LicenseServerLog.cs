/*
 * Represents one licence-server log record, which XML serialization writes in the fixed element
 * order 0 to 10, and gives it value semantics. Clone copies the scalars and strings and clones
 * User and Feature. CompareTo orders records field by field, and Equals, ==, != and the relational
 * operators all build on it, while GetHashCode XORs the same fields.
 */
using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// A single entry in CLM license server's log.
	/// </summary>
	[Serializable]
	[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
	public class LicenseServerLog : ICloneable,
									IComparable<LicenseServerLog>
	{
		/// <summary>
		/// Unique log entry identifier.
		/// </summary>
		[XmlElement(Order = 0)]
		public long Id { get; set; }
		/// <summary>
		/// Kind of log entry.
		/// </summary>
		[XmlElement(Order = 1)]
		public ClmLicenseServerLogKind LogEntryKind { get; set; }
		/// <summary>
		/// Timestamp of log entry.
		/// </summary>
		[XmlElement(Order = 2)]
		public DateTime Timestamp { get; set; }
		/// <summary>
		/// Client PID.
		/// </summary>
		[XmlElement(Order = 3)]
		public int ClientPid { get; set; }
		/// <summary>
		/// SParam.
		/// </summary>
		[XmlElement(Order = 4)]
		public string SParam { get; set; }

		/// <summary>
		/// User allocating capacity.
		/// </summary>
		[XmlElement(Order = 5)]
		public User User { get; set; }
		/// <summary>
		/// Feature or pool name.
		/// </summary>
		[XmlElement(Order = 6)]
		public Increment Feature { get; set; }
		/// <summary>
		/// Linked activation.
		/// </summary>
		[XmlElement(Order = 7)]
		public string ActivationId { get; set; }
		/// <summary>
		/// Linked entitlement.
		/// </summary>
		[XmlElement(Order = 8)]
		public string EntitlementId { get; set; }

		/// <summary>
		/// Error code.
		/// </summary>
		[XmlElement(Order = 9)]
		public int ErrorCode { get; set; }
		/// <summary>
		/// Error description.
		/// </summary>
		[XmlElement(Order = 10)]
		public string ErrorDescription { get; set; }

		public LicenseServerLog()
		{
			// Timestamp is set to DateTime.MinValue explicitly; the other fields keep their type
			// defaults.
			Timestamp = DateTime.MinValue;
		}

		/// <returns>
		/// Returns a clone of this instance.
		/// </returns>
		/// <remarks>
		/// Implements Prototype Method.
		/// </remarks>
		public virtual object Clone()
		{
			LicenseServerLog clone = null;

			clone = new LicenseServerLog();

			clone.Id = this.Id;
			clone.LogEntryKind = this.LogEntryKind;
			clone.Timestamp = this.Timestamp;
			clone.ClientPid = this.ClientPid;
			clone.SParam = this.SParam;
			
			// A null User or Feature stays null in the clone; only non-null ones are cloned
			// through their own Clone.
			if (this.User != null)
			{
                clone.User = (User)this.User.Clone();
			}
			if (this.Feature != null)
			{
                clone.Feature = (Increment)this.Feature.Clone();
			}
			clone.ActivationId = this.ActivationId;
			clone.EntitlementId = this.EntitlementId;
			clone.ErrorCode = this.ErrorCode;
			clone.ErrorDescription = this.ErrorDescription;

			return clone;
		}

		/// <summary>
		/// Orders nulls without throwing: two nulls are equal, a null sorts before any instance,
		/// and otherwise CompareTo decides.
		/// </summary>
		public static int Compare(LicenseServerLog objA, LicenseServerLog objB)
		{
			int result = 0;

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
			else
			{
				if (object.ReferenceEquals(objB, null))
				{
					result = 1;
				}
				else
				{
					result = objA.CompareTo(objB);
				}
			}

			return result;
		}
		
		public virtual int CompareTo(LicenseServerLog other)
		{
			int result = 0;
			int compareResult = 0;

			// A null argument throws here; the static Compare and the < and > operators guard only
			// the left side and rely on this check for the right.
			if (object.ReferenceEquals(other, null))
			{
				throw new ArgumentNullException("other");
			}

			// The long difference is reduced to its sign because a cast to int could drop the high
			// bits. For example, Ids 4294967296 and 0 differ by 2^32, which truncates to 0 as an
			// int.
			long idDifference = this.Id - other.Id;
			if (idDifference != 0)
			{
				result = (idDifference > 0L ? 1 : -1);
			}
			else if ((compareResult = (int)this.LogEntryKind - (int)other.LogEntryKind) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = DateTime.Compare(this.Timestamp, other.Timestamp)) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = this.ClientPid - other.ClientPid) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = string.Compare(this.SParam, other.SParam)) != 0)
			{
				// string.Compare is culture-sensitive and ranks null below any string, so a
				// missing SParam, ActivationId or EntitlementId sorts first.
				result = compareResult;
			}
			else if ((compareResult = User.Compare(this.User, other.User)) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = Increment.Compare(this.Feature, other.Feature)) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = string.Compare(this.ActivationId, other.ActivationId)) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = string.Compare(this.EntitlementId, other.EntitlementId)) != 0)
			{
				result = compareResult;
			}
			else if ((compareResult = this.ErrorCode.CompareTo(other.ErrorCode)) != 0)
			{
				result = compareResult;
			}
			else
			{
				result = string.Compare(this.ErrorDescription, other.ErrorDescription);
			}

			return result;
		}

		public override bool Equals(object obj)
		{
			bool result = false;

			// Because of the exact-type test, an instance of a derived class never equals a
			// LicenseServerLog, even with identical fields.
			if (obj == null || obj.GetType() != typeof(LicenseServerLog))
			{
				result = false;
			}
			else
			{
				result = (CompareTo(obj as LicenseServerLog) == 0);
			}

			return result;
		}

		public override int GetHashCode()
		{
			int result = 0;

			// Null reference fields are skipped rather than hashed, and XOR gives equal results
			// for equal inputs, so equal records hash alike provided User and Increment hash
			// consistently with their Compare.
			result = result ^ this.Id.GetHashCode();
			result = result ^ this.LogEntryKind.GetHashCode();
			result = result ^ this.Timestamp.GetHashCode();
			result = result ^ this.ClientPid.GetHashCode();
			if (this.SParam != null)
			{
				result = result ^ this.SParam.GetHashCode();
			}
			if (this.User != null)
			{
				result = result ^ this.User.GetHashCode();
			}
			if (this.Feature != null)
			{
				result = result ^ this.Feature.GetHashCode();
			}
			if (this.ActivationId != null)
			{
				result = result ^ this.ActivationId.GetHashCode();
			}
			if (this.EntitlementId != null)
			{
				result = result ^ this.EntitlementId.GetHashCode();
			}
			result = result ^ this.ErrorCode.GetHashCode();
			if (this.ErrorDescription != null)
			{
				result = result ^ this.ErrorDescription.GetHashCode();
			}

			return result;
		}

		public static bool operator == (LicenseServerLog o1, LicenseServerLog o2)
		{
			bool result = false;

			// Reference equality first covers both-null and same-instance; a single null is
			// unequal; otherwise Equals, and through it CompareTo, decides.
			if (object.ReferenceEquals(o1, o2))
			{
				result = true;
			}
			else if (object.ReferenceEquals(o1, null) || (object.ReferenceEquals(o2, null)))
			{
				result = false;
			}
			else
			{
				result = o1.Equals(o2);
			}

			return result;
		}

		public static bool operator != (LicenseServerLog o1, LicenseServerLog o2)
		{
			return !(o1 == o2);
		}

		public static bool operator < (LicenseServerLog o1, LicenseServerLog o2)
		{
			// A null left side yields false; a null right side with a non-null left side reaches
			// CompareTo and throws ArgumentNullException.
			return (o1 != null) && (o1.CompareTo(o2) < 0);
		}

		public static bool operator > (LicenseServerLog o1, LicenseServerLog o2)
		{
			return (o1 != null) && (o1.CompareTo(o2) > 0);
		}
	}
}
