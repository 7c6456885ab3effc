/*
 * Converts a batch of input files, one at a time, into the target format chosen for one file
 * category. Run drives each file through the same steps: ExpandInputs lists the files, DetectType
 * and Accepts decide whether a file is taken, OutputName and Target name its output, and Convert
 * hands it to one converter per category. Converters use System.Drawing, external poppler tools,
 * RichEdit and Spreadsheet controls, the avmod module, or MimeKit, MsgReader and MsgKit. A file's
 * failure is caught and recorded in its BatchFileResult, so the batch goes on with the next file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using garnotro.Data;
using garnotro.Data.Batch;
using garnotro.Hydra;
using garnotro.Resources;
using garnotro.Util;
using MimeKit;
using RemObjects.Hydra;

namespace garnotro.Forms.Batch.Worker
{
    /// <summary>What became of one input file: its output files, or why it was skipped or failed.</summary>
    public class BatchFileResult
    {
        public string InputFile;
        public List<string> OutputFiles = new List<string>();
        public bool Skipped;
        /// <summary>Why the file was skipped or failed; null when it was converted.</summary>
        public string Error;

        /// <summary>
        /// Gives one of three lines: skipped with its reason, failed with its message, or the input
        /// followed by its outputs joined with commas.
        /// </summary>
        public override string ToString()
        {
            if (Skipped)
                return string.Format(strings.BatchResultSkipped, InputFile, Error);
            // A result that is not skipped but has an Error failed partway, and OutputFiles may
            // still hold the paths that Target reserved before the failure.
            return Error != null ? string.Format(strings.BatchResultFailed, InputFile, Error) : $"{InputFile} -> {string.Join(", ", OutputFiles)}";
        }
    }

    /// <summary>
    /// Converts the files of a BatchOptions one by one: the files of the chosen category (and its type
    /// filter) are converted to that category's target, named by the rename rules, and written to the
    /// output folder. Text documents go through the RichEdit stand-in, workbooks through the Spreadsheet
    /// stand-in, audio and video through the avmod module; formats those cannot read or write fail with a message.
    /// </summary>
    public class BatchWorker
    {
        /// <summary>
        /// Holds the image formats SaveImage can encode; ConvertImage rejects any other
        /// ImageOptions.ConvertTo id.
        /// </summary>
        public static readonly FileType[] ImageTargets = { FileType.bmp, FileType.jpg, FileType.png, FileType.gif, FileType.tiff };
        // The formats of the avmod converter, as the audio/video viewer's convert dialog offers them.
        public static readonly FileType[] AudioTargets = AVConvertOption.AudioOptions.Select(o => o.TargetFileType).ToArray();
        /// <summary>
        /// Derived from the same option list that ConvertMedia searches, so a target offered here
        /// is always found there.
        /// </summary>
        public static readonly FileType[] VideoTargets = AVConvertOption.VideoOptions.Select(o => o.TargetFileType).ToArray();

        /// <summary>Leading bytes (at an offset) that identify a type whatever the file's extension.</summary>
        static readonly (int offset, string magic, FileType type)[] signatures =
        {
            (0, "%PDF", FileType.pdf), (0, "\x89PNG", FileType.png), (0, "\xFF\xD8\xFF", FileType.jpg), (0, "GIF8", FileType.gif),
            (0, "BM", FileType.bmp), (0, "II*\0", FileType.tiff), (0, "MM\0*", FileType.tiff), (0, "{\\rtf", FileType.rtf),
            (8, "WAVE", FileType.wav), (8, "AVI ", FileType.avi), (8, "WEBP", FileType.webp), (0, "ID3", FileType.mp3),
            (0, "fLaC", FileType.flac), (0, "OggS", FileType.ogg), (8, "M4A ", FileType.m4a), (4, "ftyp", FileType.mp4),
            (0, "\x1A\x45\xDF\xA3", FileType.mkv),
        };

        /// <summary>
        /// Is read on every call, so filters, rename rules and per-category targets all come from
        /// this one object.
        /// </summary>
        readonly BatchOptions options;
        /// <summary>
        /// Is cast from the int in the options, and it both filters the inputs in Accepts and picks
        /// the converter in Convert.
        /// </summary>
        readonly FileTypeCategory category;

        public BatchWorker(BatchOptions options)
        {
            this.options = options;
            // Every file in a run is judged against this single category; files of any other
            // category are skipped, not converted.
            category = (FileTypeCategory)options.ConvertFromCategory;
        }

        /// <summary>Converts every input file in turn, handing each result to reportResult as it is done.</summary>
        public List<BatchFileResult> Run(Action<BatchFileResult> reportResult = null)
        {
            var results = new List<BatchFileResult>();
            // Starts at the rename options' start value, or 1 when there are no rename options. It
            // is incremented only for accepted files, including those that then fail, so skipped
            // files leave no gap in the numbering.
            int counter = options.FileRenameOptions?.FrCounterStartValue ?? 1;
            // Files come in input order, with each listed folder's files sorted ordinally.
            foreach (var (file, relativeDirectory) in ExpandInputs(options))
            {
                var result = new BatchFileResult { InputFile = file };
                FileType type = DetectType(file);
                if (!Accepts(type))
                {
                    result.Skipped = true;
                    result.Error = string.Format(strings.BatchErrorNotSelectedType, category);
                }
                else
                {
                    try
                    {
                        // With no output folder, each output goes beside its input and
                        // relativeDirectory is ignored; otherwise it goes into the output folder
                        // plus the file's relative subfolder, which is created if missing.
                        string directory = string.IsNullOrEmpty(options.OutputDirectory)
                            ? Path.GetDirectoryName(file) : Path.Combine(options.OutputDirectory, relativeDirectory);
                        Directory.CreateDirectory(directory);
                        string outputBase = Path.Combine(directory, OutputName(Path.GetFileNameWithoutExtension(file), counter++));
                        Convert(file, type, outputBase, result.OutputFiles);
                    }
                    catch (Exception e)
                    {
                        // Keeps only the message, so the caller sees the failure text without a
                        // stack trace, and the loop goes on with the next file.
                        result.Error = e.Message;
                    }
                }
                results.Add(result);
                // Is invoked after the result is added to the list, once per input, whether the
                // file was converted, skipped or failed.
                reportResult?.Invoke(result);
            }
            return results;
        }

        /// <summary>
        /// The input files with the folder each goes to below the output folder. A listed folder gives its
        /// files (and with IncludeSubfolders those of its subfolders); with PreserveDirectoryStructure a file
        /// keeps its place below the deepest folder shared by all inputs.
        /// </summary>
        public static List<(string file, string relativeDirectory)> ExpandInputs(BatchOptions options)
        {
            // A null input list gives an empty result rather than an exception.
            var inputs = options.InputFiles ?? new List<string>();
            var option = options.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var files = inputs.SelectMany(input => Directory.Exists(input)
                ? Directory.GetFiles(input, "*", option).OrderBy(f => f, StringComparer.Ordinal)
                : (IEnumerable<string>)new[] { input }).ToList();
            string root = null;
            if (options.PreserveDirectoryStructure && inputs.Count > 0)
            {
                // Splits each input's folder into segments, using the folder itself for a listed
                // folder and the parent for a listed file, with trailing separators trimmed so
                // both forms split alike.
                var folders = inputs.Select(input => (Directory.Exists(input) ? input : Path.GetDirectoryName(input)).TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar)).ToList();
                int shared = folders.Min(parts => parts.Length);
                // Shrinks the shared segment count until every input agrees with the first on that
                // prefix. For example, C:\a\b\x.txt and folder C:\a\c give segment lists of length
                // 3 that differ at the third, so shared becomes 2 and the root is C:\a.
                while (folders.Any(parts => !parts.Take(shared).SequenceEqual(folders[0].Take(shared))))
                    shared--;
                root = string.Join(Path.DirectorySeparatorChar.ToString(), folders[0].Take(shared));
            }
            // Cuts the root off each file's folder. With root C:\a, a file in C:\a\c\d gets the
            // relative folder c\d. Without PreserveDirectoryStructure, every file gets an empty
            // relative folder.
            return files.Select(file => (file, root == null ? "" : Path.GetDirectoryName(file).Substring(root.Length).TrimStart(Path.DirectorySeparatorChar))).ToList();
        }

        /// <summary>
        /// Returns the filter stored for the chosen category, or null when there are no filters or
        /// none for this category; callers treat null as "no restriction".
        /// </summary>
        FilterOptions Filter()
        {
            FilterOptions filter = null;
            options.TypeFilterOptions?.TryGetValue(options.ConvertFromCategory, out filter);
            return filter;
        }

        /// <summary>By the file's leading bytes when the filter asks for it (the extension where they tell nothing), else by extension.</summary>
        FileType DetectType(string file)
        {
            if (Filter()?.MatchBinarySignature == true)
            {
                // Reads at most 16 bytes; a shorter file leaves the rest of the buffer as zeros,
                // so text is always 16 characters long.
                var head = new byte[16];
                using (var stream = File.OpenRead(file))
                    stream.Read(head, 0, head.Length);
                // Code page 28591 (ISO-8859-1) maps each byte to the character with the same code,
                // so the byte escapes in the signature strings compare directly against the file's
                // raw bytes.
                string text = Encoding.GetEncoding(28591).GetString(head);
                // Compares each signature at its own offset, and the first entry in table order
                // that matches wins.
                var match = signatures.FirstOrDefault(s => string.CompareOrdinal(text, s.offset, s.magic, 0, s.magic.Length) == 0);
                // When nothing matches, FirstOrDefault gives the default tuple, whose type is
                // null, and detection falls back to the extension.
                if (match.type != null)
                    return match.type;
            }
            return FileType.FromExtension(Path.GetExtension(file));
        }

        /// <summary>A type of the chosen category; with a type list in its filter, one of the listed types.</summary>
        bool Accepts(FileType type)
        {
            // A null type list accepts every type in the category, while an empty list accepts
            // none.
            var selected = Filter()?.SelectedTypeIds;
            return type.Category == category && (selected == null || selected.Contains(type.Id));
        }

        /// <summary>
        /// The rename rules: a counter (base name, or the file's name when none is given, then the counter
        /// padded by the leading zeros), or the name with Replace swapped for With, between prefix and suffix.
        /// </summary>
        string OutputName(string name, int counter)
        {
            // Does nothing unless rename options exist and FrApplyRenameSettings is on; the
            // counter mode then ignores prefix, suffix and replace.
            var fo = options.FileRenameOptions;
            if (fo == null || !fo.FrApplyRenameSettings)
                return name;
            // Pads the counter to leading zeros plus one digits. With two leading zeros, 7 becomes
            // 007, and 1234 stays 1234 because PadLeft never truncates.
            if (fo.FrOption == FileRenamingOption.Counter)
                return (string.IsNullOrEmpty(fo.FrBaseFilename) ? name : fo.FrBaseFilename) + counter.ToString().PadLeft(fo.FrCounterLeadingZeros + 1, '0');
            // Replaces every occurrence of the replace text, and a null replacement removes them.
            if (!string.IsNullOrEmpty(fo.FrReplace))
                name = name.Replace(fo.FrReplace, fo.FrWith ?? "");
            return fo.FrAddPrefix + name + fo.FrAddSuffix;
        }

        /// <summary>The path to write: outputBase.extension, or with OverwriteExistingFiles off the first free "outputBase-N.extension".</summary>
        string Target(string outputBase, string extension, List<string> outputs)
        {
            // With OverwriteExistingFiles off and out.png already present, the loop tries
            // out-2.png, then out-3.png, and so on until a name is free.
            string path = $"{outputBase}.{extension}";
            for (int i = 2; !options.OverwriteExistingFiles && File.Exists(path); i++)
                path = $"{outputBase}-{i}.{extension}";
            // Adds the path to the result before anything is written, so a later failure still
            // leaves it listed.
            outputs.Add(path);
            return path;
        }

        /// <summary>Runs a tool to its end and gives its output; a failure carries the tool's error text.</summary>
        static string Run(string tool, string arguments)
        {
            var start = new ProcessStartInfo(tool, arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
            };
            Process process;
            try
            {
                // Win32Exception is what Process.Start raises when the executable cannot be
                // started, for example when it is not on the PATH; it is reported as a missing
                // tool.
                process = Process.Start(start);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                throw new InvalidOperationException(string.Format(strings.BatchErrorToolNotInstalled, tool));
            }
            using (process)
            {
                // Reads standard error asynchronously while standard output is read to the end, so
                // neither pipe fills and blocks the tool while the other is read.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit code is treated as failure, and the message carries the trimmed
                // text the tool wrote to standard error.
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"{tool}: {error.Result.Trim()}");
                return output;
            }
        }

        /// <summary>The number of pages of a PDF (poppler's pdfinfo).</summary>
        public static int PdfPageCount(string file)
        {
            // Takes the pdfinfo line that starts with "Pages:" and parses what follows those six
            // characters. First throws when no such line exists, which fails the file.
            string line = Run("pdfinfo", $"\"{file}\"").Split('\n').First(l => l.StartsWith("Pages:"));
            return int.Parse(line.Substring(6).Trim());
        }

        /// <summary>
        /// Indexes by the enum's numeric value, so this array's order has to match the declaration
        /// order of TextConvertOption.
        /// </summary>
        public static FileType TextTarget(TextConvertOption option) =>
            new[] { FileType.docx, FileType.doc, FileType.pdf, FileType.odt, FileType.rtf, FileType.txt, FileType.html }[(int)option];

        /// <summary>
        /// Indexes by the enum's numeric value, so this array's order has to follow
        /// SpreadsheetConvertOption in the same way.
        /// </summary>
        public static FileType SpreadsheetTarget(SpreadsheetConvertOption option) =>
            new[] { FileType.xlsx, FileType.xls, FileType.csv }[(int)option];

        /// <summary>An email goes to a message (msg, eml) or to its text, whose body is written as html, rtf or plain text.</summary>
        public static FileType EmailTarget(EmailConvertOption option, EmailBodyType body) =>
            option == EmailConvertOption.Msg ? FileType.msg : option == EmailConvertOption.Eml ? FileType.eml
            : body == EmailBodyType.Html ? FileType.html : body == EmailBodyType.Rtf ? FileType.rtf : FileType.txt;

        /// <summary>
        /// Maps an output type back to a body kind; any type other than html or rtf counts as plain
        /// text.
        /// </summary>
        static EmailBodyType BodyType(FileType target) =>
            target == FileType.html ? EmailBodyType.Html : target == FileType.rtf ? EmailBodyType.Rtf : EmailBodyType.Txt;

        /// <summary>
        /// Switches on the run's category rather than the file's type, which is safe because
        /// Accepts has already required the two to match. Only the text, spreadsheet and email
        /// converters use the detected type.
        /// </summary>
        void Convert(string file, FileType type, string outputBase, List<string> outputs)
        {
            switch (category)
            {
                case FileTypeCategory.Image: ConvertImage(file, outputBase, outputs); break;
                case FileTypeCategory.Pdf: ConvertPdf(file, outputBase, outputs); break;
                case FileTypeCategory.Text: ConvertText(file, type, outputBase, outputs); break;
                case FileTypeCategory.Spreadsheet: ConvertSpreadsheet(file, type, outputBase, outputs); break;
                case FileTypeCategory.Audio: ConvertMedia(file, AVConvertOption.AudioOptions, options.AudioOption, outputBase, outputs); break;
                case FileTypeCategory.Video: ConvertMedia(file, AVConvertOption.VideoOptions, options.VideoOption, outputBase, outputs); break;
                case FileTypeCategory.Email: ConvertEmail(file, type, outputBase, outputs); break;
                default: throw new NotSupportedException(string.Format(strings.BatchErrorCategoryNotConverted, category));
            }
        }

        /// <summary>
        /// Names both types in the message, using a placeholder text when the target id resolved to
        /// no type.
        /// </summary>
        static NotSupportedException CannotWrite(FileType from, FileType to) =>
            new NotSupportedException(string.Format(strings.BatchErrorNotSupported, from.Type, to?.Type ?? strings.BatchNoType));

        // Images, through System.Drawing: rotate, resize, then save in the target format.
        void ConvertImage(string file, string outputBase, List<string> outputs)
        {
            // Missing image options fall back to a default ImageOptions object.
            var io = options.ImageOptions ?? new ImageOptions();
            // An unsupported target throws before the file is opened.
            FileType target = ImageTargets.FirstOrDefault(t => t.Id == io.ConvertTo) ?? throw CannotWrite(FileType.FromExtension(Path.GetExtension(file)), FileType.FromId(io.ConvertTo));
            // The image is copied into a new Bitmap so that the file stream can be closed; an
            // image from Image.FromStream needs its stream to stay open for as long as the image
            // is used.
            Bitmap source;
            using (var stream = File.OpenRead(file))
            using (var image = Image.FromStream(stream))
                source = new Bitmap(image);
            using (source)
            {
                // Indexes rotations by the numeric value of ImageRotate: 0 none, 1 by 90, 2 by
                // 180, 3 by 270 degrees. Rotation runs before ResizedSize, so width and height
                // already reflect the turn.
                source.RotateFlip(new[] { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone }[(int)io.ImageRotate]);
                Size size = ResizedSize(source.Size, io);
                // Always redraws into a fresh bitmap, even when the size is unchanged, so the
                // saved image comes from this new 32-bit bitmap.
                using (var resized = new Bitmap(size.Width, size.Height))
                {
                    using (var g = Graphics.FromImage(resized))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.DrawImage(source, new Rectangle(Point.Empty, size));
                    }
                    SaveImage(resized, target, io, Target(outputBase, target.Extension, outputs));
                }
            }
        }

        static Size ResizedSize(Size size, ImageOptions io)
        {
            // Longest and shortest sides are used by the side-based modes. A 4000x3000 image with
            // LongestSide 1000 gets factor 0.25 and becomes 1000x750; an 800x600 image stays as it
            // is unless IrLongestSideEnlarge is on.
            int longest = Math.Max(size.Width, size.Height), shortest = Math.Min(size.Width, size.Height);
            switch (io.IrOption)
            {
                case ImageResizeOption.Percentage:
                    return Scale(size, io.IrPercentage / 100.0);
                case ImageResizeOption.LongestSide:
                    return longest > io.IrLongestSide || io.IrLongestSideEnlarge ? Scale(size, (double)io.IrLongestSide / longest) : size;
                case ImageResizeOption.ShortestSide:
                    return shortest > io.IrShortestSide || io.IrShortestSideEnlarge ? Scale(size, (double)io.IrShortestSide / shortest) : size;
                case ImageResizeOption.AbsoluteSize:
                    // Absolute sizes below 1 are raised to 1, and each side can keep its original
                    // length on its own.
                    return new Size(io.IrAbsoluteWidthUseOrig ? size.Width : Math.Max(1, io.IrAbsoluteWidth), io.IrAbsoluteHeightUseOrig ? size.Height : Math.Max(1, io.IrAbsoluteHeight));
                case ImageResizeOption.FixedWH:
                    // IrFixedWH true fixes the width and false fixes the height; the other side
                    // follows the same factor, so the aspect ratio is kept.
                    return Scale(size, (double)io.IrFixedWHVal / (io.IrFixedWH ? size.Width : size.Height));
                case ImageResizeOption.MaxWH:
                    // Takes the smaller of the width and height ratios, with a ratio of 1 for any
                    // side set to keep its original. The image is only ever shrunk: 2000x1000
                    // within 1000x1000 gives factor 0.5 and becomes 1000x500.
                    double factor = Math.Min(io.IrMaxWidthUseOrig ? 1 : (double)io.IrMaxWidth / size.Width, io.IrMaxHeightUseOrig ? 1 : (double)io.IrMaxHeight / size.Height);
                    return factor < 1 ? Scale(size, factor) : size;
                default:
                    return size;
            }
        }

        /// <summary>The size times factor; a factor of zero or less leaves the size alone.</summary>
        static Size Scale(Size size, double factor) => factor <= 0 ? size
            : new Size(Math.Max(1, (int)Math.Round(size.Width * factor)), Math.Max(1, (int)Math.Round(size.Height * factor)));

        static void SaveImage(Bitmap image, FileType target, ImageOptions io, string path)
        {
            // Any target that is not jpg, png, gif or tiff falls through to BMP; ImageTargets
            // lists only these five.
            ImageFormat format = target == FileType.jpg ? ImageFormat.Jpeg : target == FileType.png ? ImageFormat.Png
                : target == FileType.gif ? ImageFormat.Gif : target == FileType.tiff ? ImageFormat.Tiff : ImageFormat.Bmp;
            // Looks up the GDI+ encoder by format GUID; First throws if the system has none for
            // it.
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Guid);
            var parameters = new EncoderParameters(1);
            if (target == FileType.jpg)
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)(io.JpegQuality > 0 ? Math.Min(io.JpegQuality, 100) : 90));
            else if (target == FileType.tiff && io.ImageLzwCompression)
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            else
                parameters = null;
            image.Save(path, codec, parameters);
        }

        // PDF, through poppler-utils: pages to images (pdftoppm), the text (pdftotext), or a page range (pdfseparate, pdfunite).
        void ConvertPdf(string file, string outputBase, List<string> outputs)
        {
            // With no PDF options, every page is rendered to PNG at 144 dpi.
            var po = options.PdfOptions ?? new PdfConvertOptions { PdfConvertToFileTypeId = FileType.png.Id, PdfStartPage = 1, PdfEndPage = int.MaxValue, PdfDpi = 144 };
            FileType target = FileType.FromId(po.PdfConvertToFileTypeId);
            if (target == FileType.txt)
            {
                // Text output always covers the whole document; the page range is not used for it.
                Run("pdftotext", $"-enc UTF-8 \"{file}\" \"{Target(outputBase, "txt", outputs)}\"");
                return;
            }
            int pages = PdfPageCount(file);
            // Clamps the range to the document. With 10 pages, a start of 0 and an end of
            // int.MaxValue give pages 1 to 10, and a start of 15 gives 10 to 10, since the end is
            // never below the start.
            int first = Math.Min(Math.Max(1, po.PdfStartPage), pages), last = Math.Min(Math.Max(first, po.PdfEndPage), pages);
            // A fresh random temp folder keeps the tools' page files apart from other runs and
            // from the output folder; it is deleted with its contents even when a step fails.
            string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(temp);
            try
            {
                if (target == FileType.png || target == FileType.jpg)
                {
                    // Writes files named from the prefix "page" into the temp folder; a DPI of
                    // zero or less means 144.
                    Run("pdftoppm", $"-{(target == FileType.png ? "png" : "jpeg")} -r {(po.PdfDpi > 0 ? po.PdfDpi : 144)} -f {first} -l {last} \"{file}\" \"{Path.Combine(temp, "page")}\"");
                    // pdftoppm pads the page numbers to one width, so the names sort in page order.
                    var made = Directory.GetFiles(temp).OrderBy(f => f, StringComparer.Ordinal).ToList();
                    for (int i = 0; i < made.Count; i++)
                        MoveTo(made[i], Target($"{outputBase}-{first + i}", target.Extension, outputs));
                }
                else if (target == FileType.pdf)
                {
                    // %d in the pattern becomes each page number, so the pages appear as first.pdf
                    // to last.pdf.
                    Run("pdfseparate", $"-f {first} -l {last} \"{file}\" \"{Path.Combine(temp, "%d.pdf")}\"");
                    // Rebuilds those names in page order, because pdfunite joins its inputs in the
                    // order they are given.
                    var made = Enumerable.Range(first, last - first + 1).Select(page => $"\"{Path.Combine(temp, page + ".pdf")}\"");
                    Run("pdfunite", $"{string.Join(" ", made)} \"{Target(outputBase, "pdf", outputs)}\"");
                }
                else
                    throw CannotWrite(FileType.pdf, target);
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }

        /// <summary>
        /// Deletes the destination first because File.Move fails when the target already exists.
        /// File.Delete does not complain about a missing file, and Target has already decided
        /// whether overwriting is allowed.
        /// </summary>
        static void MoveTo(string from, string to)
        {
            File.Delete(to);
            File.Move(from, to);
        }

        /// <summary>
        /// Serves as both the reader's format table and the writer's. The txt and diz types both
        /// map to plain text, and any type missing here, such as doc or odt, can be neither read
        /// nor written through it.
        /// </summary>
        static readonly Dictionary<FileType, DocumentFormat> textFormats = new Dictionary<FileType, DocumentFormat>
        {
            [FileType.txt] = DocumentFormat.PlainText, [FileType.diz] = DocumentFormat.PlainText, [FileType.rtf] = DocumentFormat.Rtf,
            [FileType.docx] = DocumentFormat.OpenXml, [FileType.html] = DocumentFormat.Html, [FileType.mht] = DocumentFormat.Mht,
        };

        // Text documents, through the RichEdit stand-in: plain text, RTF and docx are read; plain text, RTF, docx, HTML
        // and MHT written, PDF exported.
        void ConvertText(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.TextOptionFileTypeId);
            // The same type is copied unchanged, overwriting any file at the chosen path.
            if (target == type)
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
            else if (textFormats.TryGetValue(type, out var format) && (format == DocumentFormat.PlainText || format == DocumentFormat.Rtf || format == DocumentFormat.OpenXml))
                ThroughRichEdit(editor => editor.LoadDocument(file, format), type, target, outputBase, outputs);
            else
                throw CannotWrite(type, target);
        }

        /// <summary>Loads a document into a RichEdit control and writes it as target; a file it cannot read or write fails with its message.</summary>
        void ThroughRichEdit(Action<RichEditControl> load, FileType type, FileType target, string outputBase, List<string> outputs)
        {
            // The initial value only satisfies the out parameter; for PDF the format is never
            // looked up, and ExportToPdf is used instead.
            DocumentFormat format = DocumentFormat.PlainText;
            // Target is checked for null before TryGetValue, which throws on a null key.
            if (target != FileType.pdf && (target == null || !textFormats.TryGetValue(target, out format)))
                throw CannotWrite(type, target);
            using (var editor = new RichEditControl())
            {
                Exception error = null;
                // Load errors arrive through this event instead of as an exception from
                // LoadDocument, so they are collected and rethrown after loading to fail the file.
                editor.InvalidFormatException += (s, e) => error = e.Exception;
                load(editor);
                if (error != null)
                    throw new InvalidDataException(error.Message);
                // The output path is reserved only after a successful load, so a file that cannot
                // be read adds no output.
                string path = Target(outputBase, target.Extension, outputs);
                if (target == FileType.pdf)
                    editor.ExportToPdf(path);
                else
                    editor.SaveDocument(path, format);
            }
        }

        /// <summary>
        /// Lists the workbook types the control reads and writes; tsv maps to the control's
        /// tab-separated text format.
        /// </summary>
        static readonly Dictionary<FileType, DevExpress.Spreadsheet.DocumentFormat> sheetFormats = new Dictionary<FileType, DevExpress.Spreadsheet.DocumentFormat>
        {
            [FileType.csv] = DevExpress.Spreadsheet.DocumentFormat.Csv, [FileType.tsv] = DevExpress.Spreadsheet.DocumentFormat.Text,
            [FileType.xls] = DevExpress.Spreadsheet.DocumentFormat.Xls, [FileType.xlt] = DevExpress.Spreadsheet.DocumentFormat.Xlt,
            [FileType.xlsx] = DevExpress.Spreadsheet.DocumentFormat.Xlsx, [FileType.xlsm] = DevExpress.Spreadsheet.DocumentFormat.Xlsm,
            [FileType.xltx] = DevExpress.Spreadsheet.DocumentFormat.Xltx, [FileType.xltm] = DevExpress.Spreadsheet.DocumentFormat.Xltm,
        };

        // Spreadsheets, through the Spreadsheet stand-in's workbook: read from any of sheetFormats, written as xlsx, csv or
        // tab separated text (not as xls, which the stand-in refuses with its message).
        void ConvertSpreadsheet(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.SpreadsheetConvertFileTypeId);
            // The same type is copied unchanged, as for text documents.
            if (target == type)
            {
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
                return;
            }
            // Source and target must both be in sheetFormats; target is tested for null before the
            // second lookup.
            if (!sheetFormats.TryGetValue(type, out var from) || target == null || !sheetFormats.TryGetValue(target, out var to))
                throw CannotWrite(type, target);
            using (var spreadsheet = new SpreadsheetControl())
            {
                Exception error = null;
                // Load failures are reported through this event, as in ThroughRichEdit, and
                // rethrown after LoadDocument returns.
                spreadsheet.InvalidFormatException += (s, e) => error = e.Exception;
                spreadsheet.LoadDocument(file, from);
                if (error != null)
                    throw new InvalidDataException(error.Message);
                spreadsheet.SaveDocument(Target(outputBase, target.Extension, outputs), to);
            }
        }

        // Audio and video, through the avmod module loaded from lib as AVConvertForm loads it, with the ffmpeg options of the chosen format.
        void ConvertMedia(string file, IReadOnlyList<AVConvertOption> formats, int targetId, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(targetId);
            // Looks the target up in the category's own option list, so an audio id given for
            // video, or the reverse, fails with CannotWrite.
            AVConvertOption format = formats.FirstOrDefault(o => o.TargetFileType == target);
            if (format == null)
                throw CannotWrite(FileType.FromExtension(Path.GetExtension(file)), target);
            // Builds the lib folder beside the running executable and loads the module and its av
            // libraries from there.
            string libDirectory = FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + "lib\\";
            var moduleManager = new ModuleManager();
            try
            {
                moduleManager.LoadUnmanagedModule(libDirectory + "avmod.dll");
                var plugin = moduleManager.CreateInstance("AvmodPlugin") as IAvmod;
                if (plugin == null || !plugin.SetLibPath(libDirectory + "av"))
                    throw new InvalidOperationException(strings.BatchErrorModuleNotLoaded);
                var host = new AvmodHost();
                plugin.SetHost(host);
                // A nonzero return means the conversion did not start, and the plugin's last error
                // text becomes the failure.
                if (plugin.Convert(file, Target(outputBase, target.Extension, outputs), format.FfmpegOptions) != 0)
                    throw new InvalidOperationException(plugin.GetLastError());
                // Blocks with no timeout until the module calls OnConvertComplete. The host is
                // then detached, and an empty error means success.
                host.Done.WaitOne();
                plugin.SetHost(null);
                if (host.Error != "")
                    throw new InvalidOperationException(host.Error);
            }
            finally
            {
                // Iterates over a copy, so unloading, which can change Modules, does not disturb
                // the loop; modules are unloaded even when loading or converting failed.
                foreach (var module in moduleManager.Modules.ToArray())
                    moduleManager.UnloadModule(module);
            }
        }

        /// <summary>Takes the avmod module's callbacks: the conversion's end and its error text (empty when the file was written).</summary>
        class AvmodHost : IAvmodHost
        {
            /// <summary>
            /// Starts unset and is set once, by the completion callback, which releases the wait in
            /// ConvertMedia.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            /// <summary>
            /// Stays null until completion, and a null message from the module is stored as an
            /// empty string.
            /// </summary>
            public string Error;

            /// <summary>
            /// Progress is ignored; the batch reports only whole-file results.
            /// </summary>
            public void OnConvertProgress(int percent) { }

            public void OnConvertComplete(string errorMsg)
            {
                Error = errorMsg ?? "";
                Done.Set();
            }
        }

        // Email: msg (MsgReader) and eml (MimeKit) are read into one message, then written as msg (MsgKit), eml, or the message's text.
        void ConvertEmail(string file, FileType type, string outputBase, List<string> outputs)
        {
            FileType target = FileType.FromId(options.EmailOptionFileTypeId);
            // The same type is copied unchanged, as for the other document categories.
            if (target == type)
            {
                File.Copy(file, Target(outputBase, target.Extension, outputs), true);
                return;
            }
            // Any type other than msg is parsed as MIME, so eml and other accepted email types go
            // through MimeKit.
            MimeMessage message = type == FileType.msg ? ReadMsg(file) : MimeMessage.Load(file);
            if (target == FileType.eml)
                message.WriteTo(Target(outputBase, "eml", outputs));
            else if (target == FileType.msg)
                WriteMsg(message, Target(outputBase, "msg", outputs));
            else if (target == FileType.txt || target == FileType.rtf || target == FileType.html)
            {
                // Builds a plain header block with CRLF line ends; the Cc line appears only when
                // there are Cc recipients.
                string header = $"From: {message.From}\r\nTo: {message.To}\r\n" + (message.Cc.Count > 0 ? $"Cc: {message.Cc}\r\n" : "")
                    + $"Date: {message.Date}\r\nSubject: {message.Subject}\r\n\r\n";
                // Prefers the text body. Otherwise it strips tags from the HTML body with a regex
                // and decodes entities, and a message with neither body gives an empty string.
                string body = message.TextBody ?? WebUtility.HtmlDecode(Regex.Replace(message.HtmlBody ?? "", "<[^>]*>", ""));
                // HTML output with an HTML body is written directly: the header goes,
                // HTML-encoded, in a pre block, followed by the body as it is. Every other case
                // goes through RichEdit.
                string content = BodyType(target) == EmailBodyType.Html && message.HtmlBody != null
                    ? $"<pre>{WebUtility.HtmlEncode(header)}</pre>\r\n{message.HtmlBody}" : null;
                if (content != null)
                    File.WriteAllText(Target(outputBase, target.Extension, outputs), content);
                else
                {
                    // Writes header and body to a temp file as plain text so that RichEdit can
                    // load them and save as txt, rtf or html. The temp file is deleted even if the
                    // conversion fails.
                    string temp = Path.GetTempFileName();
                    try
                    {
                        File.WriteAllText(temp, header + body);
                        ThroughRichEdit(editor => editor.LoadDocument(temp, DocumentFormat.PlainText), type, target, outputBase, outputs);
                    }
                    finally
                    {
                        File.Delete(temp);
                    }
                }
            }
            else
                throw CannotWrite(type, target);
        }

        /// <summary>
        /// Copies an Outlook message into a MimeMessage so that every output path handles one
        /// message type.
        /// </summary>
        static MimeMessage ReadMsg(string file)
        {
            using (var msg = new MsgReader.Outlook.Storage.Message(file))
            {
                var message = new MimeMessage { Subject = msg.Subject ?? "" };
                // A missing sender becomes a mailbox with an empty address.
                message.From.Add(new MailboxAddress(msg.Sender?.DisplayName, msg.Sender?.Email ?? ""));
                // Cc and Bcc recipients keep their kind, and every other recipient type is added
                // to To.
                foreach (var recipient in msg.Recipients)
                    (recipient.Type == MsgReader.Outlook.RecipientType.Cc ? message.Cc : recipient.Type == MsgReader.Outlook.RecipientType.Bcc ? message.Bcc : message.To)
                        .Add(new MailboxAddress(recipient.DisplayName, recipient.Email ?? ""));
                // The date is set only when the message has a sent time; otherwise MimeMessage
                // keeps its own default.
                if (msg.SentOn.HasValue)
                    message.Date = msg.SentOn.Value;
                var body = new BodyBuilder { TextBody = msg.BodyText, HtmlBody = msg.BodyHtml };
                // Only Storage.Attachment entries are copied, so embedded items of any other kind
                // are dropped.
                foreach (var attachment in msg.Attachments.OfType<MsgReader.Outlook.Storage.Attachment>())
                    body.Attachments.Add(attachment.FileName, attachment.Data);
                message.Body = body.ToMessageBody();
                return message;
            }
        }

        /// <summary>
        /// Only the first From mailbox becomes the sender, and only To and Cc recipients are
        /// written; Bcc recipients are not carried over.
        /// </summary>
        static void WriteMsg(MimeMessage message, string path)
        {
            var from = message.From.Mailboxes.FirstOrDefault();
            using (var email = new MsgKit.Email(new MsgKit.Sender(from?.Address ?? "", from?.Name ?? ""), message.Subject ?? ""))
            {
                foreach (var to in message.To.Mailboxes) email.Recipients.AddTo(to.Address, to.Name);
                foreach (var cc in message.Cc.Mailboxes) email.Recipients.AddCc(cc.Address, cc.Name);
                // The message's date is converted to UTC for the sent time.
                email.SentOn = message.Date.UtcDateTime;
                email.BodyText = message.TextBody;
                email.BodyHtml = message.HtmlBody;
                // Only attachments that are MimeParts are written; each is decoded from its
                // transfer encoding into memory.
                foreach (var part in message.Attachments.OfType<MimePart>())
                {
                    var data = new MemoryStream();
                    part.Content.DecodeTo(data);
                    // The stream is rewound after decoding, since DecodeTo leaves the position at
                    // the end and the attachment would otherwise read nothing.
                    data.Position = 0;
                    email.Attachments.Add(data, part.FileName);
                }
                email.Save(path);
            }
        }
    }
}
