using System;
using Microsoft.Win32;

// Reads a value that libclm keeps in the registry: name is "<subkey>\<value name>", key the predefined root key
// it lies under (HKEY_CLASSES_ROOT 0x80000000, HKEY_CURRENT_USER 0x80000001, HKEY_LOCAL_MACHINE 0x80000002, ...).
internal sealed class RegistryValueReader
{
	private readonly string name;

	internal RegistryValueReader(string name)
	{
		this.name = name;
	}

	// 0 with the value's text in target; HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND) when the key or the value is absent.
	internal unsafe int Read(uint key, a7* target)
	{
		int split = name.LastIndexOf('\\');
		try
		{
			using (RegistryKey root = RegistryKey.OpenBaseKey((RegistryHive)key, RegistryView.Default))
			using (RegistryKey subkey = split < 0 ? null : root.OpenSubKey(name.Substring(0, split)))
			{
				string value = subkey == null ? null : subkey.GetValue(name.Substring(split + 1)) as string;
				if (value == null)
				{
					return Module1.HResultFromWin32(2u);
				}
				return Module1.WriteStringAnsi(value, target);
			}
		}
		catch (Exception exception)
		{
			return Module1.GetHResult(exception);
		}
	}
}
