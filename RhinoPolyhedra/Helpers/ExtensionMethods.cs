/*
 * Exposes the shared logical string comparison as an extension method on strings.
 */
namespace RhinoPolyhedra.Helpers
{
    internal static class ExtensionMethods
    {
        public static int StrCmpLogicalW(this string str0, string str1) =>
            PolyhedraCommon.PolyhedraUtils.StrCmpLogicalW(str0, str1);
    }
}
