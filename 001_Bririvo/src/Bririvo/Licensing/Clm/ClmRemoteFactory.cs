/*
 * Builds remote IClm instances from a ConfRemote and a Conf. Create returns a new unpooled
 * ClmRemote on every call. CreatePooled keeps one pooled ClmRemote per confRemote.ToString() in
 * static tables and reuses it, reapplying the Conf only when it differs from the copy stored for
 * that instance. Both paths call SetConfRemote before UpdateConf.
 */
using System;
using System.Collections.Generic;

namespace Bririvo.Licensing.Clm
{
	public sealed class ClmRemoteFactory
	{
		/// <summary>
		/// Keyed by confRemote.ToString(), so two ConfRemote objects with the same string share one
		/// pooled instance.
		/// </summary>
		private static Dictionary<string, ClmRemote> namedClms = new Dictionary<string, ClmRemote>();
		/// <summary>
		/// Holds the Conf last applied to each pooled instance, stored as conf.Clone() rather than
		/// the caller's reference; a null conf is stored as null.
		/// </summary>
		private static Dictionary<ClmRemote, Conf> confs = new Dictionary<ClmRemote, Conf>();


		private ClmRemoteFactory()
		{
		}

		public static IClm Create(ConfRemote confRemote, 
								  Conf conf,
								  bool skipSupportFeatureVerificaton)
		{
			ClmRemote clm = null;

			if (confRemote == null)
			{
				throw new System.ArgumentNullException("confRemote");
			}
   
			if (confRemote.UrlServiceHostName[0] != '@')
			{
				int nDigit = 0;
				for (int nChar=0; nChar<5 && nChar<confRemote.UrlServiceHostName.Length; nChar++)
				{
					if (char.IsDigit(confRemote.UrlServiceHostName[nChar]))
					{
						nDigit++;
					}
					else
					{
						break;
					}
				}
				// a "port@host" name gives the licence-server port; the digits of an IP address do not
				if (nDigit > 0 && nDigit < confRemote.UrlServiceHostName.Length && confRemote.UrlServiceHostName[nDigit] == '@')
				{
					conf.DefaultJob.LocalLicenseServerHosts 
						=
						confRemote.UrlServiceHostName.Substring(0, nDigit)
						+
						conf.DefaultJob.LocalLicenseServerHosts;
				}
			}
   
			clm = new ClmRemote(false);
			clm.SetConfRemote(confRemote);
			// If UpdateConf fails, the new instance is torn down and disposed before the exception
			// is rethrown, so the caller never receives a half-configured instance.
			try
			{
				clm.UpdateConf(conf, skipSupportFeatureVerificaton);
			}
			catch
			{
				clm.TeardownConnections();
				System.IDisposable disposable = clm as System.IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}

				throw;
			}

			return clm;
		}

		public static IClm CreatePooled(ConfRemote confRemote, 
										Conf conf)
		{
			ClmRemote result = null;
			ClmRemote clm = null;
			string key = null;

			if (confRemote == null)
			{
				throw new System.ArgumentNullException("confRemote");
			}
   
			key = confRemote.ToString();
			if (namedClms.ContainsKey(key))
			{
				clm = namedClms[key];
				// A null entry stored under the key is passed through and returned as null.
				if (clm != null)
				{
					Conf confCompare = null;
                    bool isConfFound = confs.TryGetValue(clm, out confCompare);
                    if (isConfFound)
					{
						Conf confNew = confCompare;
						// UpdateConf runs only when Conf's inequality operator says the stored
						// copy differs from the new conf; pooled instances always pass true to
						// skip feature verification.
						if (confNew != conf)
						{
							clm.UpdateConf(conf, true);
							confs[clm] = conf != null ? ((Conf)conf.Clone()) : null;
						}
					}
					else
					{
						// Not added because this is the first call.
						clm.UpdateConf(conf, true);
						confs.Add(clm, conf != null ? ((Conf)conf.Clone()) : null);
					}
				}
				result = clm;
			}
			else
			{
				clm = new ClmRemote(true);
				clm.SetConfRemote(confRemote);
				clm.UpdateConf(conf, true);

				namedClms.Add(key, clm);
				confs.Add(clm, conf != null ? ((Conf)conf.Clone()) : null);

				result = clm;
			}

			return result;
		}
	}
}
