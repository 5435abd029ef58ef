using System;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using Bririvo.Utility;

namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// Conf system time synchronization.
	/// </summary>
	[XmlRoot( Namespace = "urn:com.bririvo:clm/libclm" )]
	[Serializable]
	public sealed class ConfSystemTimeSynchronization : ICloneable, IComparable<ConfSystemTimeSynchronization>
	{
		private UInt32 m_initialDelay;
		private UInt32 m_period;
		private UInt32 m_maxDifference;
		private String m_timeServer;

		/// <summary>
		/// Gets or sets the initial delay.
		/// </summary>
		/// <value>The initial delay.</value>
		[XmlAttribute]
		public UInt32 InitialDelay
		{
			get
			{
				UInt32 v_retVal = m_initialDelay;
				return v_retVal;
			} /* get */
			set
			{
				m_initialDelay = value;
			} /* set */
		} /* InitialDelay */

		/// <summary>
		/// Gets or sets the period.
		/// </summary>
		/// <value>The period.</value>
		[XmlAttribute]
		public UInt32 Period
		{
			get
			{
				UInt32 v_retVal = m_period;
				return v_retVal;
			} /* get */
			set
			{
				m_period = value;
			} /* set */
		} /* Period */

		/// <summary>
		/// Gets or sets the max difference.
		/// </summary>
		/// <value>The max difference.</value>
		[XmlAttribute]
		public UInt32 MaxDifference
		{
			get
			{
				UInt32 v_retVal = m_maxDifference;
				return v_retVal;
			} /* get */
			set
			{
				m_maxDifference = value;
			} /* set */
		} /* MaxDifference */

		/// <summary>
		/// Gets or sets the time server.
		/// </summary>
		/// <value>The time server.</value>
		[XmlAttribute]
		public String TimeServer
		{
			get
			{
				String v_retVal = m_timeServer;
				return v_retVal;
			} /* get */
			set
			{
				m_timeServer = value;
			} /* set */
		} /* TimeServer */

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/> class.
		/// </summary>
		public ConfSystemTimeSynchronization() {} /* ConfSystemTimeSynchronization */

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current
		/// <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/>.</returns>
		public override sealed String ToString()
		{
			StringBuilder sb = null;
			sb = new StringBuilder();
			String v_retVal;
			UInt32 v_maxDifference;
			String v_timeServer;
			UInt32 v_period;
			UInt32 v_initialDelay = m_initialDelay;
			sb.Append("InitialDelay=" + v_initialDelay.ToString());
			v_period = m_period;
			sb.Append( ", Period=" + v_period.ToString() );
			v_timeServer = m_timeServer;
			sb.Append( ", TimeServer=" + v_timeServer );
			v_maxDifference = m_maxDifference;
			sb.Append( ", MaxDifference=" + v_maxDifference );
			v_retVal = sb.ToString();
			return v_retVal;
		} /* ToString */

		/// <summary>
		/// This method creates a new object, which is initialized with exactly the
		/// same values as <b>this</b>.
		/// </summary>
		/// <returns>
		/// The clone of this object.  The type of the return value is
		/// <see cref="Bririvo.Licensing.Clm.ConfSystemTimeSynchronization" />, but the declared return type is <see cref="T:System.Object"/>
		/// to be compatible with other CLR languages like VB.NET.
		/// </returns>
		public Object Clone()
		{
			ConfSystemTimeSynchronization v_retVal = null;
			v_retVal = new ConfSystemTimeSynchronization();
			UInt32 v_maxDifference;
			String v_timeServer;
			UInt32 v_period;
			UInt32 v_initialDelay = m_initialDelay;
			v_retVal.m_initialDelay = v_initialDelay;
			v_period = m_period;
			v_retVal.m_period = v_period;
			v_timeServer = m_timeServer;
			v_retVal.m_timeServer = v_timeServer;
			v_maxDifference = m_maxDifference;
			v_retVal.m_maxDifference = v_maxDifference;
			return v_retVal;
		} /* Clone */

		/// <summary>
		/// This method compares the two given <see cref="Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/> objects and returns
		/// whether one is less than, equal to, or greater than the other.
		/// </summary>
		/// <param name="objA">One object to be compared.</param>
		/// <param name="objB">Another object to be compared.</param>
		/// <returns>
		/// This method compares the two given <see cref="Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/> objects and returns
		/// whether one is less than, equal to, or greater than the other.  If <b>objA</b> is less than <b>objB</b>, the
		/// return value is negative.  If <b>objA</b> is equal to <b>objB</b>, the return value is zero.  If <b>objA</b> is
		/// greater than <b>objB</b>, the return value is positive.
		/// </returns>
		public static int Compare(ConfSystemTimeSynchronization objA, ConfSystemTimeSynchronization objB)
		{
			int v_retVal;
			if( object.ReferenceEquals( objA, null ) && object.ReferenceEquals( objB, null ) )
			{
				v_retVal = 0;
			} /* if */
			else if( object.ReferenceEquals( objA, null ) )
			{
				v_retVal = -1;
			} /* else if */
			else if( object.ReferenceEquals( objB, null ) )
			{
				v_retVal = 1;
			} /* else if */
			else
			{
				v_retVal = objA.CompareTo( objB );
			} /* else */
			return v_retVal;
		} /* Compare */

		/// <summary>
		/// This method compares this object with another one and returns
		/// whether this object is less than, equal to, or greater than the other object.
		/// </summary>
		/// <param name="other">Another <see cref="Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/> object.</param>
		/// <returns>
		/// This method compares the given <see cref="Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/> object and returns
		/// whether one this object is less than, equal to, or greater than the other.  If this object is less than
		/// <b>other</b>, the
		/// return value is negative.  If this object is equal to <b>other</b>, the return value is zero.  If this object is
		/// greater than <b>other</b>, the return value is positive.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">Thrown if <b>other</b> is a null reference.</exception>
		public int CompareTo(ConfSystemTimeSynchronization other)
		{
			int v_retVal;
			if( object.ReferenceEquals( other, null ) )
			{
				throw new ArgumentNullException( "other" );
			} /* if */

			int v_diff;
			String v_strB;
			v_diff = (int)( this.m_initialDelay - other.m_initialDelay );
			if( v_diff != 0 )
			{
				v_retVal = v_diff;
			} /* if */
			else
			{
				v_diff = (int)( this.m_period - other.m_period );
				if( v_diff != 0 )
				{
					v_retVal = v_diff;
				} /* if */
				else
				{
					v_diff = (int)( this.m_maxDifference - other.m_maxDifference );
					if( v_diff != 0 )
					{
						v_retVal = v_diff;
					} /* if */
					else
					{
						v_strB = other.m_timeServer;
						v_retVal = String.Compare( this.m_timeServer, v_strB, StringComparison.OrdinalIgnoreCase );
					} /* else */
				} /* else */
			} /* else */
			return v_retVal;
		} /* CompareTo */

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/>.
		/// </summary>
		/// <param name="obj">
		/// The <see cref="T:System.Object"/> to compare with the current <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/>.
		/// </param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current
		/// <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization"/>; otherwise, false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override sealed Boolean Equals( Object obj )
		{
			Boolean v_retVal;
			if( ( obj == null ) || ( obj.GetType() != typeof( ConfSystemTimeSynchronization ) ) )
			{
				v_retVal = false;
			} /* if */
			else
			{
				Int32 v_cmp = CompareTo( obj as ConfSystemTimeSynchronization );
				if( v_cmp == 0 )
				{
					v_retVal = true;
				} /* if */
				else
				{
					v_retVal = false;
				} /* else */
			} /* else */
			return v_retVal;
		} /* Equals */

		/// <summary>
		/// This method creates a hash code value for this
		/// <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization">ConfSystemTimeSynchronization</see>.
		/// </summary>
		/// <returns>
		/// A new 32-bit integer based on the values of the data members of this
		/// <see cref="T:Bririvo.Licensing.Clm.ConfSystemTimeSynchronization">ConfSystemTimeSynchronization</see> object.
		/// </returns>
		public override sealed Int32 GetHashCode()
		{
			Int32 v_retVal;
			Int32 v_hc;
			String v_timeServer;
			UInt32 v_maxDifference;
			UInt32 v_period;
			UInt32 v_initialDelay = m_initialDelay;
			v_hc = v_initialDelay.GetHashCode();
			v_period = m_period;
			v_hc = v_hc ^ v_period.GetHashCode();
			v_maxDifference = m_maxDifference;
			v_hc = v_hc ^ v_maxDifference.GetHashCode();
			if( m_timeServer != null )
			{
				v_timeServer = m_timeServer;
				v_hc = v_hc ^ v_timeServer.GetHashCode();
			} /* if */
			v_retVal = v_hc;
			return v_retVal;
		} /* GetHashCode */

		/// <summary>
		/// this operator overloads the equivalence operator, which returns a boolean indicating whether or not the two arguments are the same object,
		///  and if not, then tests whether their fields match exactly.
		/// </summary>
		/// <param name="o1"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <param name="o2"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <returns>
		/// a boolean value indicating whether or not the arguments are the same object, or have the same member data values.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator == ( ConfSystemTimeSynchronization o1, ConfSystemTimeSynchronization o2 )
		{
			Boolean v_retVal;
			if( object.ReferenceEquals(o1, o2) )
			{
				v_retVal = true;
			} /* if */
			else if( object.ReferenceEquals( o1, null ) || object.ReferenceEquals( o2, null ) )
			{
				v_retVal = false;
			} /* else if */
			else
			{
				v_retVal = o1.Equals( o2 );
			} /* else */
			return v_retVal;
		} /* op_Equality */

		/// <summary>
		/// This operators overloads the inequivalence operator, which returns a boolean indicating whether the two arguments are not the same object or they
		///  have unequal values.  This just returns the logical opposite of op_Equality
		/// </summary>
		/// <param name="o1"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <param name="o2"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <returns>
		/// the logical opposite of op_Equality.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator != ( ConfSystemTimeSynchronization o1, ConfSystemTimeSynchronization o2 )
		{
			Boolean v_retVal;
			if( object.ReferenceEquals(o1, o2) )
			{
				v_retVal = false;
			} /* if */
			else if( object.ReferenceEquals( o1, null ) || object.ReferenceEquals( o2, null ) )
			{
				v_retVal = true;
			} /* else if */
			else
			{
				v_retVal = ( !( o1.Equals( o2 ) ) );
			} /* else */
			return v_retVal;
		} /* op_Inequality */

		/// <summary>
		/// this operators overloads the operator &lt;, which determines whether one object is ordered before another.
		/// </summary>
		/// <param name="o1"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <param name="o2"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <returns>
		/// So if the first instance is ordered before the second instance, then the return value is true; otherwise, it is false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator < ( ConfSystemTimeSynchronization o1, ConfSystemTimeSynchronization o2 )
		{
			Boolean v_retVal;
			if( ( o1 != null ) && ( o1.CompareTo( o2 ) < 0 ) )
			{
				v_retVal = true;
			} /* if */
			else
			{
				v_retVal = false;
			} /* else */
			return v_retVal;
		} /* op_LessThan */

		/// <summary>
		/// this operators overloads the operator &gt;, which determines whether one object is ordered after another.
		/// </summary>
		/// <param name="o1"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <param name="o2"><b>ConfSystemTimeSynchronization</b> object.</param>
		/// <returns>
		/// If the first instance is ordered after the second instance, then the return value is true; otherwise, it is false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator > ( ConfSystemTimeSynchronization o1, ConfSystemTimeSynchronization o2 )
		{
			Boolean v_retVal;
			if( ( o1 != null ) && ( o1.CompareTo( o2 ) > 0 ) )
			{
				v_retVal = true;
			} /* if */
			else
			{
				v_retVal = false;
			} /* else */
			return v_retVal;
		} /* op_GreaterThan */

	} /* class ConfSystemTimeSynchronization */
} /* Bririvo.Licensing.Clm */
