using System;

// The customer (brand) this build serves.
internal partial class Module1
{
	internal static int bx() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");

	internal static unsafe sbyte* bv() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");

	internal static unsafe sbyte* bw() => throw new NotImplementedException("Branding library CLMCustomizationManager (job B1)");
}
