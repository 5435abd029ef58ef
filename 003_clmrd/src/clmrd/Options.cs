using System;
using System.IO;
using System.Xml.Serialization;

using Bririvo.Licensing.Clm;

namespace clmrd
{
	/// <summary>
	/// Represents the options to start the service.
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute(Namespace="urn:com.bririvo:clm/clmrd")]
	public partial class Options
	{
		#region Private Data Members (8) 

		/// <summary>
		/// Singleton instance of options object.
		/// </summary>
		static Options singleton = null;

		/// <summary>
		/// Value that indicates the url service host name.
		/// </summary>
		private string urlServiceHostName;
		
		/// <summary>
		/// Value that indicates the url service port.
		/// </summary>
		private int urlServicePort;
		
		/// <summary>
		/// Value that indicates the url service path.
		/// </summary>
		private string urlServicePath;
		
		/// <summary>
		/// Value that indicates whether use loopback interface only
		/// </summary>
		private bool loopback;

		/// <summary>
		/// Value that represents the max amount of time an operation will end.
		/// </summary>
		private TimeSpan maxInactiveTime;

		/// <summary>
		/// Value that represents the server side configuration and settings.
		/// </summary>
		private Conf conf;

		#endregion Private Data Members 

		#region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="Options"/> class.
		/// </summary>
		private Options()
		{
			this.ResetToDefaults();
		}

		#endregion Constructors 

		#region Public Properties (8) 

		/// <summary>
		/// Gets or sets the url service host name.
		/// </summary>
		[XmlAttribute]
		public string UrlServiceHostName
		{
			get
			{
				return urlServiceHostName;
			}
			set
			{
				urlServiceHostName = value;
				if (!string.IsNullOrEmpty(urlServiceHostName))
				{
					urlServiceHostName = urlServiceHostName.Trim();
					urlServiceHostName = urlServiceHostName.TrimStart(new char[] { '@' });
				}
			}
		}

		/// <summary>
		/// Gets or sets the url service port.
		/// </summary>
		[XmlAttribute]
		public int UrlServicePort
		{
			get
			{
				if (urlServicePort == 0)
				{
					urlServicePort = Module1.ServerTrustedStorageMode() == 0 ?
						(Environment.Is64BitProcess ? 19705 : 19703) :
						(Environment.Is64BitProcess ? 19704 : 19702);
				}
				return urlServicePort; 
			}
			set
			{
				urlServicePort = value;
			}
		}

		/// <summary>
		/// Gets or sets the url service path.
		/// </summary>
		[XmlAttribute]
		public string UrlServicePath
		{
			get
			{
				if (string.IsNullOrEmpty(urlServicePath))
				{
					string defaultPath = "clmrd/services";
					urlServicePath = "/" + defaultPath;
				}
				return urlServicePath;
			}
			set
			{
				urlServicePath = value;
				if (!string.IsNullOrEmpty(urlServicePath))
				{
					urlServicePath = urlServicePath.Trim();
					if (!urlServicePath.StartsWith("/"))
					{
						urlServicePath = "/" + urlServicePath;
					}
				}
			}
		}

		/// <summary>
		/// Determines whether uses loopback interface only.
		/// </summary>
		[XmlAttribute]
		public bool Loopback
		{
			get
			{
				return loopback;
			}
			set
			{
				loopback = value;
			}
		}

		/// <summary>
		/// Gets or sets the max inactive time in seconds.
		/// </summary>
		[XmlAttribute]
		public int MaxInactiveTimeSeconds
		{
			get
			{
				return (int)(this.MaxInactiveTime.TotalSeconds);
			}
			set
			{
				TimeSpan time = TimeSpan.FromSeconds(value);
				this.MaxInactiveTime = time;
			}
		}

		/// <summary>
		/// Gets or sets the max inactive time.
		/// </summary>
		[XmlIgnore]
		public TimeSpan MaxInactiveTime
		{
			get
			{
				return this.maxInactiveTime.TotalSeconds > (60 * 2) ? 
					this.maxInactiveTime : 
					TimeSpan.FromSeconds(60 * 2);
			}
			set
			{
				maxInactiveTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the service configuration and settings.
		/// </summary>
		[XmlElement (ElementName="Conf", Order=0, Namespace = "urn:com.bririvo:clm/libclm")]
		public Conf Configuration
		{
			get
			{
				if (conf == null)
				{
					this.LoadDefaultConfiguration();
				}
				return conf;
			}
			set
			{
				conf = value;
			}
		}

		#endregion Public Properties 

		#region Internal Properties (2) 

		/// <summary>
		/// Gets the current instance of Options object.
		/// </summary>
		internal static Options Current
		{
			get
			{
				if (singleton == null)
				{
					singleton = LoadFromFile();
					if (singleton == null)
					{
						singleton = new Options();
					}
				}
				return singleton;
			}
		}

		/// <summary>
		/// Gets the file name with path where options are defined.
		/// </summary>
		internal static string FileName
		{
			get;
			private set;
		}


		#endregion Internal Properties 

		#region Internal Methods (2) 

		/// <summary>
		/// Default values for configuration.
		/// </summary>
		internal void ResetToDefaults()
		{
			urlServiceHostName = null;
			urlServicePort = Module1.ServerTrustedStorageMode() == 0 ?
				(Environment.Is64BitProcess ? 19705 : 19703) :
				(Environment.Is64BitProcess ? 19704 : 19702);
			urlServicePath = "/" + "clmrd/services";
			loopback = false;
			this.maxInactiveTime = TimeSpan.FromSeconds(7200);
			this.LoadDefaultConfiguration();
		}

		/// <summary>
		/// Saves into file.
		/// </summary>
		internal void Save()
		{
			if (!Directory.Exists(DirectoryName))
			{
				Directory.CreateDirectory(DirectoryName);
			}
			string credential = this.Configuration.ServiceCredential;
			this.Configuration.EncryptServiceCredential();
			if (this.Configuration.ServiceCredentialEncrypted != null)
			{
				this.Configuration.ServiceCredential = null;
			}

			string proxyCredential = this.Configuration.Proxy;
			this.Configuration.EncryptProxyCredential();
			if (this.Configuration.ProxyEncrypted != null)
			{
				this.Configuration.Proxy = null;
			}

			FileStream fs = null;
			try
			{
				fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
				xmlSerializer.Serialize(fs, this);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}
			this.Configuration.ServiceCredential = credential;
			this.Configuration.Proxy = proxyCredential;
		}

		/// <summary>
		/// Applies a command line argument to the options.
		/// </summary>
		/// <param name="argument">Argument with its leading switch character.</param>
		internal void ApplyArgument(string argument)
		{
			if (!string.IsNullOrEmpty(argument))
			{
				argument = argument.Substring(1);
				if (argument.StartsWith("-host:", StringComparison.OrdinalIgnoreCase) || argument.StartsWith("h:", StringComparison.OrdinalIgnoreCase))
				{
					urlServiceHostName = argument.Substring(argument.IndexOf(":") + 1);
				}
				else if (argument.StartsWith("-port:", StringComparison.OrdinalIgnoreCase) || argument.StartsWith("p:", StringComparison.OrdinalIgnoreCase))
				{
					if (!int.TryParse(argument.Substring(argument.IndexOf(":") + 1), out urlServicePort))
					{
						urlServicePort = 0;
					}
				}
				else if (argument.Equals("-loopback", StringComparison.OrdinalIgnoreCase) || argument.Equals("lb", StringComparison.OrdinalIgnoreCase))
				{
					loopback = true;
				}
			}
		}

		#endregion Internal Methods 

		#region Private Methods (2) 

		/// <summary>
		/// Serialized object from file.
		/// </summary>
		/// <returns>An instance of Options serialized object.</returns>
		private static Options LoadFromFile()
		{
			Options result = null;
			FileStream fs = null;
			XmlSerializer xmlSerializer = null;

			result = null;
			fs = null;
			try
			{
				try
				{
					fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
					xmlSerializer = new XmlSerializer(typeof(Options));
					result = (Options)xmlSerializer.Deserialize(fs);
				}
				catch
				{
					return null;
				}
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
				}
			}

			if (result != null)
			{
				//We need to use the decrypted pair of username-password
				if (result.Configuration.ServiceCredential != null)
				{
					result.Save();
				}
				else
				{
					result.Configuration.DecryptServiceCredential();
				}
				//We need to use the decrypted pair of username-password for proxy authentication
				if (result.Configuration.Proxy != null && result.Configuration.ProxyAuthentication)
				{
					result.Save();
				}
				else
				{
					result.Configuration.DecryptProxyCredential();
				}
			}

			return result;
		}


		/// <summary>
		/// Gets the directory where the options file is stored.
		/// </summary>
		private static string DirectoryName
		{
			get
			{
                string result = null;
                using (var detect = new CLM.CustomizationManager.ClmCustomerDetect())
                {
                    result = Path.Combine(
                       Environment.GetFolderPath
                       (
                           Environment.SpecialFolder.CommonApplicationData
                       ),
                       string.Format("{0}{1}CLM", detect.GetCompanyFolder(), Path.DirectorySeparatorChar)
                   );
                }
                return result;
			}
		}
		#endregion Private Methods 
	}

}
