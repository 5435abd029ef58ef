/*
 * Reports the process's customer mode and that mode's company name and folder. The mode is read
 * once at construction from Module1.CustomerMode; the name and folder are copied from Module1's
 * cached native ANSI strings, which Module1 picks by reading the mode again.
 */
using System;

namespace CLM.CustomizationManager
{
	public class ClmCustomerDetect
	: System.IDisposable
	{
		public enum CLM_CUSTOMER_MODE: int
		{
			CLM_CUSTOMER_MODE_ALRINOR = 0,
			CLM_CUSTOMER_MODE_HEXAGON_METROLOGY = 1,
			CLM_CUSTOMER_MODE_ZALNOLIX = 2
		}

		private CLM_CUSTOMER_MODE m_mode;

		public ClmCustomerDetect()
		{
			m_mode = (CLM_CUSTOMER_MODE)Module1.CustomerMode();
		}

		private void EnsureCleanup()
		{
		}

		public bool IsDefault()
        {
            bool rv = IsAlrinor();
            return rv;
        }

		public bool IsAlrinor()
		{
			// True for every mode except 1 and 2, and IsDefault reuses this result.
			return ((m_mode != CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY)
				&& (m_mode != CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX));
		}

		public bool IsHexagon()
		{
			return (m_mode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_HEXAGON_METROLOGY);
		}

		public bool IsZalnoLix()
		{
			return (m_mode == CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ZALNOLIX);
		}

		public unsafe string GetCompanyFolder()
		{
			// Copies the NUL-terminated ANSI bytes into a managed string; Module1 keeps owning the
			// native buffer.
			string rv = new String(Module1.CompanyFolderAnsi());
			return rv;
		}

		public unsafe string GetCompanyName()
		{
			string rv = new String(Module1.CompanyNameAnsi());
			return rv;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
