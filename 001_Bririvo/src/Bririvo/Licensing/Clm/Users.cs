/*
 * Holds a user's name, node and licenses-in-use count as a cloneable, comparable record, plus a
 * list type of such records. Comparison runs on name, then node, then license count, and returns
 * at the first difference. Equals and the == and != operators build on that result. Users relies
 * on CloneableList for list ordering and element-wise copying and overrides Clone only to keep its
 * own type.
 */
using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    /// <summary>
    /// Name: User
    /// Node: Node name
    /// LicensesInUse: Licenses
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class User : System.ICloneable, IComparable<User>
    {
        private string name;
        private string nNode;
        private int licensesInUse;

        [XmlElement(Order = 0)]
        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        [XmlElement(Order = 1)]
        public string Node
        {
            set { this.nNode = value; }
            get { return this.nNode; }
        }

        [XmlElement(Order = 2)]
        public int LicensesInUse
        {
            set { this.licensesInUse = value; }
            get { return this.licensesInUse; }
        }

        public User()
        {
            // A new User reports -1 licenses in use until assigned, so an unset count sorts before
            // any non-negative one.
            this.licensesInUse = -1;
        }

        /// <summary>
        /// Copies all three fields; strings are immutable, so the copy is independent of the
        /// original.
        /// </summary>
        public virtual object Clone()
        {
            User clone;

            clone = new User();
            clone.licensesInUse = this.licensesInUse;
            clone.nNode = this.nNode;
            clone.name = this.name;

            return clone;
        }

        /// <summary>
        /// A null user sorts before any non-null one, and two nulls are equal; otherwise CompareTo
        /// decides.
        /// </summary>
        public static int Compare(User objA, User objB)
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
        public virtual int CompareTo(User other)
        {
            int compare;

            if (object.ReferenceEquals(other, null))
            {
                throw new ArgumentNullException("other");
            }
            // Ordinal, culture-independent comparison; a null name or node sorts before a non-null
            // one.
            compare = String.Compare(
            name, other.name,
            StringComparison.Ordinal);
            if (compare != 0)
            {
                return compare;
            }

            compare = String.Compare(
            nNode, other.nNode,
            StringComparison.Ordinal);
            if (compare != 0)
            {
                return compare;
            }

            // Difference of the counts, e.g. 2 against the default -1 gives 3; only its sign is
            // meaningful to callers.
            compare = this.licensesInUse
             - other.licensesInUse;

            return compare;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type check: an argument whose runtime type derives from User is rejected even
            // if its fields match.
            if (obj.GetType() != typeof(User))
            {
                return false;
            }
            return (CompareTo(obj as User) == 0);
        }

        /// <summary>
        /// XOR over the three compared fields, skipping null strings, so Users equal under
        /// CompareTo hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = 0;

            if (name != null)
            {
                hashcode ^= name.GetHashCode();
            }

            if (nNode != null)
            {
                hashcode ^= nNode.GetHashCode();
            }

            hashcode ^= licensesInUse.GetHashCode();

            return hashcode;
        }

        public static bool operator ==(User o1, User o2)
        {
            if (object.ReferenceEquals(o1, o2))
            {
                return true;
            }
            if (((object)o1 == null) || ((object)o2 == null))
            {
                return false;
            }
            return o1.Equals(o2);
        }

        public static bool operator !=(User o1, User o2)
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

        public static bool operator <(User o1, User o2)
        {
            // A null left side yields false; a null right side reaches CompareTo and throws
            // ArgumentNullException.
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        public static bool operator >(User o1, User o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }
    }

    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class Users : CloneableList<User>
    {
        /// <summary>
        /// Copies through SuperClone so the result is a Users rather than a plain
        /// CloneableList&lt;User&gt;, with each element copied by User.Clone.
        /// </summary>
        public override object Clone()
        {
            return SuperClone<Users>();
        }
    }
}
