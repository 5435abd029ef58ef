using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Threading;

internal class MonitorLock : IDisposable
{
    private object syncObject = null;
    private bool lockTaken = false;

    public MonitorLock(object target, int timeout)
    {
        syncObject = target;
        lockTaken = false;
        Entering(timeout);
    }
    public MonitorLock(Bririvo.Licensing.Clm.ClientIdentifier target, int timeout)
    {
        syncObject = target;
        lockTaken = false;
        Entering(timeout);
    }

    private void Close()
    {
        Exiting();
    }

    public bool IsLockHeld()
    {
        bool held = lockTaken;
        return held;
    }
    public string HoldingLock
    {
        get
        {
            string y;
            bool m = lockTaken;
            string n = ((m) ? hp.aaa : hp.b);
            y = n
                    ;
            return y;
        }
    }
    public void Entering(TimeSpan timeout)
    {
        if (lockTaken)
        {
            return;
        }
        Monitor.TryEnter(syncObject, timeout, ref lockTaken);
        if (!lockTaken)
        {
            throw Marshal.GetExceptionForHR(-2147024638);
        }
    }


    public void Enter()
    {
        if (lockTaken)
        {
            return;
        }
        Monitor.TryEnter(syncObject, -1, ref lockTaken);
        if (!lockTaken)
        {
            throw Marshal.GetExceptionForHR(-2147024638);
        }
    }

    public void Entering(int timeout)
    {
        if (lockTaken)
        {
            return;
        }
        Monitor.TryEnter(syncObject, timeout, ref lockTaken);
        if (!lockTaken)
        {
            throw Marshal.GetExceptionForHR(-2147024638);
        }
    }

    public bool TryEnter(TimeSpan timeout)
    {
        if (!lockTaken)
        {
            Monitor.TryEnter(syncObject, timeout, ref lockTaken);
            if (!lockTaken)
            {
                return false;
            }
        }
        return true;
    }

    public bool Enter(int timeout)
    {
        if (!lockTaken)
        {
            Monitor.TryEnter(syncObject, timeout, ref lockTaken);
            if (!lockTaken)
            {
                return false;

            }
        }
        return true;
    }



    public void Exiting()
    {
        if (lockTaken)
        {
            Monitor.Exit(syncObject);
            lockTaken = false;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Exiting();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public MonitorLock(object target)
    {
        syncObject = target;
        lockTaken = false;
        Entering(-1);
    }


}
