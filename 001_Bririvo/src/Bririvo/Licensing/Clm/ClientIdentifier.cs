/*
 * Carries a client's id, name and integer security token as a SOAP header, serialized as XML
 * elements. GenerateSecurityToken fills the token from the native generator state held in prng, so
 * that state must be set before it is called. Dispose releases the token slot only on the explicit
 * disposing path.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	[XmlRoot(Namespace = "urn:com.bririvo:clm/clmrd")]
	public sealed partial class ClientIdentifier : SoapHeader, IDisposable
	{
		private string id;

		private string name;

		private int securityToken;

		/// <summary>
		/// Native generator state; GenerateSecurityToken throws InvalidOperationException while
		/// this is null.
		/// </summary>
		private unsafe TokenSlot* prng;

		[XmlElement]
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[XmlElement]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[XmlElement]
		public int SecurityToken
		{
			get
			{
				return securityToken;
			}
			set
			{
				securityToken = value;
			}
		}

		internal unsafe void GenerateSecurityToken()
		{
			if (prng == null)
			{
				throw new InvalidOperationException("PRNG has not been initialized");
			}
			SecurityToken = Module1.NextSecurityToken(prng);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseTokenSlot();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
