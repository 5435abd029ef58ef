namespace Bririvo.Licensing.Clm
{
	internal sealed partial class StringProtector
	{
		// The passphrase is hidden by the code; in its place stands a placeholder that names only its key.
		private static void DeriveKey()
		{
			if (key == null)
			{
				DeriveKey("StringProtector.DeriveKey");
			}
		}
	}
}
