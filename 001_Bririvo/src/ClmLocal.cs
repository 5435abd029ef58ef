/*
 * Managed front end over a native licensing library reached through Module1. Each public call
 * checks under a shared lock that the instance was initialized, converts handles or configuration
 * to native form, calls the native function and turns a negative result into a ClmException named
 * after that function. Configuration is converted to a native block that is freed right after the
 * call, before its result is checked. VerifyInternetConnection is purely managed: it runs the
 * network and proxy checks selected by option flags against the configured services URL. Native
 * signals reach subscribers through OnSignal and the synchronized SignalReceived event.
 */
using Bririvo.Licensing.Clm;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using System.Linq;
using Microsoft.Win32;
using System.Runtime.InteropServices;

internal sealed partial class ClmLocal : IClmLocal
{
	/// <summary>
	/// EnsureInitialized throws while this is false.
	/// </summary>
	private bool initialized;

	/// <summary>
	/// Backing delegate for SignalReceived; OnSignal and RaiseSignal read it without taking a lock.
	/// </summary>
	private EventHandler<SignalEventArgs> signalHandler;

	private List<IntPtr> nativeHandles;

	private unsafe SignalCallbackHolder* nativeState;

	/// <summary>
	/// Static, so the initialization check is serialized across every instance.
	/// </summary>
	private static object syncRoot = new object();

	internal ClmLocal()
	{
	}

	public unsafe void UpdateConf(Conf conf, [MarshalAs(UnmanagedType.U1)] bool skipSupportFeatureVerificaton)
	{
		EnsureInitializedLocked();
		NativeConf* nativeConf = ClmToNative.ConvertConf(conf);
		// The flag is passed as the integer 1 or 0.
		int num = Module1.UpdateConf(nativeConf, skipSupportFeatureVerificaton ? 1 : 0);
		if (nativeConf != null)
		{
			// Freed before the result is checked, so a failed update does not leave the block
			// allocated.
			Module1.FreeBlock(nativeConf, 1920u);
			nativeConf = null;
		}
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmUpdateConf");
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsFeaturePending(IClmHandle feature)
	{
		// The extra result code is discarded; only the boolean is returned.
		int num = default(int);
		return IsFeaturePending(feature, ref num);
	}

	public FeatureInfos QueryFeatureInfo(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
	{
		return QueryNativeFeatureInfos(feature, distinctFeatureVersions, skipUsers: false);
	}

	public FeatureInfos QueryFeatureInfoWithoutUsers(IClmHandle feature, [MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
	{
		return QueryNativeFeatureInfos(feature, distinctFeatureVersions, skipUsers: true);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool PeekCheckout(IClmHandle feature, int quantity)
	{
		// The pointer is validated before the initialization check, so a null or zero feature
		// throws an argument exception even on an uninitialized object.
		void* ptr = ClmHandle.GetFeaturePointer(feature);
		EnsureInitializedLocked();
		int num = Module1.a(ptr, quantity);
		// These two native codes mean the checkout is not available and map to false instead of an
		// exception; 0 gives true, other negatives throw and positives give false.
		if (num == -1878982692 || num == -1878982671)
		{
			return false;
		}
		if (num == 0)
		{
			return true;
		}
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmPeekCheckout");
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsNodeLocked(IClmHandle pendingFeature)
	{
		void* ptr = ClmHandle.GetPendingFeaturePointer(pendingFeature);
		EnsureInitializedLocked();
		int num = Module1.IsNodeLocked(ptr);
		// Native convention: 0 means yes and 1 means no; any other value, positive or negative,
		// throws.
		if (num == 0)
		{
			return true;
		}
		if (num == 1)
		{
			return false;
		}
		throw ClmException.CreateException(num, "clmIsNodeLocked");
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsFloat(IClmHandle pendingFeature)
	{
		void* ptr = ClmHandle.GetPendingFeaturePointer(pendingFeature);
		EnsureInitializedLocked();
		int num = Module1.IsFloat(ptr);
		if (num == 0)
		{
			return true;
		}
		if (num == 1)
		{
			return false;
		}
		throw ClmException.CreateException(num, "clmIsFloat");
	}

	public void Checkin(IClmHandle pendingFeature)
	{
		Checkin(pendingFeature, false);
	}

	public void VerifySupportFeature()
	{
		EnsureInitializedLocked();
		int num = 0;
		num = Module1.t();
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmVerifySupportFeature");
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsServerTrustedStorage()
	{
		EnsureInitializedLocked();
		// 0 means true, a positive value false and a negative value throws.
		int num = Module1.IsServerTrustedStorage();
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmIsServerTrustedStorage");
		}
		return num == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsVirtualMachine()
	{
		EnsureInitializedLocked();
		int num = Module1.IsVirtualMachine();
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmIsVirtualMachine");
		}
		return num == 0;
	}

	public int ExecLicenseServer(ClmLicenseServerCommand cmd)
	{
		EnsureInitializedLocked();
		// A non-negative native result is returned to the caller as is.
		int num = Module1.ExecLicenseServer(ClmToNative.ConvertLicenseServerCommand(cmd));
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmExecLicenseServer");
		}
		return num;
	}

	public int TriggerGracePeriodCheck()
	{
		EnsureInitializedLocked();
		int num = Module1.h();
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmTriggerGracePeriodCheck");
		}
		return num;
	}

	public void VerifyInternetConnection(ClmVerifyInternetConnectionOptions options, Conf conf)
	{
		// A missing conf falls back to QueryConf, and only a second null raises
		// ArgumentNullException.
		if (conf == null)
		{
			conf = QueryConf();
		}
		if (conf == null)
		{
			throw new ArgumentNullException("conf");
		}
		// The Uri constructor throws for a malformed services URL before any check runs, and that
		// exception is not wrapped in ClmException.
		Uri uri = new Uri(conf.UrlFNOServices);
		// Each flag is independent; checks run in the order resolve, ping, port, HTTP, proxy, and
		// the first failure ends the call.
		if ((options & ClmVerifyInternetConnectionOptions.ResolveHostName) == ClmVerifyInternetConnectionOptions.ResolveHostName)
		{
			try
			{
				// The resolved entry is ignored; only success or failure matters.
				Dns.GetHostEntry(uri.Host);
			}
			catch (Exception innerException)
			{
				throw new ClmException(innerException);
			}
		}
		if ((options & ClmVerifyInternetConnectionOptions.Ping) == ClmVerifyInternetConnectionOptions.Ping)
		{
			Ping ping = null;
			try
			{
				ping = new Ping();
				PingOptions options2 = new PingOptions();
				options2.DontFragment = true;
				string s = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
				byte[] buffer = Encoding.ASCII.GetBytes(s);
				// Uses a 120 ms timeout and a 32-byte payload that must not be fragmented.
				PingReply pingReply = ping.Send("www.google.com", 120, buffer, options2);
				if (pingReply.Status != IPStatus.Success)
				{
					throw new ClmIPStatusException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "Ping failed with status {0}.", pingReply.Status), pingReply.Status);
				}
			}
			catch (PingException ex)
			{
				// The PingException wrapper is dropped and its inner cause is wrapped instead.
				throw new ClmException(ex.InnerException);
			}
			catch (ClmException)
			{
				// ClmException passes through unchanged so the general catch below does not wrap
				// it a second time.
				throw;
			}
			catch (Exception innerException2)
			{
				throw new ClmException(innerException2);
			}
			finally
			{
				ping?.Dispose();
			}
		}
		if ((options & ClmVerifyInternetConnectionOptions.OpenRemotePort) == ClmVerifyInternetConnectionOptions.OpenRemotePort)
		{
			TcpClient tcpClient = null;
			try
			{
				// A successful connect proves the port is reachable; the connection is closed at
				// once.
				tcpClient = new TcpClient(uri.Host, uri.Port);
				tcpClient.Close();
			}
			catch (Exception innerException3)
			{
				throw new ClmException(innerException3);
			}
			finally
			{
				tcpClient?.Dispose();
			}
		}
		if ((options & ClmVerifyInternetConnectionOptions.HttpRequest) == ClmVerifyInternetConnectionOptions.HttpRequest)
		{
			HttpStatusCode httpStatusCode = HttpStatusCode.BadRequest;
			string servicesUrl = conf.UrlFNOServices.TrimEnd(new char[3] { ' ', '\\', '/' });
			try
			{
				// A failed first probe is swallowed, leaving BadRequest so the fallback probe
				// below runs; each probe has a 20000 ms timeout.
				httpStatusCode = HttpStatusProbe.GetStatusCode(new Uri(servicesUrl + "?wsdl"), conf.Proxy, 20000);
			}
			catch
			{
			}
			if (httpStatusCode != HttpStatusCode.OK)
			{
				try
				{
					// Only if this second endpoint also fails to return OK does the check throw.
					httpStatusCode = HttpStatusProbe.GetStatusCode(new Uri(servicesUrl + "/EntitlementOrderService"), conf.Proxy, 20000);
					if (httpStatusCode != HttpStatusCode.OK)
					{
						throw new ClmHttpStatusException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "CheckAvailability failed, statusCode={0}", httpStatusCode), httpStatusCode);
					}
				}
				catch (ClmException)
				{
					throw;
				}
				catch (Exception innerException4)
				{
					throw new ClmException(innerException4);
				}
			}
		}
		if ((options & ClmVerifyInternetConnectionOptions.CheckProxySetting) != ClmVerifyInternetConnectionOptions.CheckProxySetting)
		{
			return;
		}
		try
		{
			// If ProxyEnable is absent, unboxing null throws NullReferenceException, which the
			// outer catch wraps in a ClmException.
			int proxyEnable = (int)ReadRegistryValue(RegistryHive.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable");
			string proxyServer = (string)ReadRegistryValue(RegistryHive.CurrentUser, "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
			string[] proxyParts = null;
			string proxy = null;
			if (!string.IsNullOrEmpty(conf.Proxy))
			{
				// conf.Proxy is semicolon-separated with host and port first, e.g.
				// "proxy;8080;user;pw" becomes "proxy:8080" for comparison with the registry
				// ProxyServer value.
				proxy = conf.Proxy.Trim(';');
				proxyParts = proxy.Split(';');
				if (proxyParts == null || proxyParts.Length < 2)
				{
					throw new ClmInvalidProxySettingsException("VerifyInternetConnection", "Invalid proxy details.");
				}
				proxy = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", proxyParts[0], proxyParts[1]);
			}
			// Proxy on: the configured value must match the registry value and carry credentials.
			// Proxy off: any configured proxy is reported as obsolete.
			if (proxyEnable != 0)
			{
				if (!string.IsNullOrEmpty(proxy))
				{
					// Compared ignoring case, so "Proxy:8080" matches "proxy:8080".
					if (!proxy.Equals(proxyServer, StringComparison.OrdinalIgnoreCase))
					{
						throw new ClmProxySettingsMismatchException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "Proxy details ({0}) differ from the internet connection settings ({1}).", proxy, proxyServer), proxy, proxyServer);
					}
					// Exactly host and port, with no further parts, is reported as possibly
					// needing authentication.
					if (proxyParts != null && proxyParts.Length <= 2)
					{
						throw new ClmProxyRequiresAuthenticationException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "Proxy server ({0}) may require authentication.", proxyServer), proxyServer);
					}
				}
				else
				{
					throw new ClmMissingProxySettingsException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "No proxy details have been specified, maybe use those from the internet connection settings ({0}).", proxyServer), proxyServer);
				}
			}
			else if (!string.IsNullOrEmpty(proxy))
			{
				throw new ClmObsoleteProxySettingsException("VerifyInternetConnection", string.Format(CultureInfo.InvariantCulture, "Proxy has been disabled in the internet connection settings, the specified proxy settings ({0}) might be invalid.", proxy), proxy);
			}
		}
		catch (ClmException)
		{
			throw;
		}
		catch (Exception innerException5)
		{
			throw new ClmException(innerException5);
		}
	}

	public FeatureInfos QueryFeatureInfos([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
	{
		return QueryNativeFeatureInfos(distinctFeatureVersions, skipUsers: false);
	}

	public FeatureInfos QueryFeatureInfosWithoutUsers([MarshalAs(UnmanagedType.U1)] bool distinctFeatureVersions)
	{
		return QueryNativeFeatureInfos(distinctFeatureVersions, skipUsers: true);
	}

	internal void OnSignal(ClmSignalKind clmSignalKind)
	{
		SignalEventArgs args = new SignalEventArgs(clmSignalKind);
		signalHandler?.Invoke(this, args);
	}

	/// <summary>
	/// Follows the same convert, call, free, then check order as UpdateConf.
	/// </summary>
	private static unsafe void InitializeNative(Conf conf)
	{
		NativeConf* nativeConf = ClmToNative.ConvertConf(conf);
		int num = Module1.Initialize(nativeConf);
		if (nativeConf != null)
		{
			Module1.FreeBlock(nativeConf, 1920u);
			nativeConf = null;
		}
		if (num < 0)
		{
			throw ClmException.CreateException(num, "clmInitialize");
		}
	}

	private void EnsureInitializedLocked()
	{
		// The lock is held only for the flag check, not during the native call the caller makes
		// next.
		using (new MonitorLock(syncRoot, 15000))
		{
			EnsureInitialized();
		}
	}

	private void EnsureInitialized()
	{
		if (!initialized)
		{
			throw new InvalidOperationException("Some function was called on not initialized object");
		}
	}

	/// <summary>
	/// Returns null when the base key or subkey is missing; both keys are closed in the finally
	/// block on every path.
	/// </summary>
	private static object ReadRegistryValue(RegistryHive registryHive, string subkey, string valueName)
	{
		RegistryKey registryKey = null;
		RegistryKey registryKey2 = null;
		try
		{
			registryKey2 = RegistryKey.OpenBaseKey(registryHive, RegistryView.Default);
			if (registryKey2 == null)
			{
				return null;
			}
			registryKey = registryKey2.OpenSubKey(subkey);
			if (registryKey == null)
			{
				return null;
			}
			return registryKey.GetValue(valueName);
		}
		finally
		{
			if (registryKey != null)
			{
				registryKey.Close();
				registryKey.Dispose();
			}
			if (registryKey2 != null)
			{
				registryKey2.Close();
				registryKey2.Dispose();
			}
		}
	}

	/// <summary>
	/// The accessors synchronize on this instance, not on syncRoot.
	/// </summary>
	private event EventHandler<SignalEventArgs> SignalReceived
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			signalHandler = (EventHandler<SignalEventArgs>)Delegate.Combine(signalHandler, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			signalHandler = (EventHandler<SignalEventArgs>)Delegate.Remove(signalHandler, value);
		}
	}

	[SpecialName]
	private void RaiseSignal(object sender, SignalEventArgs clmSignalKind)
	{
		// Forwards the given sender instead of this instance.
		signalHandler?.Invoke(sender, clmSignalKind);
	}
}
