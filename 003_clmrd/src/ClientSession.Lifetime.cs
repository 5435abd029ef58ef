using System;
using Bririvo.Licensing.Clm;
using ClientIdentifier = clmrd.ClientIdentifier;

internal sealed partial class ClientSession
{
	// The session of a client that has sent its first call: the generator continues from that call's token.
	internal unsafe ClientSession(ClientIdentifier cid, Conf configuration, TimeSpan maxInactiveTime)
	{
		Name = cid.Name;
		Configuration = configuration;
		MaxInactiveTime = maxInactiveTime;
		LastInteraction = DateTime.Now;
		_tokenSlot = Module1.NewTokenSlot((uint)cid.SecurityToken);
	}

	/// <summary>
	/// Checks in the features the client left checked out and frees the features it created.
	/// </summary>
	internal void Release()
	{
		if (_watchers != null)
		{
			foreach (long raw in _watchers.ToArray())
			{
				try
				{
					clmrd.Service.Clm.Checkin(new ClmHandle(raw), true);
				}
				catch (ClmException)
				{
				}
			}
			_watchers.Clear();
		}
		if (_handles != null)
		{
			foreach (long raw in _handles.ToArray())
			{
				try
				{
					clmrd.Service.Clm.FreeFeature(new ClmHandle(raw));
				}
				catch (ClmException)
				{
				}
			}
			_handles.Clear();
		}
	}

	/// <summary>
	/// Tells whether the client stayed inactive longer than its maximum inactive time.
	/// </summary>
	internal bool IsExpired(DateTime now)
	{
		return LastInteraction + MaxInactiveTime < now;
	}

	private unsafe void Destroy()
	{
		if (_tokenSlot != null)
		{
			Module1.FreeTokenSlot((TokenSlot*)_tokenSlot);
			_tokenSlot = null;
		}
	}
}
