using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Acquires a monitor lock on an object and releases it when disposed.
/// </summary>
internal class MonitorLock : IDisposable
{
    private const int WaitTimeoutHResult = unchecked((int)0x80070102);

    private object lockObject;
    private bool lockTaken;

    public MonitorLock(object value, int millisecondsTimeout)
    {
        this.lockObject = value;
        this.lockTaken = false;
        this.EnterWithTimeoutMs(millisecondsTimeout);
    }

    public MonitorLock(Bririvo.Licensing.Clm.ClientIdentifier value, int millisecondsTimeout)
    {
        this.lockObject = value;
        this.lockTaken = false;
        this.EnterWithTimeoutMs(millisecondsTimeout);
    }

    public MonitorLock(ClientSessionRegistry value)
    {
        this.lockObject = value;
        this.lockTaken = false;
        this.EnterWithTimeoutMs(-1);
    }

    public MonitorLock(Tracer value)
    {
        this.lockObject = value;
        this.lockTaken = false;
        this.EnterWithTimeoutMs(-1);
    }

    public MonitorLock(object value)
    {
        this.lockObject = value;
        this.lockTaken = false;
        this.EnterWithTimeoutMs(-1);
    }

    public bool IsLockTaken()
    {
        return lockTaken;
    }

    public string LockStatus()
    {
        if (this.lockTaken)
        {
            return f.ael;
        }
        return f.b;
    }

    public void EnterWithTimeout(TimeSpan timeout)
    {
        if (!this.lockTaken)
        {
            Monitor.TryEnter(this.lockObject, timeout, ref this.lockTaken);
            if (!this.lockTaken)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public void Enter()
    {
        if (!this.lockTaken)
        {
            Monitor.TryEnter(this.lockObject, -1, ref this.lockTaken);
            if (!this.lockTaken)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public void EnterWithTimeoutMs(int millisecondsTimeout)
    {
        if (!this.lockTaken)
        {
            Monitor.TryEnter(this.lockObject, millisecondsTimeout, ref this.lockTaken);
            if (!this.lockTaken)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    public bool TryEnterWithTimeout(TimeSpan timeout)
    {
        if (!this.lockTaken)
        {
            Monitor.TryEnter(this.lockObject, timeout, ref this.lockTaken);
            if (!this.lockTaken)
            {
                return false;
            }
        }
        return true;
    }

    public bool TryEnterWithTimeoutMs(int millisecondsTimeout)
    {
        if (!this.lockTaken)
        {
            Monitor.TryEnter(this.lockObject, millisecondsTimeout, ref this.lockTaken);
            if (!this.lockTaken)
            {
                return false;
            }
        }
        return true;
    }

    public void Exit()
    {
        if (this.lockTaken)
        {
            Monitor.Exit(this.lockObject);
            this.lockTaken = false;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.Exit();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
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
