/*
 * Builds a file's info off the UI thread and hands it back to the callbacks. Execute captures how
 * to reach the calling thread, runs Load on a pool task, and then delivers the result through the
 * callbacks' own control or through the captured synchronization context. Load fills a General
 * group from the file system and can also add ExifTool metadata and the known type.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using garnotro.Data;
using garnotro.Exiftool;
using garnotro.Util;

namespace garnotro.Helper
{
    /// <summary>
    /// Gathers a file's info on a background thread and hands it to the callbacks on the caller's
    /// (UI) thread.
    /// </summary>
    public class FileInfoLoader
    {
        readonly IFileInfoLoaderCallbacks callbacks;

        public FileInfoLoader(IFileInfoLoaderCallbacks callbacks)
        {
            this.callbacks = callbacks;
        }

        public void Execute(string filePath, FileType fileType, bool loadGeneralInfo, bool loadExifToolInfo, bool loadExtraInfo)
        {
            // A form receiving the info is called through its own handle, which keeps working across
            // modal loops; other callers through the current synchronization context.
            var control = callbacks as Control;
            // Forcing the handle here, on the calling thread, ties it to that thread, so the later
            // BeginInvoke from the pool task has a handle to post to.
            if (control != null && !control.IsHandleCreated)
                _ = control.Handle;
            // When there is no current context, a plain SynchronizationContext posts the callback
            // to the thread pool rather than to a UI thread.
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            Task.Run(() =>
            {
                Data.FileInfo fileInfo = Load(filePath, fileType, loadGeneralInfo, loadExifToolInfo);
                // A control disposed in the meantime never receives the result.
                if (control == null)
                    context.Post(state => callbacks.OnFileInfoLoaded(fileInfo), null);
                else if (!control.IsDisposed)
                    control.BeginInvoke((Action)(() => callbacks.OnFileInfoLoaded(fileInfo)));
            });
        }

        internal static Data.FileInfo Load(string filePath, FileType fileType, bool loadGeneralInfo, bool loadExifToolInfo)
        {
            var fileInfo = new Data.FileInfo { FilePath = filePath, FileType = fileType };
            var general = new FileInfoGroup("General");
            if (loadGeneralInfo)
            {
                try
                {
                    var file = new System.IO.FileInfo(filePath);
                    general.AddItem("Name", file.Name);
                    general.AddItem("Folder", file.DirectoryName);
                    // When the type is unknown or null, the extension is shown instead, or an
                    // empty string if there is none.
                    general.AddItem("Type", fileType == null || fileType == FileType.unknown ? FileUtils.GetFileExtensionWithoutDot(filePath) ?? "" : fileType.Type);
                    string size = FileUtils.GetPrintableFileSize((ulong)file.Length);
                    // From 1024 bytes up, the exact byte count follows in parentheses; a 500-byte
                    // file shows only the printable size.
                    if (file.Length >= 1024)
                        size += " (" + FileUtils.GetPrintableFileSizeBytes((ulong)file.Length) + " " + Resources.strings.MetadataBytes + ")";
                    general.AddItem("Size", size);
                    general.AddItem("Created", CultureUtils.GetFullDateString(file.CreationTime));
                    general.AddItem("Modified", CultureUtils.GetFullDateString(file.LastWriteTime));
                    general.AddItem("Accessed", CultureUtils.GetFullDateString(file.LastAccessTime));
                }
                catch (IOException)
                { }
            }
            // The General group is attached even when loadGeneralInfo is false or an IOException
            // stopped it partway, so it may be empty or partial.
            fileInfo.GeneralFileInfo = general;
            if (loadExifToolInfo)
                fileInfo.ExifToolFileInfo = ExifToolReader.Read(filePath);
            if (fileType != null && fileType != FileType.unknown)
                fileInfo.FileInfoDotComData.AddItem("Type", fileType.Type);
            return fileInfo;
        }
    }
}
