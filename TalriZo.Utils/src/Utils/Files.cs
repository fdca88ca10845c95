/*
 * Checks whether two absolute paths point to the same location by normalising both and comparing
 * without case; IsValidAbsolutePath can pre-check inputs, since NormalizePath's Uri constructor
 * throws on relative paths.
 */
using System;
using System.IO;

namespace TalriZo.Utils
{
    public static class Files
    {
        /// <summary>
        /// Compares two absolute paths
        /// </summary>
        public static bool ArePathEqual(string fileName1, string fileName2)
        {
            if (string.IsNullOrWhiteSpace(fileName1)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(fileName1));
            if (string.IsNullOrWhiteSpace(fileName2)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(fileName2));

            return string.Equals(NormalizePath(fileName1), NormalizePath(fileName2),
                    StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsValidAbsolutePath(string fileName)
        {
            return Uri.TryCreate(fileName, UriKind.Absolute, out var _);
        }

        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(path));
            // Uri turns a file URI or path into a local path, GetFullPath resolves segments such
            // as "..", and trailing separators are trimmed: C:\Data\ and c:/data both become
            // C:\DATA on Windows.
            return Path.GetFullPath(new Uri(path).LocalPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                .ToUpperInvariant();
        }
    }
}
