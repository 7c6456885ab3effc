/*
 * Declares the GUID-tagged Hydra interfaces the app uses to drive its plugin modules. Most of them
 * take a host object through SetHost, so the module can call back through the matching host
 * interface in this namespace. IAvmod converts media using an ffmpeg option string, and
 * IAvmodPlayer plays into a window handle. IImmod and ISrcmod are interactive image and source
 * editors, and IImmodNV processes images without a view. IHxmod opens and searches a file, and
 * IMvmod only takes a directory and a thumbnail size.
 */
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using System;
using System.Runtime.InteropServices;

namespace garnotro.Hydra
{
    /// <summary>
    /// The GUID identifies this interface across the Hydra boundary, so changing it breaks the link
    /// to modules built against it.
    /// </summary>
    [GuidAttribute("3A0CFC62-16EC-451C-ADE2-3DB1D9EA691D")]
    public interface IAvmod : IHYCrossPlatformInterface
    {
        /// <summary>
        /// IAvmodHost receives OnConvertProgress percentages and an OnConvertComplete error
        /// message.
        /// </summary>
        void SetHost(IAvmodHost avmodHost);

        bool SetLibPath(string libPath);

        /// <summary>
        /// All conversion settings travel as one ffmpeg-style option string rather than typed
        /// fields; GetLastError supplies error text.
        /// </summary>
        int Convert(string inputPath, string outputPath, string ffmpegOptionsString);

        /// <summary>
        /// Pause, Resume, IsConverting and CancelConversion act on the conversion that Convert
        /// started.
        /// </summary>
        bool Pause();

        bool Resume();

        bool IsConverting();

        int CancelConversion();

        string GetLastError();
    }

    [GuidAttribute("08E9D245-9146-44B8-807A-4A500320A43B")]
    public interface IAvmodPlayer : IHYCrossPlatformInterface
    {
        /// <summary>
        /// IAvmodPlayerHost gets open failure, duration, position updates and end of playback.
        /// </summary>
        void SetHost(IAvmodPlayerHost avmodPlayerHost);

        bool LoadAvLibs(string avLibDir);

        /// <summary>
        /// Video is drawn into the window behind AScreenHandle, and APaused sets whether playback
        /// starts paused.
        /// </summary>
        bool PlayFile(string AFilePath, IntPtr AScreenHandle, bool APaused);

        long GetDuration();

        long GetPosition();

        int GetPlayState();

        bool IsBytesDuration();

        void Pause();

        void Resume();

        void Seek(long position);

        void Stop();

        void SetMute(bool muted);

        void SetVolume(int volume);
    }

    [GuidAttribute("73448BA5-D13A-49F9-AA3B-25471D8F2BAE")]
    public interface IHxmod : IHYCrossPlatformInterface
    {
        /// <summary>
        /// IHxmodHost receives state updates as plain strings.
        /// </summary>
        void SetHost(IHxmodHost hxmodHost);

        void OpenFile(string filePath, bool textMode);

        /// <summary>
        /// searchBackward sets the search direction from the current spot.
        /// </summary>
        void FindNext(string searchString, bool searchBackward);
    }

    [GuidAttribute("2CD295F5-B831-4323-98BB-F890ECD3DCEE")]
    public interface IImmod : IHYCrossPlatformInterface
    {
        /// <summary>
        /// IImmodHost receives state messages and each new zoom value.
        /// </summary>
        void SetHost(IImmodHost immodHost);

        /// <summary>
        /// The locale is passed as a numeric code, not a culture name.
        /// </summary>
        void SetLocale(int code);

        void SetViewOptions(bool fitMode);

        /// <summary>
        /// Each edit command returns a bool, and the matching Can* query below can check it before
        /// the command runs.
        /// </summary>
        bool Undo();

        bool Redo();

        bool Cut();

        bool Copy();

        bool Paste();

        bool SelectAll();

        bool Crop();

        bool CanUndo();

        bool CanRedo();

        bool CanCut();

        bool CanCopy();

        bool CanPaste();

        bool CanCrop();

        bool OpenFile(string filePath, bool IsCameraRaw);

        bool Print();

        bool Modified();

        bool Save(string filePath);

        /// <summary>
        /// The int result reports the dialog outcome; read the chosen path afterwards with
        /// GetSaveAsDialogPath.
        /// </summary>
        int ShowSaveAsDialog(string saveDialogFilter, string saveFileName);

        string GetSaveAsDialogPath();

        bool CloseDialogs();

        void SetInitialZoomMode();

        double GetZoom();

        int GetImageCount();

        int GetImageWidth();

        int GetImageHeight();

        /// <summary>
        /// Each metadata standard (EXIF, IPTC, DICOM, XMP) comes back as its own string array.
        /// </summary>
        string[] GetExifMetadata();

        string[] GetIptcMetadata();

        string[] GetDicomMetadata();

        string[] GetXmpMetadata();

        int GetDpi();

        int GetDpiX();

        int GetDpiY();

        string GetColorSpace();

        void ZoomFit();

        void Zoom(double zoomFactor);

        bool Rotate(double degrees);

        void FlipHorizontal();

        void FlipVertical();

        void ShowResizeDialog();

        void ShowBrightnessContrastDialog();

        void ShowColorAdjustDialog();

        void ShowGammaCorrectionDialog();

        void ShowSharpenDialog();

        void ShowEffectsDialog();

        void ConvertToGrayscale();

        void RemoveRedEye();

        /// <summary>
        /// Effect, tool, wheel-mode and filter choices are plain int codes that the module
        /// interprets.
        /// </summary>
        void ApplyQuickEffect(int effectType);

        void SetSelectTool(int toolType);

        void SetMouseWheelMode(int wheelMode);

        void SetMaxMetafileDimension(int maxDimPx);

        /// <summary>
        /// Check IsDicomEncapsulatedPdf before calling SaveDicomEncapsulatedPdf to extract the
        /// embedded PDF.
        /// </summary>
        bool IsDicomEncapsulatedPdf();

        bool SaveDicomEncapsulatedPdf(string savePath);

        void SetResampleFilter(int filterCode);
    }

    [GuidAttribute("1BFEE724-F57C-455F-995D-189793D8C5A1")]
    public interface IImmodNV : IHYCrossPlatformInterface
    {
        /// <summary>
        /// For multi-image files, call LoadFile, then GetImageCount, then LoadImageIndex to pick an
        /// image.
        /// </summary>
        bool LoadFile(string filePath, bool isCameraRaw);

        int GetImageCount();

        bool LoadImageIndex(int index);

        void GammaCorrect(double val);

        int GetImageWidth();

        int GetImageHeight();

        bool Rotate(double degrees);

        bool Resize(int width, int height);

        bool SaveJpeg(string outputPath, int jpegQuality);

        bool SaveTiff(string outputPath, bool lzwCompression);

        bool SaveImage(string outputPath);

        /// <summary>
        /// Returns text that explains a preceding false result.
        /// </summary>
        string GetLastError();

        bool FreeResources();

        bool IsDicomEncapsulatedPdf();

        /// <summary>
        /// Fits the preview within maxWidth by maxHeight; preferThumbnail asks for an embedded
        /// thumbnail when one exists.
        /// </summary>
        bool CreatePreview(string sourcePath, string destPath, int maxWidth, int maxHeight, bool preferThumbnail);

        bool CreateFileTypeIconPng(string filePath, int size, string outPngPath);

        bool CreateFolderIconPng(string dirPath, int size, string outPngPath);
    }

    [GuidAttribute("A1245A4F-65D7-471E-9FE1-FBF5B66F377F")]
    public interface IMvmod : IHYCrossPlatformInterface
    {
        void SetPath(string directoryPath);

        void SetThumbnailSize(int pixels);
    }

    [GuidAttribute("55303750-8096-4F1D-A05F-C35D954C2FE7")]
    public interface ISrcmod : IHYCrossPlatformInterface
    {
        /// <summary>
        /// ISrcmodHost receives state updates as plain strings.
        /// </summary>
        void SetHost(ISrcmodHost srcmodHost);

        void SetLexerLibPath(string lexerPath);

        void SetLocale(int code);

        /// <summary>
        /// Each flag toggles one editor feature independently.
        /// </summary>
        void SetViewOptions(bool syntaxTree, bool lineNumbers, bool ruler, bool codeFolding, bool wordWrap);

        bool Undo();

        bool Redo();

        bool Cut();

        bool Copy();

        bool Paste();

        bool SelectAll();

        bool CanUndo();

        bool CanRedo();

        bool CanCut();

        bool CanCopy();

        bool CanPaste();

        bool OpenFile(string filePath);

        bool OpenSearch();

        bool CanFindNext();

        bool FindNext();

        bool Print();

        bool Modified();

        bool Save(string filePath);

        bool ExportToHtml(string filePath);

        bool ExportToRtf(string filePath);

        bool CloseDialogs();

        void SetSize(int w, int h);

        /// <summary>
        /// The getter and setter let the syntax tree width be read back and restored later.
        /// </summary>
        void SetSyntaxTreeWidth(int w);

        int GetSyntaxTreeWidth();
    }

}
