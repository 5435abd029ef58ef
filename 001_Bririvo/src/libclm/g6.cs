using System;

// Reads a value that libclm keeps in the registry.
internal sealed class g6
{
	private readonly string name;

	internal g6(string name)
	{
		this.name = name;
	}

	internal unsafe int a(uint key, a7* target) => throw new NotImplementedException("Product descriptions and entitlement registration through SAP (jobs L8 part, L11)");
}
