/*
 * Uninitialize runs once; isDisposed turns later Destroy calls into no-ops.
 */
namespace Bririvo.Licensing.Clm
{
	public sealed partial class ClmFactory
	{
		private void Destroy()
		{
			if (!this.isDisposed)
			{
				this.Uninitialize();
				this.isDisposed = true;
			}
		}
	}
}
