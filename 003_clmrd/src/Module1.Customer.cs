using System;
using System.Runtime.InteropServices;
using CLM.CustomizationManager;

// The customer (brand) this machine serves: the CLM_CUSTOMER_MODE setting, its company name and folder.
internal partial class Module1
{
	// The machine's setting: the environment variable CLM_CUSTOMER_MODE holds a CLM_CUSTOMER_MODE name or number.
	private const string CustomerModeVariable = "CLM_CUSTOMER_MODE";

	// Per CLM_CUSTOMER_MODE: ALRINOR, HEXAGON_METROLOGY, ZALNOLIX.
	private static readonly string[] companyNames = { "Alrinor", "Hexagon Metrology", "ZalnoLix" };
	private static readonly string[] companyFolders = { "Alrinor", "Hexagon", "ZalnoLix" };

	// The native ANSI copies, each allocated once and kept for the process.
	private static readonly IntPtr[] companyNamesAnsi = new IntPtr[3];
	private static readonly IntPtr[] companyFoldersAnsi = new IntPtr[3];

	// the brand: the setting's mode, or the default brand when it is absent or unknown
	internal static int CustomerMode()
	{
		ClmCustomerDetect.CLM_CUSTOMER_MODE mode;
		string value = Environment.GetEnvironmentVariable(CustomerModeVariable);
		if (value != null && Enum.TryParse(value.Trim(), true, out mode) && Enum.IsDefined(typeof(ClmCustomerDetect.CLM_CUSTOMER_MODE), mode))
		{
			return (int)mode;
		}
		return (int)ClmCustomerDetect.CLM_CUSTOMER_MODE.CLM_CUSTOMER_MODE_ALRINOR;
	}

	// the brand's company name
	internal static unsafe sbyte* CompanyNameAnsi() => CompanyAnsi(companyNamesAnsi, companyNames);

	// the brand's company folder
	internal static unsafe sbyte* CompanyFolderAnsi() => CompanyAnsi(companyFoldersAnsi, companyFolders);

	private static unsafe sbyte* CompanyAnsi(IntPtr[] ansi, string[] values)
	{
		int mode = CustomerMode();
		lock (ansi)
		{
			if (ansi[mode] == IntPtr.Zero)
			{
				ansi[mode] = Marshal.StringToHGlobalAnsi(values[mode]);
			}
			return (sbyte*)ansi[mode];
		}
	}
}
