/*
 * Compares strings and file names in natural order by calling the Windows shell function
 * StrCmpLogicalW through P/Invoke. The two comparer classes pass their strings, or FileInfo.Name
 * values, straight to it for sorting APIs that take an IComparer. NaturalSort does the same, but
 * falls back to a managed comparison when the native call throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace Comun.Auxiliar.WinApi
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class Shlwapi
    {
        /// <summary>
        /// Returns a negative, zero or positive value like CompareTo, and compares digit runs as
        /// numbers, so "file2" sorts before "file10".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll",
          CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern int StrCmpLogicalW(String psz1, String psz2);

        /// <summary>
        /// A string comparer class which uses the Windows Shell function StrCmpLogicalW.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand,
          Name = "Everything")]
        public sealed class NaturalStringComparer : IComparer<string>
        {
            public int Compare(string a, string b)
            {
                return StrCmpLogicalW(a, b);
            }
        }

        /// <summary>
        /// A FileInfo.Name comparer class which uses the Windows Shell function StrCmpLogicalW.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand,
          Name = "Everything")]
        public sealed class NaturalFileInfoNameComparer : IComparer<FileInfo>
        {
            public int Compare(FileInfo a, FileInfo b)
            {
                return StrCmpLogicalW(a.Name, b.Name);
            }
        }

        /// <summary>
        /// String comparison using the Windows Shell function convention
        /// </summary>
        public static int NaturalSort(string a, string b)
        {
            try
            {
                return StrCmpLogicalW(a, b);
            }
            catch
            {
                // Fallback
                if (String.IsNullOrWhiteSpace(a))
                    return String.IsNullOrWhiteSpace(b) ? 0 : 1;

                // Reached only when a has text, so a blank b gives -1 and blanks sort last, for
                // example a="x", b=" ".
                if (String.IsNullOrWhiteSpace(b))
                    return String.IsNullOrWhiteSpace(a) ? 0 : -1;

                // String.CompareTo is culture-sensitive and reads digits as characters, so here
                // "file10" sorts before "file2".
                return a.CompareTo(b);
            }
        }
    }

}
