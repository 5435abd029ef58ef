using System;
using System.Collections.Generic;

using Bririvo.Licensing.Clm;
using ClientIdentifier = clmrd.ClientIdentifier;

/// <summary>
/// Represents the details sent by a client.
/// </summary>
internal sealed partial class ClientSession : IDisposable
{
	#region Private Data Members (5) 

	/// <summary>
	/// Object represents the client name.
	/// </summary>
	private string _name;

	/// <summary>
	/// Options that represent this client's configuration.
	/// </summary>
	private Conf _configuration;

	/// <summary>
	/// Value that represents the maximum amount of time that is required
	/// on client's activities.
	/// 
	/// At the end of this time frame, client's activities will be automatically
	/// terminated and resources will be released.
	/// </summary>
	private TimeSpan _maxInactiveTime;

	/// <summary>
	/// Represents the last time the client is checked by clmrd service.
	/// </summary>
	private DateTime _lastInteraction;

	/// <summary>
	/// Contains the collection of handles associated with this client.
	/// </summary>
	private List<long> _handles;

	/// <summary>
	/// Contains the collection of watchers associated with this client.
	/// </summary>
	private List<long> _watchers;

	/// <summary>
	/// Contains events from watchers.
	/// </summary>
	private List<SignalEventArgs> _events;

	/// <summary>
	/// Contains allocated security token.
	/// </summary>
	private unsafe void* _tokenSlot;

	#endregion Private Data Members 

	#region Internal Properties (5) 

	/// <summary>
	/// Gets or sets client's name.
	/// </summary>
	internal string Name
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
	/// Gets or sets the configuration.
	/// </summary>
	internal Conf Configuration
	{
		get
		{
			return _configuration;
		}
		set
		{
			_configuration = value;
		}
	}

	/// <summary>
	/// Gets or sets the time is needed to complete using all activities.
	/// </summary>
	internal TimeSpan MaxInactiveTime
	{
		get
		{
			return _maxInactiveTime;
		}
		set
		{
			_maxInactiveTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the last interaction timestamp.
	/// </summary>
	internal DateTime LastInteraction
	{
		get
		{
			return _lastInteraction;
		}
		set
		{
			_lastInteraction = value;
		}
	}

	#endregion Internal Properties 

	#region Internal Methods (7) 

	/// <summary>
	/// Defines a registered handle.
	/// </summary>
	/// <param name="handle">Registered handle.</param>
	internal void AddHandle(IClmHandle handle)
	{
		if (handle != null)
		{
			if (_handles == null) _handles = new List<long>();
			_handles.Add(handle.RawValue);
		}
	}

	/// <summary>
	/// Indicates a handle is released.
	/// </summary>
	/// <param name="raw">Registered handle value to release.</param>
	internal void RemoveHandle(long raw)
	{
		if (raw != 0 && _handles != null)
		{
			_handles.Remove(raw);
		}
	}

	/// <summary>
	/// Defines a registered watcher.
	/// </summary>
	/// <param name="watcher">Object that represents a registered handle to watcher.</param>
	internal void AddPendingHandle(IClmHandle watcher)
	{
		if (watcher != null)
		{
			if (_watchers == null) _watchers = new List<long>();
			_watchers.Add(watcher.RawValue);
		}
	}

	/// <summary>
	/// Indicates a watcher is released.
	/// </summary>
	/// <param name="raw">Registered watcher value to release.</param>
	internal void RemovePendingHandle(long raw)
	{
		if (raw != 0 && _watchers != null)
		{
			_watchers.Remove(raw);
		}
	}

	/// <summary>
	/// Defines a signal event.
	/// </summary>
	/// <param name="signaleventargs">Object that represents a signal event.</param>
	internal void QueueSignal(SignalEventArgs signaleventargs)
	{
		if (signaleventargs != null)
		{
			if (_events == null) _events = new List<SignalEventArgs>();
			_events.Add(signaleventargs);
		}
	}

	/// <summary>
	/// Fetchs all previously defined events to this client.
	/// 
	/// <para>If there is no events, a null value is returned.</para>
	/// </summary>
	/// <returns>A collection of events.</returns>
	internal SignalEventArgs[] DrainSignals()
	{
		SignalEventArgs[] result = null;
		if (_events != null && _events.Count > 0)
		{
			result = new SignalEventArgs[_events.Count];
			_events.CopyTo(result);
			_events.Clear();
			return result;
		}
		return null;
	}

	/// <summary>
	/// Determines whether the given client identifier matches with the given 
	/// security token.
	/// </summary>
	/// <param name="cid">Client identifier.</param>
	/// <exception cref="Bririvo.Licensing.Clm.ClmRemoteSecurityException">The given client identifier
	/// does not match with the given security token.</exception>
	unsafe internal void ValidateSecurityToken(ClientIdentifier cid)
	{
		if (cid.SecurityToken != 0)
		{
			if (_tokenSlot != null)
			{
				// a wrong token must not move the generator: try on a copy, keep it only on a match
				TokenSlot probe = *(TokenSlot*)_tokenSlot;
				for (int i = 0; i < 64; ++i)
				{
					if (_tokenSlot != null && Module1.NextSecurityToken(&probe) == cid.SecurityToken)
					{
						*(TokenSlot*)_tokenSlot = probe;
						cid.SecurityToken = 0;
						return;
					}
				}
			}
			throw new ClmRemoteSecurityException("Invalid security token");
		}
	}

	#endregion Internal Methods 

	#region IDisposable Members (8) 

	/// <summary>
	/// Permite liberar los recursos no administrados antes de que el objeto se desprenda del recolector de datos.
	/// </summary>
	/// <param name="disposing">Indica que el método está llamando desde la aplicación</param>
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			Destroy();
		}
	}

	#region IDisposable Members
	/// <summary>
	/// Libera los recursos de este objeto e invoca indirectamente al método de finalización.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion


	#endregion IDisposable Members 
}

/// <summary>
/// Provides a client collection object.
/// </summary>
internal sealed class ClientSessionRegistry
{
	#region Private Data Members (1) 

	/// <summary>
	/// Dictionary to contain client information.
	/// </summary>
	private Dictionary<string, ClientSession> clients;

	#endregion Private Data Members 

	#region Constructors (1) 

	/// <summary>
	/// Initializes an empty new instance of the <see cref="ClientSessionRegistry"/> class.
	/// </summary>
	internal ClientSessionRegistry()
	{
		clients = new Dictionary<string, ClientSession>();
	}

	#endregion Constructors 

	#region Internal Methods (4) 

	/// <summary>
	/// Creates or update a new (or an existing) register for the given client.
	/// </summary>
	/// <param name="cid">Client information details.</param>
	/// <param name="configuration">Client configuration.</param>
	/// <param name="maxusedtime">Maximum amount of time needed to terminate all client usage.</param>
	/// <exception cref="System.ArgumentNullException">The client parameter areguments has a null value.</exception>
	/// <exception cref="System.ArgumentException">The unique identifier of the given client has a null or empty value.</exception>
	/// <returns>An existing user.</returns>
	internal ClientSession GetOrCreateSession(ClientIdentifier cid, Conf configuration, TimeSpan maxusedtime)
	{
		ClientSession result = null;
		if (cid == null) throw new ArgumentNullException("clientID", "Client identifier must not be null");
		if (string.IsNullOrEmpty(cid.Id)) throw new ArgumentException("Unique client identifier must not be null or empty");
		result = null;
		if (!clients.TryGetValue(cid.Id, out result))
		{
			result = new ClientSession(cid, configuration, maxusedtime);
			clients.Add(cid.Id, result);
		}
		else
		{
			result.Configuration = configuration;
		}
		return result;
	}

	/// <summary>
	/// Returns an existing user from a given client information.
	/// </summary>
	/// <param name="cid">Object that represents a client information.</param>
	/// <exception cref="System.ArgumentNullException">The client parameter areguments has a null value.</exception>
	/// <exception cref="System.ArgumentException">The unique identifier of the given client has a null or empty value.</exception>
	/// <returns>An existing user.</returns>
	/// <remarks>It does not modify the current user, it only updates the last used time.</remarks>
	internal ClientSession TouchSession(ClientIdentifier cid)
	{
		ClientSession result = null;
		if (cid == null) throw new ArgumentNullException("clientID", "Client identifier must not be null");
		if (string.IsNullOrEmpty(cid.Id)) throw new ArgumentException("Unique client identifier must not be null or empty");
		result = null;
		if (clients.TryGetValue(cid.Id, out result))
		{
			result.ValidateSecurityToken(cid);
			result.LastInteraction = DateTime.Now;
			return result;
		}
		return null;
	}

	/// <summary>
	/// Removes a client's information from the dictionary.
	/// </summary>
	/// <param name="clientID">Unique client identifier.</param>
	/// <exception cref="System.ArgumentNullException">The unique identifier is null or empty.</exception>
	internal void RemoveSession(string clientID)
	{
		ClientSession client = null;
		if (string.IsNullOrEmpty(clientID)) throw new ArgumentNullException("uid", "Unique identifier must not be null or empty");
		client = null;
		if (clients.TryGetValue(clientID, out client))
		{
			client.Release();
			using (client) { }
		}
		clients.Remove(clientID);
	}

	/// <summary>
	/// Broadcasts the given signal event arg to all watchers.
	/// </summary>
	/// <param name="e">Event arg.</param>
	internal void BroadcastSignal(SignalEventArgs e)
	{
		ClientSession client = null;
		//We broadcast messages to remote clients
		foreach (var v in clients.Values)
		{
			client = v;
			client.QueueSignal(e);
		}
	}

	/// <summary>
	/// Removes the sessions of the clients that stayed inactive longer than their maximum inactive time.
	/// </summary>
	/// <param name="now">The current time.</param>
	internal void RemoveExpiredSessions(DateTime now)
	{
		List<string> expired = new List<string>();
		foreach (KeyValuePair<string, ClientSession> v in clients)
		{
			if (v.Value.IsExpired(now))
			{
				expired.Add(v.Key);
			}
		}
		foreach (string clientID in expired)
		{
			RemoveSession(clientID);
		}
	}

	#endregion Internal Methods 
}
