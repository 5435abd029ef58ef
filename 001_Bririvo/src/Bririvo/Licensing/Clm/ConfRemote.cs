using System;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using Bririvo.Utility;

namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// Remote API configuration.
	/// </summary>
	[XmlRoot( Namespace = "urn:com.bririvo:clm/libclm" )]
	[Serializable]
	public sealed class ConfRemote : ICloneable, IComparable<ConfRemote>
	{
		private String m_urlServiceScheme;
		private String m_urlServiceHostName;
		private Int32 m_urlServicePort;
		private String m_urlServicePath;

		/// <summary>
		/// Gets or sets the URL service scheme.
		/// </summary>
		/// <value>The URL service scheme.</value>
		[XmlAttribute]
		public String UrlServiceScheme
		{
			get
			{
				return m_urlServiceScheme;
			} /* get */
			set
			{
				m_urlServiceScheme = value;
			} /* set */
		} /* UrlServiceScheme */

		/// <summary>
		/// Gets or sets the name of the URL service host.
		/// </summary>
		/// <value>The name of the URL service host.</value>
		[XmlAttribute]
		public String UrlServiceHostName
		{
			get
			{
				return m_urlServiceHostName;
			} /* get */
			set
			{
				m_urlServiceHostName = value;
			} /* set */
		} /* UrlServiceHostName */

		/// <summary>
		/// Gets or sets the URL service port.
		/// </summary>
		/// <value>The URL service port.</value>
		[XmlAttribute]
		public Int32 UrlServicePort
		{
			get
			{
				return m_urlServicePort;
			} /* get */
			set
			{
				m_urlServicePort = value;
			} /* set */
		} /* UrlServicePort */

		/// <summary>
		/// Gets or sets the URL service path.
		/// </summary>
		/// <value>The URL service path.</value>
		[XmlAttribute]
		public String UrlServicePath
		{
			get
			{
				return m_urlServicePath;
			} /* get */
			set
			{
				m_urlServicePath = value;
			} /* set */
		} /* UrlServicePath */

		/// <summary>
		/// Gets the URL service.
		/// </summary>
		/// <value>The URL service.</value>
		[XmlIgnore]
		public String UrlService
		{
			get
			{
				String v_retVal = null;
				if( ( !( String.IsNullOrEmpty( m_urlServiceScheme ) ) ) && ( !( String.IsNullOrEmpty( m_urlServiceHostName ) ) ) && ( m_urlServicePort > 0 ) && ( !( String.IsNullOrEmpty( m_urlServicePath ) ) ) )
				{
					Int32 v_idx;
					Int32 v_newPort;
					String v_newPath;
					v_retVal = m_urlServiceHostName.TrimStart( '@' );
					v_idx = v_retVal.IndexOf( ':' );
					if( v_idx > 0 )
					{
						v_retVal = v_retVal.Substring(0, v_idx );
					} /* if */
					v_newPath = m_urlServicePath;
					v_newPort = m_urlServicePort;
					v_retVal = m_urlServiceScheme + v_retVal + ":" + v_newPort + '/' + v_newPath.Trim( '/' );
				} /* if */
				else
				{
					v_retVal = null;
				} /* else */
				return v_retVal;
			} /* get */
		} /* UrlService */

		/// <summary>
		/// Gets the default URL service scheme.
		/// </summary>
		/// <value>The default URL service scheme.</value>
		public static String DefaultUrlServiceScheme
		{
			get
			{
				return "soap.tcp://";
			} /* get */
		} /* DefaultUrlServiceScheme */

		/// <summary>
		/// Gets the default URL service port.
		/// </summary>
		/// <value>The default URL service port.</value>
		public static Int32 DefaultUrlServicePort
		{
			get
			{
				return 19702;
			} /* get */
		} /* DefaultUrlServicePort */

		/// <summary>
		/// Gets the default URL service 64 port.
		/// </summary>
		/// <value>The default URL service 64 port.</value>
		public static Int32 DefaultUrlServicePort64
		{
			get
			{
				return 19704;
			} /* get */
		} /* DefaultUrlServicePort64 */

		/// <summary>
		/// Gets the default URL service port server trusted storage.
		/// </summary>
		/// <value>The default URL service port server trusted storage.</value>
		public static Int32 DefaultUrlServicePortServerTrustedStorage
		{
			get
			{
				return 19703;
			} /* get */
		} /* DefaultUrlServicePortServerTrustedStorage */

		/// <summary>
		/// Gets the default URL service 64 port server trusted storage.
		/// </summary>
		/// <value>The default URL service 64 port server trusted storage.</value>
		public static Int32 DefaultUrlServicePortServerTrustedStorage64
		{
			get
			{
				return 19705;
			} /* get */
		} /* DefaultUrlServicePortServerTrustedStorage64 */

		/// <summary>
		/// Gets the default URL service path.
		/// </summary>
		/// <value>The default URL service path.</value>
		public static String DefaultUrlServicePath
		{
			get
			{
				return "clmrd/services";
			} /* get */
		} /* DefaultUrlServicePath */

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/> class.
		/// </summary>
		public ConfRemote()
		{
			m_urlServiceScheme = "soap.tcp://";
			m_urlServicePort = 19702;
			m_urlServicePath = "clmrd/services";
		} /* ConfRemote */

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/>.</returns>
		public override sealed String ToString()
		{
			StringBuilder sb = null;
			sb = new StringBuilder();
			String v_retVal;
			String v_urlServicePath;
			String v_urlServiceHostName;
			String v_urlServiceScheme = m_urlServiceScheme;
			sb.Append( "UrlServiceScheme=" + v_urlServiceScheme );
			v_urlServiceHostName = m_urlServiceHostName;
			sb.Append( ", UrlServiceHostName=" + v_urlServiceHostName );
			Int32 v_urlServicePort = m_urlServicePort;
			sb.Append( ", UrlServicePort=" + v_urlServicePort.ToString() );
			v_urlServicePath = m_urlServicePath;
			sb.Append( ", UrlServicePath=" + v_urlServicePath );
			v_retVal = sb.ToString();
			return v_retVal;
		} /* ToString */

		/// <summary>
		/// This method creates a new object, which is initialized with exactly the
		/// same values as <b>this</b>.
		/// </summary>
		/// <returns>
		/// The clone of this object.  The type of the return value is
		/// <see cref="Bririvo.Licensing.Clm.ConfRemote" />, but the declared return type is <see cref="T:System.Object"/>
		/// to be compatible with other CLR languages like VB.NET.
		/// </returns>
		public Object Clone()
		{
			ConfRemote v_retVal = null;
			v_retVal = new ConfRemote();
			String v_urlServicePath;
			String v_urlServiceHostname;
			Int32 v_urlServicePort;
			String v_urlServiceScheme = m_urlServiceScheme;
			v_retVal.m_urlServiceScheme = v_urlServiceScheme;
			v_urlServiceHostname = m_urlServiceHostName;
			v_retVal.m_urlServiceHostName = v_urlServiceHostname;
			v_urlServicePort = m_urlServicePort;
			v_retVal.m_urlServicePort = v_urlServicePort;
			v_urlServicePath = m_urlServicePath;
			v_retVal.m_urlServicePath = v_urlServicePath;
			LoggerComponent.DiagnosticLog( "connection string being used:", LoggerComponent.LogType.DiagnosticInfo, m_urlServiceHostName, "" );
			return v_retVal;
		} /* Clone */

		/// <summary>
		/// This method compares the two given <see cref="Bririvo.Licensing.Clm.ConfRemote"/> objects and returns
		/// whether one is less than, equal to, or greater than the other.
		/// </summary>
		/// <param name="objA">One object to be compared.</param>
		/// <param name="objB">Another object to be compared.</param>
		/// <returns>
		/// This method compares the two given <see cref="Bririvo.Licensing.Clm.ConfRemote"/> objects and returns
		/// whether one is less than, equal to, or greater than the other.  If <b>objA</b> is less than <b>objB</b>, the
		/// return value is negative.  If <b>objA</b> is equal to <b>objB</b>, the return value is zero.  If <b>objA</b> is
		/// greater than <b>objB</b>, the return value is positive.
		/// </returns>
		public static int Compare(ConfRemote objA, ConfRemote objB)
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
		/// <param name="other">Another <see cref="Bririvo.Licensing.Clm.ConfRemote"/> object.</param>
		/// <returns>
		/// This method compares the given <see cref="Bririvo.Licensing.Clm.ConfRemote"/> object and returns
		/// whether one this object is less than, equal to, or greater than the other.  If this object is less than
		/// <b>other</b>, the
		/// return value is negative.  If this object is equal to <b>other</b>, the return value is zero.  If this object is
		/// greater than <b>other</b>, the return value is positive.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">Thrown if <b>other</b> is a null reference.</exception>
		public int CompareTo( ConfRemote other )
		{
			int v_retVal;
			if( object.ReferenceEquals( other, null ) )
			{
				throw new ArgumentNullException( "other" );
			} /* if */

			int v_diff;
			String v_urlServicePathB;
			String v_urlServiceHostnameB;
			String v_urlServiceSchemeB;
			v_urlServiceSchemeB = other.m_urlServiceScheme;
			v_retVal = String.Compare( this.m_urlServiceScheme, v_urlServiceSchemeB, StringComparison.Ordinal );
			if( v_retVal != 0 )
			{
			} /* if */
			else
			{
				v_urlServiceHostnameB = other.m_urlServiceHostName;
				v_retVal = String.Compare( this.m_urlServiceHostName, v_urlServiceHostnameB, StringComparison.Ordinal );
				if( v_retVal != 0 )
				{
				} /* if */
				else
				{
					v_diff = ( this.m_urlServicePort - other.m_urlServicePort );
					if( v_diff != 0 )
					{
						v_retVal = v_diff;
					} /* if */
					else
					{
						v_urlServicePathB = other.m_urlServicePath;
						v_retVal = String.Compare( this.m_urlServicePath, v_urlServicePathB, StringComparison.Ordinal );
					} /* else */
				} /* else */
			} /* else */
			return v_retVal;
		} /* CompareTo */

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/>.
		/// </summary>
		/// <param name="obj">
		/// The <see cref="T:System.Object"/> to compare with the current <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/>.
		/// </param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote"/>; otherwise, false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override sealed Boolean Equals( Object obj )
		{
			Boolean v_retVal;
			if( ( obj == null ) || ( obj.GetType() != typeof( ConfRemote ) ) )
			{
				v_retVal = false;
			} /* if */
			else
			{
				Int32 v_cmp = CompareTo( obj as ConfRemote );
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
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote">ConfRemote</see>.
		/// </summary>
		/// <returns>
		/// A new 32-bit integer based on the values of the data members of this
		/// <see cref="T:Bririvo.Licensing.Clm.ConfRemote">ConfRemote</see> object.
		/// </returns>
		public override sealed Int32 GetHashCode()
		{
			Int32 v_retVal;
			Int32 v_hc = 0;
			String v_urlServicePath;
			int v_urlServicePort;
			String v_urlServiceHostname;
			String v_urlServiceScheme;
			if( m_urlServiceScheme != null )
			{
				v_urlServiceScheme = m_urlServiceScheme;
				v_hc = v_hc ^ v_urlServiceScheme.GetHashCode();
			} /* if */
			if( m_urlServiceHostName != null )
			{
				v_urlServiceHostname = m_urlServiceHostName;
				v_hc = v_hc ^ v_urlServiceHostname.GetHashCode();
			} /* if */
			v_urlServicePort = m_urlServicePort;
			v_hc = v_hc ^ v_urlServicePort;
			if( m_urlServicePath != null )
			{
				v_urlServicePath = m_urlServicePath;
				v_hc = v_hc ^ v_urlServicePath.GetHashCode();
			} /* if */
			v_retVal = v_hc;
			return v_retVal;
		} /* GetHashCode */

		/// <summary>
		/// this operator overloads the equivalence operator, which returns a boolean indicating whether or not the two arguments are the same object,
		///  and if not, then tests whether their fields match exactly.
		/// </summary>
		/// <param name="o1"><b>ConfRemote</b> object.</param>
		/// <param name="o2"><b>ConfRemote</b> object.</param>
		/// <returns>
		/// a boolean value indicating whether or not the arguments are the same object, or have the same member data values.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator == ( ConfRemote o1, ConfRemote o2 )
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
		/// <param name="o1"><b>ConfRemote</b> object.</param>
		/// <param name="o2"><b>ConfRemote</b> object.</param>
		/// <returns>
		/// the logical opposite of op_Equality.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator != ( ConfRemote o1, ConfRemote o2 )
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
		/// <param name="o1"><b>ConfRemote</b> object.</param>
		/// <param name="o2"><b>ConfRemote</b> object.</param>
		/// <returns>
		/// So if the first instance is ordered before the second instance, then the return value is true; otherwise, it is false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator < ( ConfRemote o1, ConfRemote o2 )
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
		/// <param name="o1"><b>ConfRemote</b> object.</param>
		/// <param name="o2"><b>ConfRemote</b> object.</param>
		/// <returns>
		/// If the first instance is ordered after the second instance, then the return value is true; otherwise, it is false.
		/// </returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static Boolean operator > ( ConfRemote o1, ConfRemote o2 )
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

	} /* class ConfRemote */
} /* Bririvo.Licensing.Clm */
