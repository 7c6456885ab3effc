/*
 * Defines the closed set of supported file types as static instances, each with a fixed numeric
 * id, a description, an extension without a dot and a category. Each constructor call adds its
 * instance to a shared list, which backs All and both lookups. Because the constructor is private,
 * that list holds exactly the instances declared here, in declaration order. Ids come in blocks
 * per category with gaps between the blocks, and no id repeats, so FromId finds at most one match.
 */
using System.Collections.Generic;
using System.Linq;

namespace garnotro.Data
{
    /// <summary>
    /// One instance per supported file type. Ids are stored in batch options, so they never change.
    /// </summary>
    public class FileType
    {
        /// <summary>
        /// This must stay declared above every instance field. Static initializers run in textual
        /// order and each constructor adds to this list, so moving it lower would make the first
        /// constructor call hit a null list.
        /// </summary>
        static readonly List<FileType> all = new List<FileType>();

        /// <summary>
        /// This is the fallback type with id 0. FromExtension returns it for any unmatched input,
        /// while FromId returns null for an unknown id.
        /// </summary>
        public static readonly FileType unknown = new FileType(0, "Unknown", "", FileTypeCategory.Unknown);

        public static readonly FileType pdf = new FileType(1, "Portable Document Format", "pdf", FileTypeCategory.Pdf);

        public static readonly FileType txt = new FileType(10, "Plain Text", "txt", FileTypeCategory.Text);
        public static readonly FileType rtf = new FileType(11, "Rich Text Format", "rtf", FileTypeCategory.Text);
        public static readonly FileType doc = new FileType(12, "Microsoft Word 97-2003 Document", "doc", FileTypeCategory.Text);
        public static readonly FileType docx = new FileType(13, "Microsoft Word Document", "docx", FileTypeCategory.Text);
        public static readonly FileType dot = new FileType(14, "Microsoft Word 97-2003 Template", "dot", FileTypeCategory.Text);
        public static readonly FileType odt = new FileType(15, "OpenDocument Text", "odt", FileTypeCategory.Text);
        public static readonly FileType ott = new FileType(16, "OpenDocument Text Template", "ott", FileTypeCategory.Text);
        public static readonly FileType wps = new FileType(17, "Microsoft Works Document", "wps", FileTypeCategory.Text);
        public static readonly FileType epub = new FileType(18, "Electronic Publication", "epub", FileTypeCategory.Text);
        public static readonly FileType mht = new FileType(19, "MHTML Web Archive", "mht", FileTypeCategory.Text);
        public static readonly FileType diz = new FileType(20, "Description in Zip", "diz", FileTypeCategory.Text);

        public static readonly FileType html = new FileType(30, "Hypertext Markup Language", "html", FileTypeCategory.Web);

        public static readonly FileType csv = new FileType(40, "Comma Separated Values", "csv", FileTypeCategory.Spreadsheet);
        public static readonly FileType tsv = new FileType(41, "Tab Separated Values", "tsv", FileTypeCategory.Spreadsheet);
        public static readonly FileType xls = new FileType(42, "Microsoft Excel 97-2003 Workbook", "xls", FileTypeCategory.Spreadsheet);
        public static readonly FileType xlsx = new FileType(43, "Microsoft Excel Workbook", "xlsx", FileTypeCategory.Spreadsheet);
        public static readonly FileType xlsm = new FileType(44, "Microsoft Excel Macro-Enabled Workbook", "xlsm", FileTypeCategory.Spreadsheet);
        public static readonly FileType xlt = new FileType(45, "Microsoft Excel 97-2003 Template", "xlt", FileTypeCategory.Spreadsheet);
        public static readonly FileType xltx = new FileType(46, "Microsoft Excel Template", "xltx", FileTypeCategory.Spreadsheet);
        public static readonly FileType xltm = new FileType(47, "Microsoft Excel Macro-Enabled Template", "xltm", FileTypeCategory.Spreadsheet);

        /// <summary>
        /// The audio and video types are the TargetFileType values of AVConvertOption. Their
        /// Category decides whether the converter dialog gets the audio or the video title.
        /// </summary>
        public static readonly FileType mp3 = new FileType(60, "MP3 Audio", "mp3", FileTypeCategory.Audio);
        public static readonly FileType wav = new FileType(61, "WAVE Audio", "wav", FileTypeCategory.Audio);
        public static readonly FileType flac = new FileType(62, "Free Lossless Audio Codec", "flac", FileTypeCategory.Audio);
        public static readonly FileType ogg = new FileType(63, "Ogg Vorbis Audio", "ogg", FileTypeCategory.Audio);
        public static readonly FileType m4a = new FileType(64, "MPEG-4 Audio", "m4a", FileTypeCategory.Audio);

        public static readonly FileType mp4 = new FileType(70, "MPEG-4 Video", "mp4", FileTypeCategory.Video);
        public static readonly FileType avi = new FileType(71, "Audio Video Interleave", "avi", FileTypeCategory.Video);
        public static readonly FileType mkv = new FileType(72, "Matroska Video", "mkv", FileTypeCategory.Video);
        public static readonly FileType mov = new FileType(73, "QuickTime Movie", "mov", FileTypeCategory.Video);
        public static readonly FileType webm = new FileType(74, "WebM Video", "webm", FileTypeCategory.Video);

        public static readonly FileType bmp = new FileType(80, "Bitmap Image", "bmp", FileTypeCategory.Image);
        public static readonly FileType jpg = new FileType(81, "JPEG Image", "jpg", FileTypeCategory.Image);
        public static readonly FileType png = new FileType(82, "Portable Network Graphic", "png", FileTypeCategory.Image);
        public static readonly FileType gif = new FileType(83, "Graphical Interchange Format", "gif", FileTypeCategory.Image);
        public static readonly FileType tiff = new FileType(84, "Tagged Image File", "tiff", FileTypeCategory.Image);
        public static readonly FileType tga = new FileType(85, "Targa Graphic", "tga", FileTypeCategory.Image);
        public static readonly FileType jp2 = new FileType(86, "JPEG 2000 Image", "jp2", FileTypeCategory.Image);
        public static readonly FileType webp = new FileType(87, "WebP Image", "webp", FileTypeCategory.Image);
        public static readonly FileType heic = new FileType(88, "High Efficiency Image", "heic", FileTypeCategory.Image);
        public static readonly FileType svg = new FileType(89, "Scalable Vector Graphic", "svg", FileTypeCategory.Image);
        public static readonly FileType svgz = new FileType(90, "Compressed Scalable Vector Graphic", "svgz", FileTypeCategory.Image);
        public static readonly FileType emf = new FileType(91, "Enhanced Windows Metafile", "emf", FileTypeCategory.Image);
        public static readonly FileType emz = new FileType(92, "Compressed Enhanced Windows Metafile", "emz", FileTypeCategory.Image);
        public static readonly FileType wmz = new FileType(93, "Compressed Windows Metafile", "wmz", FileTypeCategory.Image);
        public static readonly FileType dds = new FileType(94, "DirectDraw Surface", "dds", FileTypeCategory.Image);
        public static readonly FileType exr = new FileType(95, "OpenEXR Image", "exr", FileTypeCategory.Image);
        public static readonly FileType dpx = new FileType(96, "Digital Picture Exchange", "dpx", FileTypeCategory.Image);
        public static readonly FileType cin = new FileType(97, "Cineon Image", "cin", FileTypeCategory.Image);
        public static readonly FileType jng = new FileType(98, "JPEG Network Graphic", "jng", FileTypeCategory.Image);
        public static readonly FileType miff = new FileType(99, "Magick Image File", "miff", FileTypeCategory.Image);
        public static readonly FileType mvg = new FileType(100, "Magick Vector Graphic", "mvg", FileTypeCategory.Image);
        public static readonly FileType pcd = new FileType(101, "Kodak Photo CD Image", "pcd", FileTypeCategory.Image);
        public static readonly FileType pct = new FileType(102, "Macintosh PICT Image", "pct", FileTypeCategory.Image);
        public static readonly FileType pes = new FileType(103, "Brother Embroidery File", "pes", FileTypeCategory.Image);
        public static readonly FileType rgb = new FileType(104, "Raw RGB Image", "rgb", FileTypeCategory.Image);
        public static readonly FileType sfw = new FileType(105, "Seattle FilmWorks Image", "sfw", FileTypeCategory.Image);
        public static readonly FileType sgi = new FileType(106, "Silicon Graphics Image", "sgi", FileTypeCategory.Image);
        public static readonly FileType xcf = new FileType(107, "GIMP Image", "xcf", FileTypeCategory.Image);
        public static readonly FileType ttf = new FileType(108, "TrueType Font", "ttf", FileTypeCategory.Image);
        public static readonly FileType dfont = new FileType(109, "Mac OS X Data Fork Font", "dfont", FileTypeCategory.Image);

        public static readonly FileType c = new FileType(120, "C Source Code", "c", FileTypeCategory.Source);
        public static readonly FileType cpp = new FileType(121, "C++ Source Code", "cpp", FileTypeCategory.Source);
        public static readonly FileType h = new FileType(122, "C/C++ Header", "h", FileTypeCategory.Source);
        public static readonly FileType cs = new FileType(123, "C# Source Code", "cs", FileTypeCategory.Source);
        public static readonly FileType java = new FileType(124, "Java Source Code", "java", FileTypeCategory.Source);
        public static readonly FileType js = new FileType(125, "JavaScript File", "js", FileTypeCategory.Source);
        public static readonly FileType py = new FileType(126, "Python Script", "py", FileTypeCategory.Source);
        public static readonly FileType xml = new FileType(127, "XML File", "xml", FileTypeCategory.Source);

        public static readonly FileType mpp = new FileType(140, "Microsoft Project File", "mpp", FileTypeCategory.MsProject);

        public static readonly FileType msg = new FileType(150, "Outlook Mail Message", "msg", FileTypeCategory.Email);
        public static readonly FileType eml = new FileType(151, "E-Mail Message", "eml", FileTypeCategory.Email);

        /// <summary>
        /// This must stay below cin, dpx, exr and sgi, because static fields are set in textual
        /// order and an array built earlier would hold nulls in their place.
        /// </summary>
        static readonly FileType[] ffmpegImageTypes = { cin, dpx, exr, sgi };

        public int Id { get; }
        public string Type { get; }
        public string Extension { get; }
        public FileTypeCategory Category { get; }

        /// <summary>
        /// Each call appends the new instance to all, which is why All lists the types in
        /// declaration order.
        /// </summary>
        FileType(int id, string type, string extension, FileTypeCategory category)
        {
            Id = id;
            Type = type;
            Extension = extension;
            Category = category;
            all.Add(this);
        }

        /// <summary>
        /// Exposes the shared list read-only. The batch window filters it by Category to fill each
        /// category's type list in declaration order.
        /// </summary>
        public static IReadOnlyList<FileType> All => all;

        /// <summary>The type for an extension, with or without its dot; unknown when none matches.</summary>
        public static FileType FromExtension(string extension)
        {
            // Normalises the input: null becomes empty, every leading dot is removed and the case
            // is folded. For example, ".PNG", "png" and "..png" all become "png".
            string ext = (extension ?? "").TrimStart('.').ToLowerInvariant();
            // Maps three alternative spellings onto the stored extension. For example, ".JPEG"
            // becomes "jpeg" and then "jpg", which finds the jpg type.
            if (ext == "jpeg") ext = "jpg";
            else if (ext == "tif") ext = "tiff";
            else if (ext == "htm") ext = "html";
            // Unknown is skipped so that a match is always a real type; anything unmatched falls
            // back to unknown.
            return all.FirstOrDefault(t => t != unknown && t.Extension == ext) ?? unknown;
        }

        /// <summary>
        /// A linear search that returns null, not unknown, when no type has the id. Callers reading
        /// stored ids therefore need a null check, as ShowPdfOptions does with ?.
        /// </summary>
        public static FileType FromId(int id) => all.FirstOrDefault(t => t.Id == id);

        /// <summary>
        /// Compares references against the four listed types. Each type has exactly one instance,
        /// so any FileType obtained from this class compares correctly.
        /// </summary>
        public static bool IsFFmpegImageFileType(FileType fileType) => ffmpegImageTypes.Contains(fileType);

        /// <summary>
        /// Returns the description, so lists and formatted text show, for example, "Portable
        /// Network Graphic" rather than the extension.
        /// </summary>
        public override string ToString() => Type;
    }
}
