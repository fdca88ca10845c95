/*
 * Holds config file names and builds paths under the user's local application-data folder.
 */
using System;
using System.IO;

namespace TalriZo.Utils
{
	public static class Paths
	{
		public const string ErrorDescriptionsFileName = "error_descriptions.json";
		public const string LinksFileName = "links.json";

		public static void EnsureDirectoryExists(string folder)
		{
			if (string.IsNullOrWhiteSpace(folder)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(folder));
			// CreateDirectory also creates any missing parent folders.
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
		}

		/// <summary>
		/// Only builds the string, creating no directory: LinksFileName resolves to
		/// Config/links.json inside GetApplicationDataFolderPath's folder.
		/// </summary>
		public static string CombineConfigPath(string relativeFileName)
		{
			if (string.IsNullOrWhiteSpace(relativeFileName)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(relativeFileName));
			return Path.Combine(GetApplicationDataFolderPath(), "Config", relativeFileName);
		}

		public static string GetApplicationDataFolderPath()
			=> Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"AudioRelay");
	}
}
