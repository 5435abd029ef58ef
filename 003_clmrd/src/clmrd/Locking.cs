using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Acquires a monitor lock on an object and releases it when disposed.
/// </summary>
internal class MonitorLock : IDisposable
{
    private const int WaitTimeoutHResult = unchecked((int)0x80070102);

    private object nativeLock;
    private bool shouldDispose;

    public MonitorLock(object value, int millisecondsTimeout)
    {
        this.nativeLock = value;
        this.shouldDispose = false;
        this.EnterWithTimeoutMs(millisecondsTimeout);
    }

    public MonitorLock(Bririvo.Licensing.Clm.ClientIdentifier value, int millisecondsTimeout)
    {
        this.nativeLock = value;
        this.shouldDispose = false;
        this.EnterWithTimeoutMs(millisecondsTimeout);
    }

    public MonitorLock(ClientSessionRegistry value)
    {
        this.nativeLock = value;
        this.shouldDispose = false;
        this.EnterWithTimeoutMs(-1);
    }

    public MonitorLock(Tracer value)
    {
        this.nativeLock = value;
        this.shouldDispose = false;
        this.EnterWithTimeoutMs(-1);
    }

    public MonitorLock(object value)
    {
        this.nativeLock = value;
        this.shouldDispose = false;
        this.EnterWithTimeoutMs(-1);
    }

    public bool IsLockTaken()
    {
        return shouldDispose;
    }

    public string LockStatus()
    {
        if (this.shouldDispose)
        {
            return f.ael;
        }
        return f.b;
    }

    public void EnterWithTimeout(TimeSpan timeout)
    {
        if (!this.shouldDispose)
        {
            Monitor.TryEnter(this.nativeLock, timeout, ref this.shouldDispose);
            if (!this.shouldDispose)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public void Enter()
    {
        if (!this.shouldDispose)
        {
            Monitor.TryEnter(this.nativeLock, -1, ref this.shouldDispose);
            if (!this.shouldDispose)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public void EnterWithTimeoutMs(int millisecondsTimeout)
    {
        if (!this.shouldDispose)
        {
            Monitor.TryEnter(this.nativeLock, millisecondsTimeout, ref this.shouldDispose);
            if (!this.shouldDispose)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public bool TryEnterWithTimeout(TimeSpan timeout)
    {
        if (!this.shouldDispose)
        {
            Monitor.TryEnter(this.nativeLock, timeout, ref this.shouldDispose);
            if (!this.shouldDispose)
            {
                return false;
            }
        }
        return true;
    }

    public bool TryEnterWithTimeoutMs(int millisecondsTimeout)
    {
        if (!this.shouldDispose)
        {
            Monitor.TryEnter(this.nativeLock, millisecondsTimeout, ref this.shouldDispose);
            if (!this.shouldDispose)
            {
                return false;
            }
        }
        return true;
    }

    public void Exit()
    {
        if (this.shouldDispose)
        {
            Monitor.Exit(this.nativeLock);
            this.shouldDispose = false;
        }
    }

    protected virtual void Dispose2(bool disposing)
    {
        if (disposing)
        {
            this.Exit();
        }
    }

    public void Dispose()
    {
        this.Dispose2(true);
        GC.SuppressFinalize(this);
    }
}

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
