/*
 * Wraps Monitor so that a lock is taken in a constructor and released by Dispose, for use in a
 * using block. Each constructor stores the target, clears lockTaken and enters at once, waiting
 * indefinitely (-1) unless a millisecond timeout is given; a failed wait throws the exception
 * mapped from the fixed HRESULT. The Enter methods do nothing while the lock is held, the TryEnter
 * methods return false instead of throwing, and Exit releases only when lockTaken is set.
 */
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
    /// <summary>
    /// Passed by ref to Monitor.TryEnter, which sets it true only when the lock was acquired; every
    /// Enter and Exit checks it first.
    /// </summary>
    private bool lockTaken;

    public MonitorLock(object value, int millisecondsTimeout)
    {
        this.lockObject = value;
        this.lockTaken = false;
        // Because a failed enter throws, a constructed instance always holds its lock.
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
            // A timeout of 0 tries once without waiting; -1 waits until the lock is free.
            Monitor.TryEnter(this.lockObject, millisecondsTimeout, ref this.lockTaken);
            if (!this.lockTaken)
            {
                throw Marshal.GetExceptionForHR(WaitTimeoutHResult);
            }
        }
    }

    /// <summary>
    /// Also returns true when this instance already held the lock.
    /// </summary>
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
            // Monitor.Exit must run on the thread that entered; clearing the flag makes a second
            // Exit or Dispose do nothing.
            Monitor.Exit(this.lockObject);
            this.lockTaken = false;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only the disposing path releases the lock; a call with false leaves it held.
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
