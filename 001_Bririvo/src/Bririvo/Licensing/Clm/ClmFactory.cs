using System;

namespace Bririvo.Licensing.Clm
{
	/// <summary>
	/// Factory to create an IClm instance. e.g
	/// this is an entry point for the CLM API.
	/// 
	/// Typical initialization:
	/// - Create a new ConfRemote object. Load parameters from a config file using ConfRemote.CreateXmlFile(),
	///   may create a config file using the GUI-CLM wizard.
	/// - Create a new Conf object. Load parameters from another config file using Conf.CreateXmlFile() or
	///   create a checkout based Conf object using Conf.CreateCheckout().
	/// - Create a new instance of this Factory.
	/// - To create a callback object, call ConfRemote.XmlCreateLicenseServerInfo() by supplying the ConfRemote
	///   object as argument. 
	/// - Set OnLicenseServerInfo callback by calling ConfRemote.RController.SetEvents() 
	///   by supplying the ConfRemote and the callback object as arguments.
	/// - Initialize the Factory by calling InitializeRemote(). Typically the network layer should be
	///   initialized during this call, without actually performing any network traffic yet.
	/// - [... start of business logic]
	/// - Create an IClm instance by calling Clm, set the optional callback methods.
	/// - Call IClm.AttachJob() to actually create a connection to the CLM.
	/// - Call CLM function available within IClm (alloc, dealloc, look, etc.)
	/// - Call IClm.Detach() to detach from the CLM.
	/// - [... end of business logic]
	/// - Uninitialize the Factory by calling Uninitialize() 
	/// 
	/// </summary>
	public sealed partial class ClmFactory : IDisposable
	{
		private bool isDisposed = false;
		
		private static IClmLocal instanceLocal = null;
		private static Conf confLocal = null;
		
		private ClmFactoryState state = ClmFactoryState.Uninitialized;
		private IClm clm = null;


		#region Properties
		public ClmFactoryState FactoryState
		{
			get
			{
				return this.state;
			}
		}
		
		public IClm Clm
		{
			get
			{
				this.VerifyNotDisposed();
				if (this.state == ClmFactoryState.Uninitialized)
				{
					throw new System.InvalidOperationException("Factory has not been initialized, call initialize before");
				}

				return this.clm;
			}
		}
		#endregion


		#region Constructors and Destructor
		public ClmFactory()
		{
		}
		#endregion


		#region Public Methods
		public void InitializeLocal(Conf conf, 
									bool skipSupportFeatureVerificaton)
		{
			this.VerifyNotDisposed();

			if (this.state != ClmFactoryState.Uninitialized)
			{
				throw new System.InvalidOperationException("Already initialized, call uninitialize before");
			}

			if (instanceLocal == null)
			{
				instanceLocal = new ClmLocal();
				try
				{
					(instanceLocal as ClmLocal).CreateDefaultContextAndJobLocal(conf);
				}
				catch
				{
					instanceLocal = null;
					throw;
				}
			}
			else
			{
				Conf confPrevious = ClmFactory.confLocal;
				if (confPrevious == null ||
					!(confPrevious == conf))
				{
					instanceLocal.UpdateConf(conf, skipSupportFeatureVerificaton);
				}
			}

			this.clm = instanceLocal;
			confLocal = conf;
			this.state = ClmFactoryState.LocalInitialized;
		}

		public void InitializeRemote(ConfRemote confRemote, 
									 Conf conf, 
									 bool skipSupportFeatureVerificaton)
		{
			this.VerifyNotDisposed();

			if (confRemote == null)
			{
				throw new System.ArgumentNullException("confRemote");
			}

			if (this.state != ClmFactoryState.Uninitialized)
			{
				throw new System.InvalidOperationException("Already initialized, call uninitialize before");
			}

			this.clm = ClmRemoteFactory.Create(confRemote, conf, skipSupportFeatureVerificaton);
			this.state = ClmFactoryState.RemoteInitialized;
		}

		public void InitializePooledRemote(ConfRemote confRemote, 
										   Conf conf)
		{
			this.VerifyNotDisposed();

			if (confRemote == null)
			{
				throw new System.ArgumentNullException("confRemote");
			}

			if (this.state != ClmFactoryState.Uninitialized)
			{
				throw new System.InvalidOperationException("Already initialized, call uninitialize before");
			}

			this.clm = ClmRemoteFactory.CreatePooled(confRemote, conf);
			this.state = ClmFactoryState.RemoteInitialized;
		}

		public void Uninitialize()
		{
			ClmRemote clmRemote = null;

			this.VerifyNotDisposed();

			if (this.state != ClmFactoryState.Uninitialized)
			{
				if (this.clm.GetType() == typeof(ClmRemote))
				{
					clmRemote = this.clm as ClmRemote;
					if (!clmRemote.IsPooled)
					{
						clmRemote.TeardownConnections();
					}
				}

				this.clm = null;
				this.state = ClmFactoryState.Uninitialized;
			}
		}
		#endregion


		#region Private methods
		private void VerifyNotDisposed()
		{
			if (this.isDisposed)
			{
				throw new ObjectDisposedException("ClmFactory", "Some function was called on already disposed object");
			}
		}
		#endregion


		#region - IDisposable -
		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}


		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
