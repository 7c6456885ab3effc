using System;
using System.IO;

namespace garnotro.Util
{
    public static class KnownFolderUtils
    {
        public static readonly Guid Public = new Guid("DFDF76A2-C82A-4D63-906A-5644AC457385");

        /// <summary>
        /// The folder of a known folder id. Public is the folder all users share (%PUBLIC%); where the
        /// system has none, the machine's shared data folder.
        /// </summary>
        public static string GetFolderFromKnownFolderGUID(Guid knownFolder)
        {
            if (knownFolder != Public)
                throw new ArgumentException("Unknown folder id", nameof(knownFolder));
            string path = Environment.GetEnvironmentVariable("PUBLIC");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Public");
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
