/*
 * Thin passthrough to System.IO.Path.Combine under a WixSharpHelpers name.
 */
namespace WixSharpHelpers
{
    public static class PathSafe
    {
        public static string Combine(string path1, string path2)
        {
            return System.IO.Path.Combine(path1, path2);
        }
    }
}
