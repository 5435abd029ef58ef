/*
 * A generic list whose elements are themselves cloneable and comparable, giving deep copies plus
 * value-based ordering and equality. Clone and SuperClone copy each element through that element's
 * own Clone. SuperClone builds the copy as the derived list type E, so subclasses keep their type.
 * CompareTo orders lists first by element count and then element by element. Equals, ==, != and
 * the relational operators all rest on CompareTo, and the static Compare adds null handling on top
 * of it.
 */
using System;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
    [Serializable]
    [XmlRoot(Namespace = "urn:com.bririvo:clm/libclm")]
    public class CloneableList<T> : System.Collections.Generic.List<T>, System.ICloneable, IComparable<CloneableList<T>> where T : System.ICloneable, System.IComparable<T>
    {
        /// <summary>
        /// Always creates a plain CloneableList&lt;T&gt;, even when called on a subclass; derived
        /// lists override this with SuperClone to keep their own type.
        /// </summary>
        public virtual object Clone()
        {
            CloneableList<T> newCloneableList;
            object copy;

            newCloneableList = new CloneableList<T>();

            foreach (T element in this)
            {
                // The copy holds the element's own Clone result, so the new list is only as deep
                // as each element's Clone makes it.
                copy = (T)((System.ICloneable)element).Clone();
                newCloneableList.Add((T)copy);
            }

            return newCloneableList;
        }

        /// <summary>
        /// A null list sorts before any non-null list, and two nulls are equal; only when both are
        /// present does it defer to CompareTo.
        /// </summary>
        public static int Compare(CloneableList<T> a,
        CloneableList<T> b)
        {
            int result;

            if (a == null && b == null)
            {
                result = 0;
            }
            else if (a == null)
            {
                result = -1;
            }
            else if (b == null)
            {
                result = 1;
            }
            else
            {
                result = a.CompareTo(b);
            }

            return result;
        }

        // other must not be null!
        public virtual int CompareTo(CloneableList<T> other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Length decides first: a 3-element list compared with a 2-element list returns 1
            // without looking at any element.
            int compare = this.Count - other.Count;

            if (compare != 0)
            {
                return compare;
            }

            for (int count = 0; count < this.Count; count++)
            {
                compare = this[count].CompareTo(other[count]);

                if (compare != 0)
                {
                    return compare;
                }
            }

            return 0;
        }

        public override bool Equals(object a)
        {
            if (!(a is CloneableList<T>))
            {
                return false;
            }

            return ((CompareTo(a as CloneableList<T>)) == 0);
        }

        public override int GetHashCode()
        {
            int hashcode = 0;

            for (int count = 0; count < this.Count; count++)
            {
                // XOR of the element hashes gives the same result whatever order the elements are
                // in.
                hashcode = hashcode ^ this[count].GetHashCode();
            }

            return hashcode;
        }

        public static bool operator ==(CloneableList<T> a,
        CloneableList<T> b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(CloneableList<T> a,
        CloneableList<T> b)
        {
            return !(a == b);
        }

        public static bool operator <(CloneableList<T> o1,
        CloneableList<T> o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) < 0);
        }

        public static bool operator >(CloneableList<T> o1,
        CloneableList<T> o2)
        {
            return (o1 != null) && (o1.CompareTo(o2) > 0);
        }

        protected object SuperClone<E>() where E: CloneableList<T>
        {
            CloneableList<T> newCloneableList;
            object copy;

            // Activator.CreateInstance needs E to have a public parameterless constructor; the
            // result is cast back to the base list so the element copies can be added.
            newCloneableList = (CloneableList<T>)Activator.CreateInstance(typeof(E));

            foreach (T element in this)
            {
                copy = (T)((System.ICloneable)element).Clone();
                newCloneableList.Add((T)copy);
            }

            return newCloneableList;
        }
    }
}
