using RenviTra.IEvolution;
using System;
using System.Collections.Generic;

namespace garnotro
{
    namespace Util
    {
        /// <summary>
        /// Decides which file types go through ImageMagick and prepares a path that can be loaded
        /// for them.
        /// </summary>
        class ImageMagickHandler
        {
            /// <summary>
            /// A type missing from this list is always loaded from its original path, with no
            /// conversion or copy.
            /// </summary>
            private static List<Data.FileType> imageMagickTypes = new List<Data.FileType>()
            {
                Data.FileType.cin,
                Data.FileType.dds,
                Data.FileType.dfont,
                Data.FileType.dpx,
                Data.FileType.emf,
                Data.FileType.emz,
                Data.FileType.exr,
                Data.FileType.heic,
                Data.FileType.jng,
                Data.FileType.miff,
                Data.FileType.mvg,
                Data.FileType.pcd,
                Data.FileType.pct,
                Data.FileType.pes,
                Data.FileType.rgb,
                Data.FileType.sfw,
                Data.FileType.sgi,
                Data.FileType.svg,
                Data.FileType.svgz,
                Data.FileType.ttf,
                Data.FileType.webp,
                Data.FileType.wmz,
                Data.FileType.xcf
            };

            public static bool IsImageMagickType(Data.FileType fileType)
            {
                return imageMagickTypes.Contains(fileType);
            }

            /// <summary>
            /// Returns the original path for types not in the list. It returns a temporary path
            /// when the input had to be converted, extracted or copied, and null when any of those
            /// steps fails, so callers must check for null.
            /// </summary>
            public static string GetSafeImageLoadPath(string filePath, Data.FileType fileType)
            {
                string safeLoadPath = filePath;
                if (!IsImageMagickType(fileType))
                {
                    return safeLoadPath;
                }

                string safeFilePath;
                // SFW files cannot be loaded unless they are first converted to a different format.
                if (fileType.Equals(Data.FileType.sfw) && FileUtils.FileStartsWithAsciiString(filePath, "SFW93A"))
                {
                    // convert to PNG
                    safeFilePath = FileUtils.GetTempCacheFilePath(FileUtils.GetFileNameWithoutExtension(filePath) + ".png");
                    // This is the fallback when the cache path has non-ASCII characters. Every
                    // such call reuses the same fixed name, so a later call replaces the earlier
                    // file.
                    if (!FileUtils.IsASCIIPath(safeFilePath))
                    {
                        safeFilePath = FileUtils.GetTempPublicCacheFilePath(@"tmp.png");
                    }

                    try
                    {
                        var newImage = new IEImage();
                        newImage.LoadImage(filePath);
                        // Autodetect takes the output format from the .png extension of
                        // safeFilePath.
                        newImage.SaveImage(safeFilePath, IEFileFormats.IE_IFF_AUTODETECT); //PNG
                        safeLoadPath = safeFilePath;
                    }
                    catch (Exception e)
                    {
                        return null;
                    }
                }

                // EMZ and WMZ files are GZip archives, which must be extracted to be loaded.
                else if (fileType.Equals(Data.FileType.emz) || fileType.Equals(Data.FileType.wmz))
                {
                    // The extracted file is named with fileType.Extension, not with the extension
                    // of the archive's contents.
                    string fileExt = fileType.Extension;
                    // file can contain multiple images e.g. emz uncompressed (with .tmp extension) 
                    // and compressed (with .emf extension) so file extension needs to be concatenated
                    safeFilePath = FileUtils.GetTempCacheFilePath(FileUtils.GetFileNameWithoutExtension(filePath) + "." + fileExt);
                    if (!FileUtils.IsASCIIPath(safeFilePath))
                    {
                        safeFilePath = FileUtils.GetTempPublicCacheFilePath(@"tmp." + fileExt);
                    }

                    // Null on extraction failure, so the loader is never handed the compressed
                    // file.
                    if (Util.ZipUtil.ExtractSingleFile(filePath, safeFilePath))
                    {
                        safeLoadPath = safeFilePath;
                    }
                    else
                    {
                        return null; // extraction failed
                    }
                }
                // SVG, MVG, MIFF, TTF, DFONT - need to first convert to PNG (ImageMagick is not able to load external references)
                else if (fileType.Equals(Data.FileType.svg) || fileType.Equals(Data.FileType.mvg) || fileType.Equals(Data.FileType.miff) || fileType.Equals(Data.FileType.ttf) || fileType.Equals(Data.FileType.dfont))
                {
                    safeFilePath = FileUtils.GetTempCacheFilePath(FileUtils.GetFileNameWithoutExtension(filePath) + "." + Data.FileType.png.Extension);
                    if (!FileUtils.IsASCIIPath(safeFilePath))
                    {
                        safeFilePath = FileUtils.GetTempPublicCacheFilePath(@"tmp." + Data.FileType.png.Extension);
                    }

                    var mvgPrefix = "";
                    if (fileType.Equals(Data.FileType.mvg))
                    {
                        // The "mvg:" prefix forces ImageMagick's MVG reader regardless of how the
                        // file would otherwise be detected.
                        mvgPrefix = "mvg:";
                    }

                    string copiedFilePath = null;
                    string loadFilePath = filePath;
                    // A non-ASCII source is first copied to an ASCII-named temp file. The copy is
                    // deleted after conversion whether or not the conversion succeeded.
                    if (!FileUtils.IsASCIIPath(filePath))
                    {
                        copiedFilePath = FileUtils.GetTempPublicCacheFilePath(@"tmp." + fileType.Extension);
                        loadFilePath = copiedFilePath;
                        if (!FileUtils.CopyFile(filePath, loadFilePath))
                        {
                            return null;
                        }
                    }

                    // An output left from an earlier call must not pass for this conversion's result.
                    Util.FileUtils.DeleteFile(safeFilePath);
                    // launch using convert.exe -- more robust if calling directly under load stresses
                    Util.FileUtils.RunExe(Util.FileUtils.GetCurrentProcessDirectory() + @"\c.dat", string.Format("\"{0}{1}\" \"{2}\"", mvgPrefix, loadFilePath, safeFilePath));

                    if (copiedFilePath != null)
                    {
                        Util.FileUtils.DeleteFile(copiedFilePath);
                    }

                    // Success is judged only by the output file existing after the converter has
                    // run.
                    if (Util.FileUtils.FileExists(safeFilePath))
                    {
                        safeLoadPath = safeFilePath;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (IsImageMagickType(fileType) && !FileUtils.IsASCIIPath(filePath))
                {
                    // image magick can handle non-ascii extended characters, except for Windows,
                    // where full width of UTF-8 needs to be supported, so copy to ASCII-named cache file
                    safeLoadPath = FileUtils.GetTempPublicCacheFilePath(@"tmp." + fileType.Extension);
                    // The copy replaces safeLoadPath, so a failed copy returns null rather than a
                    // path to a missing file.
                    if (!Util.FileUtils.CopyFile(filePath, safeLoadPath))
                    {
                        return null;
                    }
                }

                return safeLoadPath;
            }
        }
    }
}
