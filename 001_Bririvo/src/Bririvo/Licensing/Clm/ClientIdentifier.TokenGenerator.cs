using System;
using System.Security.Cryptography;

namespace Bririvo.Licensing.Clm
{
	public sealed partial class ClientIdentifier
	{
		// A new client: a unique id, its machine and user, and a generator from a random non-zero seed.
		// Each token is the generator's state, so clmrd's session continues the sequence from the first token it receives.
		public unsafe ClientIdentifier()
		{
			byte[] seed = new byte[4];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				do
				{
					random.GetBytes(seed);
				}
				while (BitConverter.ToUInt32(seed, 0) == 0);
			}
			Id = Guid.NewGuid().ToString();
			Name = Environment.MachineName + "\\" + Environment.UserName;
			prng = Module1.NewTokenSlot(BitConverter.ToUInt32(seed, 0));
		}

		private unsafe void ReleaseTokenSlot()
		{
			if (prng != null)
			{
				Module1.FreeTokenSlot(prng);
				prng = null;
			}
		}

		// the next security token, sent with the next call
		internal void Touch()
		{
			GenerateSecurityToken();
		}
	}
}
