/*
 * CLMLIB copies DllName.Value when ClmLibrary's static fields initialize; CLMLIB_X64 starts as
 * null.
 */
namespace Bririvo.Licensing.Clm
{
    internal struct ClmLibrary
    {
        public static string CLMLIB = DllName.Value;
        public static string CLMLIB_X64 = null;

        public struct DllName
        {
            public static readonly string Value = "";
        }
    }
}
