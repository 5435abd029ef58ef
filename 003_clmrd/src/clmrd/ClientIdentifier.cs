namespace clmrd
{
	/// <summary>
	/// Defines the client identifier.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace="urn:com.bririvo:clm/clmrd")]
	public sealed class ClientIdentifier : System.Web.Services.Protocols.SoapHeader
	{
		/// <summary>
		/// Contains client identifier.
		/// </summary>
		private string _id;

		/// <summary>
		/// Contains client name.
		/// </summary>
		private string _name;

		/// <summary>
		/// Contains security token. 
		/// </summary>
		private int _token;

		/// <summary>
		/// Gets or sets value indicating client identifier.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Gets or sets value indicating client name.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the security token for this client.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
		public int SecurityToken
		{
			get
			{
				return _token;
			}
			set
			{
				_token = value;
			}
		}

		/// <summary>
		/// Initializes an empty new instance of the <see cref="ClientIdentifier"/> class.
		/// </summary>
		public ClientIdentifier()
		{
			Id = null;
		}
	}
}
