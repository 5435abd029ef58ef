/*
 * Serves the local CLM to remote SOAP clients. Each instance passes the IClm calls on to the
 * IClmLocal of a factory held in static fields that all instances share. A set of Packed web
 * methods return their results as gzip-compressed XML. The factory must be set before any instance
 * is built, because the constructor reads its CLM: WorkerMain calls Service.Initialize before it
 * registers the receiver, and Shutdown later clears the receivers, detaches the signal handler and
 * releases the factory. The Packed methods require a ClientID SOAP header, which ValidateClientId
 * checks and ResetClientId clears.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Messaging;
using Bririvo.Licensing.Clm;

namespace clmrd
{
	[WebService(Namespace="urn:com.bririvo:clm/clmrd", Name="clmrdService")]
	[WebServiceBinding(ConformsTo=WsiProfiles.BasicProfile1_1)]
	[SoapActor("*")]
	public sealed partial class Service 
		:WebService, IClm
	{
		/// <summary>
		/// Shared by every instance the SOAP stack creates. The constructor and Clm read its CLM,
		/// and Shutdown sets it back to null, so it must be set before the first request arrives.
		/// </summary>
		private static ClmFactory clmFactory = null;
		private static ClientSessionRegistry sessions = new ClientSessionRegistry();
		private static ClientSession session = null;
		private IClmLocal localClm;
		/// <summary>
		/// Filled from the required ClientID SOAP header of the Packed web methods.
		/// </summary>
		private ClientIdentifier clientId;
		/// <summary>
		/// Shutdown detaches this delegate from the local CLM's Signal event.
		/// </summary>
		private static EventHandler<SignalEventArgs> signalHandler = new EventHandler<SignalEventArgs>(OnClmSignal);

		internal static IClmLocal Clm
		{
			get
			{
				return clmFactory.Clm as IClmLocal;
			}
		}

		/// <summary>
		/// The receivers are cleared first so the endpoint stops dispatching to Service before the
		/// factory it depends on is uninitialized and disposed. After this, Clm and the constructor
		/// can't be used until a factory is set again, and a second call throws.
		/// </summary>
		internal  static void Shutdown( ) 
		{
			if (clmFactory == null)
			{
				throw new System.InvalidOperationException("service has not been initialized");
			}
			SoapReceivers.Clear();
			(clmFactory.Clm as IClmLocal).Signal -= signalHandler;
			clmFactory.Uninitialize();
			// The factory is disposed only when it implements IDisposable.
			if (clmFactory as IDisposable != null)
			{
				(clmFactory as IDisposable).Dispose();
			}
			clmFactory = null;
		}

		public ClientIdentifier ClientID
		{
			get
			{
				return clientId;
			}
			set
			{
				clientId = value;
			}
		}

		/// <summary>
		/// Takes the shared factory's CLM. If that CLM is not an IClmLocal the constructor throws,
		/// and the finally block disposes the partly built WebService.
		/// </summary>
		public Service(
		)
		{
			Boolean constructed = false;
			try
			{
				localClm = clmFactory.Clm as IClmLocal;
				if (localClm != null)
				{
					constructed = true;
				}
				else
				{
					throw new System.InvalidOperationException(((String)Module1.d(303)));
				}
			}
			finally
			{
				if (!constructed)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Remote callers can't subscribe to or unsubscribe from this event: both accessors throw
		/// InvalidOperationException.
		/// </summary>
		public event System.EventHandler<SignalEventArgs> Signal
		{
			add
			{
				throw new InvalidOperationException();
			}
			remove
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// This member and the IClm members after it pass their arguments straight to the local
		/// CLM, and its results and exceptions come back unchanged.
		/// </summary>
		public IClmHandle CreateFeature(String name, String version)
		{
			IClmHandle rv = localClm.CreateFeature(name, version);
			return rv;
		}

		public bool IsFeaturePending(IClmHandle feature, ref int quantity)
		{
			// The cast to IClm selects that interface's implementation of the overload that takes
			// a ref quantity.
			bool rv = (localClm as IClm).IsFeaturePending(feature, ref quantity);
			return rv;
		}

		public bool IsFeaturePending(IClmHandle feature)
		{
			bool rv = (localClm as IClm).IsFeaturePending(feature);
			return rv;
		}

		public void FreeFeature(IClmHandle feature)
		{
			localClm.FreeFeature(feature);
		}

		public FeatureInfos QueryFeatureInfo(IClmHandle feature, bool distinctFeatureVersions)
		{
			FeatureInfos rv = localClm.QueryFeatureInfo(feature, distinctFeatureVersions);
			return rv;
		}

		public FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, bool distinctFeatureVersions)
		{
			FeatureInfos rv = localClm.QueryFeatureInfoWithoutUsers(feature, distinctFeatureVersions);
			return rv;
		}

		public bool Checkout(IClmHandle job, IClmHandle feature, int quantity, String checkOutId, ClmCheckoutDup checkOutDuplication, ref IClmHandle pendingFeature)
		{
			bool rv = (localClm as IClm).Checkout(job, feature, quantity, checkOutId, checkOutDuplication, ref pendingFeature);
			return rv;
		}

		public bool PeekCheckout(IClmHandle feature, int quantity)
		{
			bool rv = localClm.PeekCheckout(feature, quantity);
			return rv;
		}

		public String QueryProperty(IClmHandle pendingFeature, String prop)
		{
			String rv = localClm.QueryProperty(pendingFeature, prop);
			return rv;
		}

		public bool IsNodeLocked(IClmHandle pendingFeature)
		{
			bool rv = localClm.IsNodeLocked(pendingFeature);
			return rv;
		}

		public bool IsFloat(IClmHandle pendingFeature)
		{
			bool rv = localClm.IsFloat(pendingFeature);
			return rv;
		}

		public void Checkin(IClmHandle pendingFeature, bool force)
		{
			(localClm as IClm).Checkin(pendingFeature, force);
		}

		/// <summary>
		/// Non-forcing checkin: force is passed on as false.
		/// </summary>
		public void Checkin(IClmHandle pendingFeature)
		{
			(localClm as IClm).Checkin(pendingFeature, false);
		}

        public Entitlements BorrowFeatures(IClmHandle[] features, String localLicenseServerHosts, DateTime? expirationDate)
        {
            Entitlements rv = localClm.BorrowFeatures(features, localLicenseServerHosts, expirationDate);
            return rv;
        }

        /// <summary>
        /// The SOAP stack fills ClientID from the required header. The result of the matching
        /// unpacked call is then returned as gzip-compressed XML from Pack, or as null when that
        /// call returns null.
        /// </summary>
        [SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] PrepareOfflineActivationPacked(String entitlementId)
		{
			Byte[] rv = Pack(PrepareOfflineActivation(entitlementId));
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineActivationRequestPacked(String entitlementId, ClmReason reason, Byte[] offlineContent)
        {
            Byte[] rv = Pack(CreateOfflineActivationRequest(entitlementId, reason, offlineContent));
            return rv;
        }

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] CreateOfflineReturnActivatedRequestPacked(String entitlementId, ClmReason reason, Byte[] offlineContent)
        {
            Byte[] rv = Pack(CreateOfflineReturnActivatedRequest(entitlementId, reason, offlineContent));
            return rv;
        }

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod]
		public Byte[] QueryOfflineActivationResponsePacked(Byte[] offlineContent)
		{
			Byte[] rv = Pack(QueryOfflineActivationResponse(offlineContent));
			return rv;
		}

		[SoapHeader("ClientID", Direction=SoapHeaderDirection.In, Required=true)]
		[WebMethod(EnableSession=false)]
		public Byte[] ProcessOfflineActivationResponsePacked(ref Byte[] offlineContent)
        {
            // offlineContent is passed by ref, so whatever ProcessOfflineActivationResponse leaves
            // in it is sent back to the client beside the packed result.
            Byte[] rv = Pack(ProcessOfflineActivationResponse(ref offlineContent));
            return rv;
        }

		public StringDictionary QueryProductDescriptions(String language, System.Collections.Generic.IEnumerable<string> productIds)
		{
			StringDictionary rv = localClm.QueryProductDescriptions(language, productIds);
			return rv;
		}

		public LicenseServerLogs QueryLicenseServerLog(String filename, ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] logKinds, String[] featureNames, String[] userNames, String[] userNodes, String[] aids, String[] eids, DateTime? from, DateTime? to)
        {
            LicenseServerLogs rv = localClm.QueryLicenseServerLog(filename, content, logKinds, featureNames, userNames, userNodes, aids, eids, from, to);
            return rv;
        }

		/// <summary>
		/// Throws InvalidOperationException for a missing header, a null Id or a SecurityToken of
		/// zero; the last two cases share one message.
		/// </summary>
		private void ValidateClientId(
		)
		{
			if (ClientID == null)
			{
				throw new InvalidOperationException(((String)Module1.d(306)));
			}
			else
			{
				if (ClientID.Id == null)
				{
					throw new InvalidOperationException(((String)Module1.d(307)));
				}
				else
				{
					if (ClientID.SecurityToken == 0)
					{
						throw new System.InvalidOperationException(((String)Module1.d(307)));
					}
				}
			}
		}

		private void ResetClientId(
		)
		{
			ClientID = null;
		}

		/// <summary>
		/// Sorts CLM exceptions: the eleven listed types are expected outcomes and return false,
		/// and any other type returns true. The match is on the exact runtime type, so a subclass
		/// of a listed exception counts as unexpected. A null argument throws
		/// ArgumentNullException.
		/// </summary>
		private static bool IsUnexpected(ClmException exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }
            if ((exception.GetType() == typeof(ClmLicenseServerNotFoundException)) || 
				(exception.GetType() == typeof(ClmActivationIdNotFoundException)) || 
				(exception.GetType() == typeof(ClmFulfillmentNotFoundException)) || 
				(exception.GetType() == typeof(ClmActivatableNotFoundException)) || 
				(exception.GetType() == typeof(ClmMaximumNumberOfUsersReachedException)) || 
				(exception.GetType() == typeof(ClmNoSuchFeatureExistsException)) || 
				(exception.GetType() == typeof(ClmStartDateForFeatureNotReachedException)) ||
				(exception.GetType() == typeof(ClmOldFeatureVersionException)) || 
				(exception.GetType() == typeof(ClmExpired)) || 
				(exception.GetType() == typeof(ClmInvalidEntitlementId)) ||
                (exception.GetType() == typeof(ClmEntitlementIdNotRegistered)))
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// Serializes o with an XmlSerializer built for its runtime type, writing through a
		/// GZipStream into memory. A null argument gives a null result.
		/// </summary>
		private static Byte[] Pack(
			object o
		)
		{
			Byte[] result;
			XmlSerializer xmlSerializer = default(XmlSerializer);
			System.IO.MemoryStream memoryStream = default(System.IO.MemoryStream);
			System.IO.Compression.GZipStream gzipStream = default(System.IO.Compression.GZipStream);
			if (o == null)
			{
				result = null;
			}
			else
			{
				xmlSerializer = new XmlSerializer(o.GetType());
				// 2048 is only the starting capacity; the stream grows as needed.
				memoryStream = new System.IO.MemoryStream(2048);
				gzipStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress);
				try
				{
					xmlSerializer.Serialize(gzipStream, o);
					// Closing the gzip stream writes its final block and trailer and also closes
					// memoryStream; ToArray still works on a closed MemoryStream. Setting
					// gzipStream to null stops the finally block from closing it again.
					gzipStream.Close();
					gzipStream = null;
					result = memoryStream.ToArray();
				}
				finally
				{
					// gzipStream is still non-null here only when serialization threw.
					if (gzipStream != null)
					{
						gzipStream.Close();
					}
					if (memoryStream != null)
					{
						memoryStream.Close();
					}
				}
			}
			return result;
		}
	}
}
