using System.Text.RegularExpressions;

namespace BravaDor.Module
{
    static class VersionMod
    {
        /// <summary>
        /// Reads the numbers that begin a version name: "2" gives 2.0 and "2.1-beta" gives 2.1; a
        /// name that begins with no number gives 0.0.
        /// </summary>
        public static System.Version LireVersion(string version)
        {
            string nombres = Regex.Match(version ?? "", @"^\d+(\.\d+){0,3}").Value;
            return new System.Version(nombres.Contains(".") ? nombres : (nombres == "" ? "0" : nombres) + ".0");
        }
    }
}
