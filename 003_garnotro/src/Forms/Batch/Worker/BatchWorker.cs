using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using garnotro.Data;
using garnotro.Data.Batch;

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

        public override string ToString()
        {
            if (Skipped)
                return $"{InputFile}: skipped ({Error})";
            return Error != null ? $"{InputFile}: failed: {Error}" : $"{InputFile} -> {string.Join(", ", OutputFiles)}";
        }
    }

    /// <summary>
    /// Converts the files of a BatchOptions one by one: the files of the chosen category (and its type
    /// filter) are converted to that category's target, named by the rename rules, and written to the
    /// output folder. The per-category converters are in BatchWorker.2.cs.
    /// </summary>
    public partial class BatchWorker
    {
        public static readonly FileType[] ImageTargets = { FileType.bmp, FileType.jpg, FileType.png, FileType.gif, FileType.tiff };
        public static readonly FileType[] AudioTargets = { FileType.mp3, FileType.wav, FileType.flac, FileType.ogg, FileType.m4a };
        public static readonly FileType[] VideoTargets = { FileType.mp4, FileType.avi, FileType.mkv, FileType.mov, FileType.webm };

        /// <summary>Leading bytes (at an offset) that identify a type whatever the file's extension.</summary>
        static readonly (int offset, string magic, FileType type)[] signatures =
        {
            (0, "%PDF", FileType.pdf), (0, "\x89PNG", FileType.png), (0, "\xFF\xD8\xFF", FileType.jpg), (0, "GIF8", FileType.gif),
            (0, "BM", FileType.bmp), (0, "II*\0", FileType.tiff), (0, "MM\0*", FileType.tiff), (0, "{\\rtf", FileType.rtf),
            (8, "WAVE", FileType.wav), (8, "AVI ", FileType.avi), (8, "WEBP", FileType.webp), (0, "ID3", FileType.mp3),
            (0, "fLaC", FileType.flac), (0, "OggS", FileType.ogg), (8, "M4A ", FileType.m4a), (4, "ftyp", FileType.mp4),
            (0, "\x1A\x45\xDF\xA3", FileType.mkv),
        };

        readonly BatchOptions options;
        readonly FileTypeCategory category;

        public BatchWorker(BatchOptions options)
        {
            this.options = options;
            category = (FileTypeCategory)options.ConvertFromCategory;
        }

        /// <summary>Converts every input file in turn, handing each result to reportResult as it is done.</summary>
        public List<BatchFileResult> Run(Action<BatchFileResult> reportResult = null)
        {
            var results = new List<BatchFileResult>();
            int counter = options.FileRenameOptions?.FrCounterStartValue ?? 1;
            foreach (var (file, relativeDirectory) in ExpandInputs(options))
            {
                var result = new BatchFileResult { InputFile = file };
                FileType type = DetectType(file);
                if (!Accepts(type))
                {
                    result.Skipped = true;
                    result.Error = $"not a selected {category} file";
                }
                else
                {
                    try
                    {
                        string directory = string.IsNullOrEmpty(options.OutputDirectory)
                            ? Path.GetDirectoryName(file) : Path.Combine(options.OutputDirectory, relativeDirectory);
                        Directory.CreateDirectory(directory);
                        string outputBase = Path.Combine(directory, OutputName(Path.GetFileNameWithoutExtension(file), counter++));
                        Convert(file, type, outputBase, result.OutputFiles);
                    }
                    catch (Exception e)
                    {
                        result.Error = e.Message;
                    }
                }
                results.Add(result);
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
            var inputs = options.InputFiles ?? new List<string>();
            var option = options.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var files = inputs.SelectMany(input => Directory.Exists(input)
                ? Directory.GetFiles(input, "*", option).OrderBy(f => f, StringComparer.Ordinal)
                : (IEnumerable<string>)new[] { input }).ToList();
            string root = null;
            if (options.PreserveDirectoryStructure && inputs.Count > 0)
            {
                var folders = inputs.Select(input => (Directory.Exists(input) ? input : Path.GetDirectoryName(input)).TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar)).ToList();
                int shared = folders.Min(parts => parts.Length);
                while (folders.Any(parts => !parts.Take(shared).SequenceEqual(folders[0].Take(shared))))
                    shared--;
                root = string.Join(Path.DirectorySeparatorChar.ToString(), folders[0].Take(shared));
            }
            return files.Select(file => (file, root == null ? "" : Path.GetDirectoryName(file).Substring(root.Length).TrimStart(Path.DirectorySeparatorChar))).ToList();
        }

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
                var head = new byte[16];
                using (var stream = File.OpenRead(file))
                    stream.Read(head, 0, head.Length);
                string text = Encoding.GetEncoding(28591).GetString(head);
                var match = signatures.FirstOrDefault(s => string.CompareOrdinal(text, s.offset, s.magic, 0, s.magic.Length) == 0);
                if (match.type != null)
                    return match.type;
            }
            return FileType.FromExtension(Path.GetExtension(file));
        }

        /// <summary>A type of the chosen category; with a type list in its filter, one of the listed types.</summary>
        bool Accepts(FileType type)
        {
            var selected = Filter()?.SelectedTypeIds;
            return type.Category == category && (selected == null || selected.Contains(type.Id));
        }

        /// <summary>
        /// The rename rules: a counter (base name, or the file's name when none is given, then the counter
        /// padded by the leading zeros), or the name with Replace swapped for With, between prefix and suffix.
        /// </summary>
        string OutputName(string name, int counter)
        {
            var fo = options.FileRenameOptions;
            if (fo == null || !fo.FrApplyRenameSettings)
                return name;
            if (fo.FrOption == FileRenamingOption.Counter)
                return (string.IsNullOrEmpty(fo.FrBaseFilename) ? name : fo.FrBaseFilename) + counter.ToString().PadLeft(fo.FrCounterLeadingZeros + 1, '0');
            if (!string.IsNullOrEmpty(fo.FrReplace))
                name = name.Replace(fo.FrReplace, fo.FrWith ?? "");
            return fo.FrAddPrefix + name + fo.FrAddSuffix;
        }

        /// <summary>The path to write: outputBase.extension, or with OverwriteExistingFiles off the first free "outputBase-N.extension".</summary>
        string Target(string outputBase, string extension, List<string> outputs)
        {
            string path = $"{outputBase}.{extension}";
            for (int i = 2; !options.OverwriteExistingFiles && File.Exists(path); i++)
                path = $"{outputBase}-{i}.{extension}";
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
                process = Process.Start(start);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                throw new InvalidOperationException($"{tool} is not installed");
            }
            using (process)
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"{tool}: {error.Result.Trim()}");
                return output;
            }
        }

        /// <summary>The number of pages of a PDF (poppler's pdfinfo).</summary>
        public static int PdfPageCount(string file)
        {
            string line = Run("pdfinfo", $"\"{file}\"").Split('\n').First(l => l.StartsWith("Pages:"));
            return int.Parse(line.Substring(6).Trim());
        }
    }
}
