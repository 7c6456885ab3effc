/*
 * Wraps common path, directory, file, process, hashing and shell operations in static helpers for
 * the rest of the program. The wrappers that catch exceptions report failure as null, an empty
 * string or false, while others, such as the cache folder getters, RunExe, the hash and time
 * getters, let exceptions reach the caller. The temporary cache getters build a fixed folder under
 * local application data or a public known folder, create it and mark it hidden, and the cache
 * file-path getters then pick a free name through ResolveDuplicateFileName. CleanTempCache removes
 * cache entries not accessed for a day. Nothing is shared between calls except the file system
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using garnotro.Resources;
using System.Runtime.InteropServices;

namespace garnotro.Util
{
    /// <summary>
    /// Holds only static members and no state besides two constants, so every call works from its
    /// arguments and the file system alone.
    /// </summary>
    public class FileUtils
    {
        /// <summary>
        /// https://www.pinvoke.net/default.aspx/shell32/SHELLEXECUTEINFO.html
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>
            /// Fields are marshalled in declaration order and must keep this order and these types
            /// to line up with the native structure; cbSize has to hold the marshalled size before
            /// the call.
            /// </summary>
            public int cbSize;
            /// <summary>
            /// Mask bits tell the shell which optional fields to use; ShowFilePropertiesInWindows
            /// sets it to SEE_MASK_INVOKEIDLIST.
            /// </summary>
            public uint fMask;
            public IntPtr hwnd;
            /// <summary>
            /// LPTStr follows the struct's CharSet.Auto, matching the CharSet.Auto import of
            /// ShellExecuteEx, so strings and entry point agree on character width.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            /// <summary>
            /// Window show command; the caller in this file sets it to SW_SHOW.
            /// </summary>
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }
        /// <summary>
        /// Returns true on success; with SetLastError false the failure code is not captured for
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = false, CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// https://www.pinvoke.net/default.aspx/shell32/SHOpenWithDialog.html?diff=y
        /// https://docs.microsoft.com/en-us/windows/win32/api/shlobj_core/nf-shlobj_core-shopenwithdialog
        /// https://docs.microsoft.com/en-us/windows/win32/api/shlobj_core/ns-shlobj_core-tagopenasinfo
        /// </summary>
        private struct tagOPENASINFO
        {
            /// <summary>
            /// Wide strings here match the Unicode import of SHOpenWithDialog.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string cszFile;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string cszClass;
            /// <summary>
            /// Marshalled as a four-byte integer so the flag set lines up with the native field.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public tagOPEN_AS_INFO_FLAGS oaifInFlags;
        }
        /// <summary>
        /// Bit flags meant to be combined with |; DoOpenFileWith is the only user here and passes
        /// OAIF_EXEC with OAIF_ALLOW_REGISTRATION.
        /// </summary>
        [Flags]
        enum tagOPEN_AS_INFO_FLAGS
        {
            OAIF_ALLOW_REGISTRATION = 0x00000001,   // Show "Always use" checkbox
            OAIF_REGISTER_EXT = 0x00000002,       // Perform registration when user hits OK
            OAIF_EXEC = 0x00000004,       // Execute file after registering
            OAIF_FORCE_REGISTRATION = 0x00000008,       // Force the Always Use checkbox on
            OAIF_HIDE_REGISTRATION = 0x00000020,       // seems to actually be OAIF_URL_PROTOCOL
            OAIF_URL_PROTOCOL = 0x00000040,   // The cszFile is a url protocol ("http:")
            OAIF_FILE_IS_URI = 0x00000080    // file is actually a URL, and ERROR_NO_ASSOCIATION is likely not a
                                             // valid response from the API. Set this flag if the target object
                                             // is actually a URL to avoid this error.
        }

        /// <summary>
        /// Returns an HRESULT, which the only caller here discards.
        /// </summary>
        [DllImportAttribute("shell32.dll", CharSet = CharSet.Unicode, SetLastError = false)]
        private static extern int SHOpenWithDialog(IntPtr hWndParent, ref tagOPENASINFO oOAI);


        /// <summary>
        /// Show command passed in nShow when opening the properties sheet.
        /// </summary>
        private const int SW_SHOW = 5;
        /// <summary>
        /// Mask used together with the properties verb so the shell opens the item's Properties
        /// sheet.
        /// </summary>
        private const uint SEE_MASK_INVOKEIDLIST = 12;


        public static string GetFileName(string filePath)
        {
            return Path.GetFileName(filePath);
        }
        public static string GetFileNameWithoutExtension(string filePath)
        {
            return Path.GetFileNameWithoutExtension(filePath);
        }
        /// <summary>
        /// Returns the extension lowercased and with its dot, so "Photo.JPG" gives ".jpg"; a path
        /// with no extension gives null rather than an empty string.
        /// </summary>
        public static string GetFileExtension(string filePath) // includes the dot
        {
            string extension = Path.GetExtension(filePath);
            if (string.IsNullOrEmpty(extension))
            {
                return null;
            }
            else
            {
                return extension.ToLower();
            }
        }
        /// <summary>
        /// Builds on GetFileExtension, so the result is lowercase and null when there is no
        /// extension; "a.TAR" gives "tar". Path.GetExtension starts at the last dot, so Replace
        /// only drops that leading dot.
        /// </summary>
        public static string GetFileExtensionWithoutDot(string filePath)
        {
            string ext = GetFileExtension(filePath);
            if (ext == null)
            {
                return null;
            }
            return ext.Replace(".", "");
        }
        /// <summary>
        /// Any exception from Path.GetDirectoryName yields an empty string; a null result, as for a
        /// root path, is passed through unchanged.
        /// </summary>
        public static string GetDirectoryName(string filePath) // directory of the path, permits file or folder type path
        {
            try
            {
                return Path.GetDirectoryName(filePath);
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        /// <summary>
        /// Same lookup as GetDirectoryName but with a guaranteed trailing backslash, so
        /// "C:\a\b.txt" gives "C:\a\".
        /// </summary>
        public static string GetDirectoryNameWithTrailingBackslash(string filePath) // directory of the path, permits file or folder type path
        {
            try
            {
                String folder = Path.GetDirectoryName(filePath);
                // A null directory, as for a root path, makes EndsWith throw, and the catch turns
                // that into an empty string.
                if (!folder.EndsWith("\\"))
                {
                    folder = folder + "\\";
                }
                return folder;
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        /// <summary>
        /// Relative paths are resolved against the current working directory; an invalid path gives
        /// an empty string instead of an exception.
        /// </summary>
        public static string GetFullPath(string filePath) // permits file or folder type path
        {
            try
            {
                return Path.GetFullPath(filePath);
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        /// <summary>
        /// Returns the folder without a trailing separator, or an empty string if the lookup
        /// throws.
        /// </summary>
        public static string GetCurrentProcessDirectory()
        {
            try
            {
                // The program's own folder: under Mono the process's main module is the runtime.
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        /// <summary>
        /// Uses the process main module rather than the base directory, and exceptions reach the
        /// caller.
        /// </summary>
        public static string GetCurrentProcessPath()
        {
            return Process.GetCurrentProcess().MainModule.FileName;
        }
        public static string GetCurrentProcessDirectoryWithTrailingBackslash()
        {
            // Adds back the separator that GetCurrentProcessDirectory trims; if that lookup
            // failed, the result is a lone backslash.
            return GetCurrentProcessDirectory() + "\\";
        }
        public static bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }
        /// <summary>
        /// Lists files and folders of the top level only; any error, such as a missing or
        /// inaccessible folder, gives null rather than an empty array.
        /// </summary>
        public static string[] GetFilesAndDirectories(string directoryPath)
        {
            string[] fileArray = null;
            try
            {
                fileArray = Directory.GetFileSystemEntries(directoryPath, "*", SearchOption.TopDirectoryOnly);
            }
            catch (Exception ex)
            {
                return null;
            }
            return fileArray;
        }
        /// <summary>
        /// With includeHidden false each file's attributes are read and hidden ones are dropped;
        /// any exception while listing or reading attributes makes the whole result null, not a
        /// partial list.
        /// </summary>
        public static string[] GetFiles(string directoryPath, bool includeHidden)
        {
            string[] allFiles = null;
            try
            {
                allFiles = Directory.GetFiles(directoryPath);
                if (allFiles != null && !includeHidden)
                {
                    List<string> files = new List<string>();
                    foreach (var filePath in allFiles)
                    {
                        FileInfo info = new FileInfo(filePath);
                        if((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            files.Add(filePath);
                        }
                    }
                    return files.ToArray();
                }
                else
                {
                    return allFiles;
                }
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Mirrors GetFiles for subfolders, with the same hidden filter and the same null on any
        /// error.
        /// </summary>
        public static string[] GetSubdirectories(string directoryPath, bool includeHidden)
        {
            string[] allSubDirs = null;
            try
            {
                allSubDirs = Directory.GetDirectories(directoryPath, "*");
                if (allSubDirs != null && !includeHidden)
                {
                    List<string> subdirs = new List<string>();
                    foreach (var subDir in allSubDirs)
                    {
                        DirectoryInfo info = new DirectoryInfo(subDir);
                        if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            subdirs.Add(subDir);
                        }
                    }
                    return subdirs.ToArray();
                }
                else
                {
                    return allSubDirs;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public static bool DirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }
        /// <summary>
        /// Success is judged by whether the folder exists afterwards, so an existing folder also
        /// gives true and a failed create gives false instead of an exception.
        /// </summary>
        public static bool CreateDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                try
                {
                    Directory.CreateDirectory(directoryPath);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            return Directory.Exists(directoryPath);
        }
        /// <summary>
        /// A missing folder gives false rather than an exception.
        /// </summary>
        public static bool IsReadOnlyDirectory(string directoryPath)
        {
            DirectoryInfo di = new DirectoryInfo(directoryPath);
            if (di.Exists && ((di.Attributes).HasFlag(FileAttributes.ReadOnly)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only the existence check guards the call; exceptions from Process.Start are not caught
        /// here.
        /// </summary>
        public static bool OpenDirectoryInExplorer(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                return false;
            }
            Process.Start(directoryPath);
            return true;
        }
        public static bool ShowFileInExplorer(string filePath)
        {
            // The /select switch makes the file manager open the parent folder with the item
            // highlighted; the quotes keep a path with spaces as one argument.
            String argument = "/select, \"" + filePath + "\"";

            try
            {
                Process.Start("explorer.exe", argument);
                // True only means the process started, not that the item was found.
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("ShowFileInExplorer exception:" + ex.Message);
            }
            return false;
        }
        /// <summary>
        /// Any Directory.Move error, such as an existing destination, becomes false.
        /// </summary>
        public static bool MoveDirectory(string srcDirectoryPath, string destDirectoryPath)
        {
            try
            {
                Directory.Move(srcDirectoryPath, destDirectoryPath);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Without recursive a non-empty folder can't be deleted, which shows up as false.
        /// </summary>
        public static bool DeleteDirectory(string directoryPath, bool recursive)
        {
            try
            {
                Directory.Delete(directoryPath, recursive);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        public static bool DeleteFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// File.Move fails when the destination exists, which gives false.
        /// </summary>
        public static bool MoveFile(string oldPath, string newPath)
        {
            try
            {
                File.Move(oldPath, newPath);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// File.Copy is called without overwrite, so an existing destination makes this return
        /// false.
        /// </summary>
        public static bool CopyFile(string oldPath, string newPath)
        {
            try
            {
                File.Copy(oldPath, newPath);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        public static string GetUserProfileFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }
        public static string GetLocalAppDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        public static string GetVideosSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
        }
        public static string GetMusicSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        }
        /// <summary>
        /// SpecialFolder.Personal is the user's Documents folder.
        /// </summary>
        public static string GetDocumentsSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        public static string GetPicturesSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }
        public static string GetDesktopSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }
        public static string GetRecentDocumentsSpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Recent);
        }

        /// <summary>
        /// Null stays null and a path already ending in a backslash is returned unchanged;
        /// "C:\temp" becomes "C:\temp\".
        /// </summary>
        public static string IncludeTrailingBackslash(string directoryPath)
        {
            if (directoryPath == null) return null;
            if (!directoryPath.EndsWith("\\"))
            {
                return directoryPath + "\\";
            }
            return directoryPath;
        }

        /// <summary>
        /// Find a non-existing, random number folder name. Sample name "prefix-45632". The folder would be located in baseDirectory.
        /// </summary>
        /// <param name="baseDirectory"></param>
        /// <param name="folderPrefix"></param>
        /// <param name="directoryPath">discovered directory name</param>
        /// <returns></returns>
        public static bool CreateNonConflictingDirectoryName(string baseDirectory, string folderPrefix, out string directoryPath)
        {
            // Random.Next excludes the upper bound, so suffixes run from 9999 to 99998.
            int tempNumberLowerRange = 9999;
            int tempNumberUpperRange = 99999;
            Random rnd = new Random();
            // The out value is the folder name only, such as "job-45632"; the full path is built
            // separately for the existence check, and no folder is created.
            directoryPath = folderPrefix + "-" + rnd.Next(tempNumberLowerRange, tempNumberUpperRange);
            string newFolderPath = baseDirectory + "\\" + directoryPath;

            int i = 0;
            int max = 1000;
            // Up to 1000 redraws are made while the candidate exists; reaching the limit returns
            // false with a null name.
            while (DirectoryExists(newFolderPath) && i < max)
            {
                directoryPath = folderPrefix + "-" + rnd.Next(tempNumberLowerRange, tempNumberUpperRange);
                newFolderPath = baseDirectory + "\\" + directoryPath;
                i++;
            }
            if (i >= max)
            {
                directoryPath = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the file already exists, create a new filename in the format of "image (1)". Only works on the specified directory level, and not subdirectories.
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ResolveDuplicateFileName(string directoryPath, string fileName)
        {
            // Folder and name are joined with a backslash; if that file doesn't exist, the name is
            // used as given.
            string targetPath = directoryPath + "\\" + fileName;
            if (!FileExists(targetPath))
            {
                return targetPath;
            }

            string prefix = GetFileNameWithoutExtension(fileName);
            // GetFileExtension lowercases, so numbered names carry a lowercase extension:
            // "Photo.JPG" becomes "Photo (1).jpg"; with no extension ext is null and adds nothing
            // to the concatenation.
            string ext = GetFileExtension(fileName);
            int i = 1;
            int max = 1000;
            // Tries " (1)" up to " (1000)" and returns the first free one, or the " (1000)"
            // candidate when all are taken.
            while (FileExists(targetPath) && i <= max)
            {
                targetPath = directoryPath + "\\" + prefix + " (" + i + ")" + ext;
                i++;
            }
            return targetPath;
        }

        /// <summary>
        /// Check if the targetPath exists. If so, algorithmically calculate a new non-existing filename and return it.
        /// </summary>
        /// <param name="targetPath"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static string ResolveDuplicateNumberedFileName(string targetPath, string delimiter)
        {
            // A free path is returned as is; otherwise numbering starts at 1 even for a name that
            // carried no number.
            if (!FileExists(targetPath))
            {
                return targetPath;
            }

            // The directory comes back with a trailing backslash, or empty on failure, so it can
            // be concatenated directly.
            string directory = GetDirectoryNameWithTrailingBackslash(targetPath);

            string prefix = GetFileNameWithoutExtension(targetPath);
            string ext = GetFileExtension(targetPath);

            // Only a trailing "-N" with N under 100 counts as an earlier numbering, and it is cut
            // off so the numbers don't pile up. For example, "scan-3" is trimmed to "scan" and
            // then gets delimiter+1, giving "scan" + delimiter + "1".
            int hyphenIndex = prefix.LastIndexOf('-');
            if(hyphenIndex >= 0 && prefix.Length > (hyphenIndex+1)
                && int.TryParse(prefix.Substring(hyphenIndex + 1), out int trailingNumber) && trailingNumber < 100)
            {
                prefix = prefix.Substring(0, hyphenIndex);
            }
            
            // The loop has no upper bound and counts until a free name turns up: "report.pdf" with
            // delimiter "_" tries "report_1.pdf", then "report_2.pdf".
            int i = 0;
            string proposedFilePath;
            do
            {
                ++i;
                // The extension is appended only for the check and the result, so the counter sits
                // before the dot.
                proposedFilePath = $"{directory}{prefix}{delimiter}{i}";
            } while (FileUtils.FileExists(proposedFilePath + ext));

            return proposedFilePath + ext;
        }

        /// <summary>
        /// The plain name is tried first, then "Data (1)", "Data (2)" and so on; after " (200)"
        /// that last candidate is returned whether or not it exists. No folder is created.
        /// </summary>
        public static string ResolveDuplicateDirectory(string baseDirectory, string desiredName)
        {
            string proposedName = baseDirectory + "\\" + desiredName;
            int i = 1;
            int max = 200; //no reason to loop indefintely
            while(DirectoryExists(proposedName) && i <= max)
            {
                proposedName = $"{baseDirectory}\\{desiredName} ({i})";
                ++i;
            }
            return proposedName;
        }

        /// <summary>
        /// https://stackoverflow.com/a/2395088/8120772
        /// </summary>
        /// <param name="dirPath"></param>
        /// <param name="throwIfFails"></param>
        /// <returns></returns>
        public static bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            // Writability is tested by really creating a file with a random name and a one-byte
            // buffer; DeleteOnClose removes it when the using block disposes the stream.
            try
            {
                using (var fs = File.Create(
                    Path.Combine(
                        dirPath,
                        Path.GetRandomFileName()
                    ),
                    1,
                    FileOptions.DeleteOnClose)
                )
                { }
                return true;
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack when the caller
                // asked for it.
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }

        /// <summary>
        /// Create a folder on the desktop named with the prefix and the current time.
        /// </summary>
        /// <param name="folderPrefix"></param>
        /// <param name="newFolderPath"></param>
        /// <returns></returns>
        public static bool CreateDesktopFolder(string folderPrefix, out string newFolderPath)
        {
            string desktopPath = GetDesktopSpecialFolder();

            int attempts = 0;
            // The name has minute resolution. Within the same minute a taken name gets the next
            // number, " (1)", " (2)" and so on; after 1000 taken names false is returned.
            string time = DateTime.Now.ToString("yyyy-MM-dd-HHmm");
            // The out value holds the full path, unlike CreateNonConflictingDirectoryName, and is
            // left at the last candidate when false is returned.
            newFolderPath = desktopPath + "\\" + folderPrefix + " " + time;
            while (DirectoryExists(newFolderPath) && attempts < 1000)
            {
                newFolderPath = desktopPath + "\\" + folderPrefix + " " + time + " (" + (attempts + 1) + ")";
                attempts++;
            }
            if (attempts == 1000)
            {
                return false;
            }
            // Only now is the folder made; a failed creation also gives false.
            return CreateDirectory(newFolderPath);
        }

        /// <summary>
        /// FileInfo.Length throws for a missing file, and nothing is caught here.
        /// </summary>
        public static long GetFileSizeInBytes(string filePath)
        {
            var info = new System.IO.FileInfo(filePath);
            return info.Length;
        }

        /// <summary>
        /// Units are powers of 1024. Each branch shifts by ten bits less than its unit, and the
        /// division by 1024 below supplies the last ten bits as a fraction: 3,221,225,472 bytes is
        /// GB, shifted to 3072, divided to 3, shown as "3 GB".
        /// </summary>
        public static string GetPrintableFileSize(ulong bytes)
        {
            long lsize = (long)bytes;
            string unitAbbreviation;
            double unitizedSize;
            // Two decimals by default; only the KB range lowers it.
            int precision = 2;
            if (lsize >= 1152921504606846976)
            {
                unitAbbreviation = "EB";
                unitizedSize = bytes >> 50;
            }
            else if (lsize >= 1125899906842624)
            {
                unitAbbreviation = "PB";
                unitizedSize = bytes >> 40;
            }
            else if (lsize >= 1099511627776)
            {
                unitAbbreviation = "TB";
                unitizedSize = bytes >> 30;
            }
            else if (lsize >= 1073741824)
            {
                unitAbbreviation = "GB";
                unitizedSize = bytes >> 20;
            }
            else if (lsize >= 1048576)
            {
                unitAbbreviation = "MB";
                unitizedSize = bytes >> 10;
            }
            else if (lsize >= 1024)
            {
                unitAbbreviation = "KB";
                unitizedSize = bytes;

                // Larger KB values show fewer decimals: 204,800 bytes gives "200 KB", 20,480 gives
                // "20 KB" with at most one decimal, and 1,536 gives "1.5 KB".
                if (bytes > 102400)
                {
                    precision = 0;
                }
                else if (bytes > 10240) //above 10kb
                {
                    precision = 1;
                }
            }
            else
            {
                // Below 1024 the count is printed whole, followed by the localized bytes label
                // from the resources.
                return bytes.ToString("0 " + strings.MetadataBytes);
            }
            // divide by 1024 to get fractional value
            unitizedSize = unitizedSize / 1024;
            // return formatted number with suffix
            if (precision == 0)
            {
                // Rounds to a whole number, so 150,000 bytes, 146.48 KB, prints as "146 KB".
                return ((int)Math.Round(unitizedSize)) + " " + unitAbbreviation;
            }
            else
            {
                // The # digits are optional, so trailing zeros vanish: 1.50 prints as "1.5" and
                // 2.00 as "2".
                string formatter;
                if (precision == 1)
                {
                    formatter = "0.# ";
                }
                else
                {
                    formatter = "0.## ";
                }
                return unitizedSize.ToString(formatter) + unitAbbreviation;
            }
        }

        /// <summary>
        /// Formats with group separators and no decimals in the current culture, so 1234567 becomes
        /// "1,234,567" in English.
        /// </summary>
        public static string GetPrintableFileSizeBytes(ulong bytes)
        {
            return string.Format("{0:n0}", bytes);
        }

        /// <summary>
        /// Times are in local time as returned by the File class.
        /// </summary>
        public static DateTime GetCreationTime(string filePath)
        {
            return File.GetCreationTime(filePath);
        }
        public static DateTime GetModifiedTime(string filePath)
        {
            return File.GetLastWriteTime(filePath);
        }
        public static DateTime GetAccessedTime(string filePath)
        {
            return File.GetLastAccessTime(filePath);
        }
        /// <summary>
        /// Throws if the path doesn't exist, since nothing is caught.
        /// </summary>
        public static FileAttributes GetFileAttributes(string filePath)
        {
            return File.GetAttributes(filePath);
        }

        /// <summary>
        /// Returns a fixed hidden .tmp folder under local application data, creating it on every
        /// call if needed; unlike the CreateDirectory wrapper, failures here throw to the caller.
        /// </summary>
        private static string GetTempCacheDirectory()
        {
            string path = GetLocalAppDataFolder() + "\\File Viewer Plus 4\\.tmp";

            Directory.CreateDirectory(path);
            DirectoryInfo info = new DirectoryInfo(path);

            //Make it hidden
            if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
            {
                // The compound assignment adds Hidden while keeping the folder's other attributes.
                info.Attributes |= FileAttributes.Hidden;
            }
            return path;
        }
        /// <summary>
        /// Uses the catching CreateDirectory wrapper, so a creation failure doesn't throw and the
        /// path is returned anyway; only a folder that exists gets hidden.
        /// </summary>
        public static string GetMulticoreJitProfileDirectory()
        {
            string path = GetLocalAppDataFolder() + "\\File Viewer Plus 4\\.profiles";
            if (CreateDirectory(path))
            {
                DirectoryInfo info = new DirectoryInfo(path);
                //Make it hidden
                if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                {
                    info.Attributes |= FileAttributes.Hidden;
                }
            }
            return path;
        }
        /// <summary>
        /// Returns a free path inside the cache folder; no file is created.
        /// </summary>
        public static string GetTempCacheFilePath(string fileName) //duplicate name will be resolved
        {
            return ResolveDuplicateFileName(GetTempCacheDirectory(), fileName);
        }
        /// <summary>
        /// The creation result is ignored, and this folder, unlike the cache folders, is not
        /// hidden.
        /// </summary>
        public static string GetSpellCheckCustomDictionaryPath()
        {
            string path = GetLocalAppDataFolder() + "\\File Viewer Plus 4\\dictionaries";
            CreateDirectory(path);
            return path;
        }
        /// <summary>
        /// With no argument the private cache is cleaned; CleanTempPublicCache passes the public
        /// one.
        /// </summary>
        public static void CleanTempCache(string cacheDir = null)
        {
            string cacheDirectory;
            if (cacheDir == null) cacheDirectory = GetTempCacheDirectory();
            else cacheDirectory = cacheDir;
            // This cutoff is one day before now. Files and folders last accessed before it are
            // deleted.
            DateTime cutoff = DateTime.Now.AddDays(-1);
            try
            {
                // First pass checks every file in all nested folders; a failed delete is skipped,
                // but an error from the enumeration itself ends this pass without stopping the
                // second.
                foreach (var file in System.IO.Directory.EnumerateFiles(cacheDirectory, "*.*", SearchOption.AllDirectories))
                {
                    FileInfo fileInfo = new System.IO.FileInfo(file);

                    if (fileInfo.LastAccessTime < cutoff)
                    {
                        try { fileInfo.Delete(); } catch (Exception ex) { }
                    }
                }
            }
            catch (Exception ex) { }

            try
            {
                // Second pass covers only direct subfolders, and DirectoryInfo.Delete without
                // arguments fails on a non-empty folder, so only empty ones go; running after the
                // file pass lets folders it emptied be removed if their own access time is old
                // enough.
                foreach (var subDir in System.IO.Directory.EnumerateDirectories(cacheDirectory))
                {
                    DirectoryInfo dirInfo = new System.IO.DirectoryInfo(subDir);
                    if (dirInfo.LastAccessTime < cutoff)
                    {
                        try { dirInfo.Delete(); } catch (Exception ex) { }
                    }
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Draws nine-digit names in the cache folder until one is free, with no retry limit, then
        /// creates it; GetTempCacheDirectory runs on each attempt.
        /// </summary>
        public static string GetTempCacheEmptyDirectory()
        {
            Random rnd = new Random();
            string path;
            do
            {
                path = GetTempCacheDirectory() + "\\" + rnd.Next(100000000, 900000000);
            } while (DirectoryExists(path));

            Directory.CreateDirectory(path);
            return path;
        }
        /// <summary>
        /// https://www.opus1.com/scr/docs/TestCenterPro_Files.html
        /// </summary>
        /// <returns></returns>
        public static string GetTempPublicCacheDirectory()
        {
            // Same scheme as GetTempCacheDirectory but under the known folder KnownFolderUtils
            // returns for Public, with its own subfolder name; errors are not caught.
            string path = KnownFolderUtils.GetFolderFromKnownFolderGUID
                (KnownFolderUtils.Public) + "\\File Viewer Plus" + "\\.tmp";

            Directory.CreateDirectory(path);
            DirectoryInfo info = new DirectoryInfo(path);

            //Make it hidden
            if ((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
            {
                info.Attributes |= FileAttributes.Hidden;
            }
            return path;
        }
        public static string GetTempPublicCacheFilePath(string fileName) //duplicate name will be resolved
        {
            return ResolveDuplicateFileName(GetTempPublicCacheDirectory(), fileName);
        }
        public static void CleanTempPublicCache()
        {
            CleanTempCache(GetTempPublicCacheDirectory());
        }

        /// <summary>
        /// UTF-8 uses one byte only for U+0000 to U+007F, so the byte count equals the character
        /// count exactly for plain ASCII: "abc" is 3 bytes for 3 chars, "é" is 2 bytes for 1 char.
        /// Null counts as ASCII.
        /// </summary>
        public static bool IsASCIIPath(string path)
        {
            if (path == null) return true;
            return System.Text.Encoding.UTF8.GetByteCount(path) == path.Length;
        }

        public static List<string> GetExeOutputStrings(string exePath, string arguments)
        {
            List<string> strings = new List<string>();
            try
            {
                Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = exePath;
                p.StartInfo.Arguments = arguments;
                // UseShellExecute must be false for output redirection; CreateNoWindow keeps a
                // console window from appearing.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                // Code page 65001 is UTF-8, so the child's output is decoded as UTF-8.
                p.StartInfo.StandardOutputEncoding = Encoding.GetEncoding(65001);
                p.Start();
                // Only stdout is redirected and read. The lines are collected until the stream
                // ends, then the process is waited for and disposed. If the start or a read
                // fails, one error line is added, so the list is never empty after a failure.
                while (!p.StandardOutput.EndOfStream)
                {
                    string line = p.StandardOutput.ReadLine();
                    strings.Add(line);
                }
                p.WaitForExit();
                p.Dispose();
            }
            catch (Exception ex)
            {
                // The error line joins the localized Error label from the resources with the
                // exception message.
                strings.Add(garnotro.Resources.strings.Error + ": " + ex.Message);
            }
            return strings;
        }
        /// <summary>
        /// Lines are joined with no separator, so ["a", "b"] gives "ab"; an error line from
        /// GetExeOutputStrings ends up in the text too.
        /// </summary>
        public static string GetExeOutput(string exePath, string arguments)
        {
            List<string> strings = GetExeOutputStrings(exePath, arguments);
            StringBuilder sb = new StringBuilder("");
            foreach (string line in strings)
            {
                sb.Append(line);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Blocks until the program exits; output isn't captured, and exceptions such as a missing
        /// executable reach the caller.
        /// </summary>
        public static void RunExe(string exePath, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo();
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            start.FileName = exePath;
            start.WindowStyle = ProcessWindowStyle.Hidden;
            start.Arguments = arguments;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
            }
        }

        /// <summary>
        /// https://stackoverflow.com/questions/10520048/calculate-md5-checksum-for-a-file/10520086#10520086
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetMd5(string filePath)
        {
            // The file is read through a 1,200,000-byte buffer; the 16-byte digest prints as 32
            // lowercase hex digits once BitConverter's dashes are removed.
            using (var md5 = MD5.Create())
            {
                using (var stream = new BufferedStream(File.OpenRead(filePath), 1200000))
                {
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                }
            }
        }

        public static string GetSha1(string filePath)
        {
            // Same result shape as GetMd5: the 20-byte SHA-1 digest becomes 40 hex digits,
            // formatted uppercase with X2 and then lowercased.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (BufferedStream bs = new BufferedStream(fs))
            using (SHA1Managed sha1 = new SHA1Managed())
            {
                byte[] hash = sha1.ComputeHash(bs);
                StringBuilder formatted = new StringBuilder(2 * hash.Length);
                foreach (byte b in hash)
                {
                    formatted.AppendFormat("{0:X2}", b);
                }
                return formatted.ToString().ToLowerInvariant();
            }
        }

        /// <summary>
        /// Deletes each invalid character instead of substituting it.
        /// </summary>
        public static string RemoveIllegalPathCharacters(string filePath)
        {
            return ReplaceIllegalPathCharacters(filePath, "");
        }
        public static string ReplaceIllegalPathCharacters(string filePath, string replaceString)
        {
            // The file-name set includes both slashes and the colon, so separators are replaced as
            // well: "C:\a\b.txt" with "_" becomes "C__a_b.txt". Characters in both sets are just
            // replaced twice, the second pass finding none.
            string invalid = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            foreach (char c in invalid)
            {
                filePath = filePath.Replace(c.ToString(), replaceString);
            }
            return filePath;
        }
        public static bool FileStartsWithAsciiString(string filePath, string pattern)
        {
            if (string.IsNullOrEmpty(pattern)) return false;
            // A null or empty pattern gives false; the pattern is compared as ASCII bytes against
            // the file's first bytes.
            byte[] Pattern = Encoding.ASCII.GetBytes(pattern);
            byte[] Bytes = new byte[Pattern.Length];

            // Declared outside the try so the finally can close it; any error, such as a missing
            // file, returns false.
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // If the file is shorter than the pattern, the rest of Bytes stays zero, which
                // only a NUL in the pattern could match.
                fs.Read(Bytes, 0, Bytes.Length);
                for (int i = 0; i < Pattern.Length; i++)
                {
                    if (Pattern[i] != Bytes[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex) { return false; } finally { if (fs != null) fs.Close(); }
        }
        public static bool ShowFilePropertiesInWindows(String Filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            // The shell needs cbSize set to the structure's marshalled size.
            info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            // Returns the shell's success flag.
            return ShellExecuteEx(ref info);
        }
        public static void DoOpenFileWith(string filePath, Form parentForm)
        {
            // With no form the dialog gets no owner window.
            IntPtr parentHandle = IntPtr.Zero;
            if (parentForm != null)
            {
                parentHandle = parentForm.Handle;
            }
            tagOPENASINFO tagOPENINFO = new tagOPENASINFO();
            tagOPENINFO.cszFile = filePath;
            tagOPENINFO.cszClass = string.Empty;
            tagOPENINFO.oaifInFlags = tagOPEN_AS_INFO_FLAGS.OAIF_EXEC | tagOPEN_AS_INFO_FLAGS.OAIF_ALLOW_REGISTRATION;

            // The HRESULT is discarded, so a cancelled dialog or a failure isn't reported to the
            // caller.
            SHOpenWithDialog(parentHandle, ref tagOPENINFO);

        }
    }
}
