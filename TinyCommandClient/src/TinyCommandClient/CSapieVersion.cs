/*
 * Stores a version string through a write-only setter and reports whether it reaches a fixed
 * threshold by parsing both strings as System.Version. The setter must run first; until then the
 * stored value is the empty string.
 */
using System;

namespace TinyCommandClient
{
    public static class CSapieVersion
    {
        static string sapieVersion = "";
        static string[] arraySapieVersion;
        public static string SapieVersion
        {
            set
            {
                sapieVersion = value;
                arraySapieVersion = sapieVersion.Split('.');
                Console.WriteLine("sapie version : " + sapieVersion);
            }
        }

        public static bool IsEnableActionANDcondition
        {
            get
            {
                bool ret = false;
                // VersionCompare returns the sign of stored-versus-threshold, so this is true at
                // or above 5.1.90: "5.2" gives 1 (true), while "5.1.89" gives -1 (false).
                if (0 <= VersionCompare("5.1.90", sapieVersion))
                    ret = true;
                return ret;
            }
        }

        private static int VersionCompare(string srcVer, string destVer)
        {
            int code = 0;
            try
            {
                Version ver1 = new Version(srcVer);
                Version ver2 = new Version(destVer);
                code = ver2.CompareTo(ver1);
                Console.WriteLine("{0} : {1} ret=[{2}]", srcVer, destVer, code);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Stays 0 when either string fails to parse, such as the empty default, so the caller
            // then treats the versions as equal.
            return code;
        }
    }
}
