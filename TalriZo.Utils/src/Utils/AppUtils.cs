/*
 * Compares three-part numeric versions field by field and reports the current process's executable
 * path.
 */
using System;
using System.Diagnostics;

namespace TalriZo.Utils
{
    public static class AppUtils
    {
        public static bool IsSemVerSuperiorOrEqualTo(string semVer1, string semVer2)
        {
            if (string.IsNullOrWhiteSpace(semVer1)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(semVer1));
            if (string.IsNullOrWhiteSpace(semVer2)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(semVer2));

            var v1 = semVer1.Split('.');
            var v2 = semVer2.Split('.');
            if (v1.Length != 3) throw new ArgumentOutOfRangeException("arr1", "SemVer needs to have 3 dots");
            if (v2.Length != 3) throw new ArgumentOutOfRangeException("arr2", "SemVer needs to have 3 dots");

            // Major, minor and patch are compared in order and the first differing field decides:
            // "1.10.0" vs "1.9.3" gives 10 > 9, so true, unlike a string comparison.
            for (var i = 0; i < 3; i++)
            {
                // int.Parse throws FormatException for parts such as "0-beta", so pre-release or
                // build suffixes are rejected.
                var a = int.Parse(v1[i]);
                var b = int.Parse(v2[i]);
                if (a != b)
                {
                    return a > b;
                }
            }

            // All three fields are equal, which counts as superior-or-equal.
            return true;
        }

        /// <summary>
        /// Determines the given semVer is inferiorTo the desired semVer
        /// </summary>
        public static bool IsSemVerInferiorTo(string semVer1, string semVer2)
        {
            // Shares the validation of IsSemVerSuperiorOrEqualTo, so it throws on the same inputs.
            return !IsSemVerSuperiorOrEqualTo(semVer1, semVer2);
        }

        /// <summary>
        ///     Gets the file path of the current process.
        /// </summary>
        /// <exception cref="InvalidOperationException">The <see cref="Process.MainModule"/> is null</exception>
        public static string GetCurrentProcessPath() => Process.GetCurrentProcess().MainModule?.FileName 
                                                              ?? throw new InvalidOperationException("GetCurrentProcessPath failed, can't access the MainModule.");
    }
}
