/*
 * Builds the batch conversion window in code and keeps one BatchOptions object in step with it.
 * SetOptions copies the options into the controls, and GetOptions writes the controls back into
 * that same object and returns it. Type filters are stored per source category as the user
 * switches, so each category keeps its own checks. Presets are the options as JSON, with a version
 * number and without the input files. Conversion runs BatchWorker on a thread-pool task and posts
 * each result, then a summary, to the results list on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using garnotro.Data;
using garnotro.Data.Batch;
using garnotro.Forms.Batch.Worker;
using garnotro.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace garnotro.Forms.Batch
{
    /// <summary>
    /// The batch converter: edits a BatchOptions (input files, the category to convert from and its type
    /// filter, the target of each category, the output names and folder), keeps it as a JSON preset, and
    /// converts the files with BatchWorker, listing each file's result.
    /// </summary>
    public class BatchConvertForm : XtraForm
    {
        /// <summary>
        /// This order fixes the category combo's items and the target tab pages. Options store the
        /// enum value, so every lookup maps through Array.IndexOf on this array.
        /// </summary>
        static readonly FileTypeCategory[] categories =
        {
            FileTypeCategory.Text, FileTypeCategory.Spreadsheet, FileTypeCategory.Image, FileTypeCategory.Audio,
            FileTypeCategory.Video, FileTypeCategory.Pdf, FileTypeCategory.Email
        };
        /// <summary>
        /// Index i must match ImageResizeOption value i, because the resize combo's index is cast
        /// straight to that enum in both directions.
        /// </summary>
        static readonly string[] resizeNames = { strings.PdfSaveOptionsNone, strings.BatchResizePercentage, strings.BatchResizeLongestSide, strings.BatchResizeShortestSide, strings.BatchResizeWidthHeight, strings.BatchResizeFixedWidthOrHeight, strings.BatchResizeMaxWidthHeight };

        BatchOptions options;
        /// <summary>
        /// -1 means no category's filter is on screen. In that state, KeepTypeFilter stores nothing
        /// and the category combo's handler ignores index changes.
        /// </summary>
        int shownCategory = -1;

        ListBox inputList, resultsList;
        CheckedListBox typeFilterList;
        CheckEdit includeSubfoldersCheck, matchSignatureCheck, lzwCheck, enlargeCheck, preserveStructureCheck, overwriteCheck, renameCheck;
        ComboBoxEdit categoryBox, textTargetBox, spreadsheetTargetBox, imageFormatBox, rotateBox, resizeBox, audioTargetBox, videoTargetBox, emailTargetBox, emailBodyBox;
        NumericUpDown jpegQualityEdit, resizeWidthEdit, resizeHeightEdit;
        XtraTabControl targetTabs;
        XtraTabPage[] targetPages;
        LabelControl pdfOptionsLabel;
        TextEdit outputDirEdit;
        SimpleButton convertButton;

        /// <summary>Opens with the preset at presetsFilePath when one is given, and with inputFiles as the input.</summary>
        public BatchConvertForm(string presetsFilePath = null, IEnumerable<string> inputFiles = null)
        {
            // The controls must exist first because SetOptions writes into them. Defaults are
            // applied before any preset, so a refused preset still leaves complete options.
            InitializeComponent();
            SetOptions(NewOptions());
            if (!string.IsNullOrEmpty(presetsFilePath))
                LoadPreset(presetsFilePath);
            if (inputFiles != null)
                inputList.Items.AddRange(inputFiles.Cast<object>().ToArray());
        }

        /// <summary>
        /// The default options. A PdfEndPage of int.MaxValue means the last page and is shown that
        /// way in the PDF summary.
        /// </summary>
        static BatchOptions NewOptions() => new BatchOptions
        {
            ConvertFromCategory = (int)FileTypeCategory.Image,
            TypeFilterOptions = new Dictionary<int, FilterOptions>(),
            PdfOptions = new PdfConvertOptions { PdfConvertToFileTypeId = FileType.png.Id, PdfStartPage = 1, PdfEndPage = int.MaxValue, PdfDpi = 144 },
            TextOptionFileTypeId = FileType.rtf.Id,
            SpreadsheetConvertFileTypeId = FileType.csv.Id,
            EmailOptionFileTypeId = FileType.eml.Id,
            ImageOptions = new ImageOptions { ConvertTo = FileType.png.Id, JpegQuality = 90, IrPercentage = 100 },
            AudioOption = FileType.mp3.Id,
            VideoOption = FileType.mp4.Id,
            InputFiles = new List<string>(),
            FileRenameOptions = new FileRenameOptions { FrOption = FileRenamingOption.Counter, FrCounterStartValue = 1 },
        };

        public void SetOptions(BatchOptions o)
        {
            options = o;
            // Missing parts of a loaded preset are filled in so that the code below needs no null
            // checks. PdfOptions may stay null, and ShowPdfOptions then shows an empty summary.
            o.TypeFilterOptions = o.TypeFilterOptions ?? new Dictionary<int, FilterOptions>();
            o.ImageOptions = o.ImageOptions ?? new ImageOptions();
            o.FileRenameOptions = o.FileRenameOptions ?? new FileRenameOptions { FrCounterStartValue = 1 };
            inputList.Items.Clear();
            inputList.Items.AddRange((o.InputFiles ?? new List<string>()).Cast<object>().ToArray());
            includeSubfoldersCheck.Checked = o.IncludeSubfolders;
            // Resetting to -1 before the category changes keeps the old category's checks out of
            // the new options. It also makes the combo handler skip, so ShowCategory below runs
            // only once.
            shownCategory = -1;
            // A stored category not in the list gives index -1, which is raised to 0 and selects
            // Text.
            categoryBox.SelectedIndex = Math.Max(0, Array.IndexOf(categories, (FileTypeCategory)o.ConvertFromCategory));
            ShowCategory();

            Select(textTargetBox, o.TextOptionFileTypeId);
            Select(spreadsheetTargetBox, o.SpreadsheetConvertFileTypeId);
            Select(audioTargetBox, o.AudioOption);
            Select(videoTargetBox, o.VideoOption);
            var email = FileType.FromId(o.EmailOptionFileTypeId);
            // One stored email id drives both combos. msg selects the Outlook message, eml selects
            // the e-mail message, and anything else selects text. The body combo takes html, rtf
            // or, failing both, txt from the same id.
            emailTargetBox.SelectedIndex = email == FileType.msg ? 0 : email == FileType.eml ? 1 : 2;
            emailBodyBox.SelectedIndex = email == FileType.html ? 0 : email == FileType.rtf ? 1 : 2;

            var io = o.ImageOptions;
            Select(imageFormatBox, io.ConvertTo);
            // Clamped to 1..100 because the quality box's maximum is 100 and NumericUpDown throws
            // on values out of range. A preset value of 150 shows as 100.
            jpegQualityEdit.Value = Math.Max(1, Math.Min(100, io.JpegQuality));
            lzwCheck.Checked = io.ImageLzwCompression;
            rotateBox.SelectedIndex = (int)io.ImageRotate;
            resizeBox.SelectedIndex = (int)io.IrOption;
            // Maps the chosen resize mode's fields onto the two number boxes and the enlarge
            // check. The width box holds the main value, and 0 stands for "use original". FixedWH
            // puts its value in the width box when IrFixedWH is set and in the height box
            // otherwise. For example, IrFixedWH false with 600 shows 0 and 600.
            var (width, height, enlarge) =
                io.IrOption == ImageResizeOption.Percentage ? (io.IrPercentage, 0, false)
                : io.IrOption == ImageResizeOption.LongestSide ? (io.IrLongestSide, 0, io.IrLongestSideEnlarge)
                : io.IrOption == ImageResizeOption.ShortestSide ? (io.IrShortestSide, 0, io.IrShortestSideEnlarge)
                : io.IrOption == ImageResizeOption.AbsoluteSize ? (io.IrAbsoluteWidthUseOrig ? 0 : io.IrAbsoluteWidth, io.IrAbsoluteHeightUseOrig ? 0 : io.IrAbsoluteHeight, false)
                : io.IrOption == ImageResizeOption.FixedWH ? (io.IrFixedWH ? io.IrFixedWHVal : 0, io.IrFixedWH ? 0 : io.IrFixedWHVal, false)
                : io.IrOption == ImageResizeOption.MaxWH ? (io.IrMaxWidthUseOrig ? 0 : io.IrMaxWidth, io.IrMaxHeightUseOrig ? 0 : io.IrMaxHeight, false)
                : (0, 0, false);
            // Negative stored sizes show as 0, the lowest value the boxes accept.
            resizeWidthEdit.Value = Math.Max(0, width);
            resizeHeightEdit.Value = Math.Max(0, height);
            enlargeCheck.Checked = enlarge;
            ShowPdfOptions();

            outputDirEdit.Text = o.OutputDirectory ?? "";
            preserveStructureCheck.Checked = o.PreserveDirectoryStructure;
            overwriteCheck.Checked = o.OverwriteExistingFiles;
            renameCheck.Checked = o.FileRenameOptions.FrApplyRenameSettings;
        }

        /// <summary>The options as the window shows them.</summary>
        public BatchOptions GetOptions()
        {
            // Writes into the object the form already holds and returns that object, not a copy.
            var o = options;
            o.InputFiles = inputList.Items.Cast<string>().ToList();
            o.IncludeSubfolders = includeSubfoldersCheck.Checked;
            KeepTypeFilter();
            o.ConvertFromCategory = (int)categories[categoryBox.SelectedIndex];
            o.TextOptionFileTypeId = SelectedId(textTargetBox);
            o.SpreadsheetConvertFileTypeId = SelectedId(spreadsheetTargetBox);
            o.AudioOption = SelectedId(audioTargetBox);
            o.VideoOption = SelectedId(videoTargetBox);
            o.EmailOptionFileTypeId = BatchWorker.EmailTarget((EmailConvertOption)emailTargetBox.SelectedIndex, (EmailBodyType)emailBodyBox.SelectedIndex).Id;

            var io = o.ImageOptions;
            io.ConvertTo = SelectedId(imageFormatBox);
            io.JpegQuality = (int)jpegQualityEdit.Value;
            io.ImageLzwCompression = lzwCheck.Checked;
            io.ImageRotate = (ImageRotateOption)rotateBox.SelectedIndex;
            int width = (int)resizeWidthEdit.Value, height = (int)resizeHeightEdit.Value;
            // The switch assigns IrOption and branches on it. Only the chosen mode's fields are
            // written, and the rest keep their earlier values. This reverses SetOptions: a box at
            // 0 sets the UseOrig flag, and for FixedWH a width of 800 wins over any height, giving
            // true with 800, while width 0 and height 600 give false with 600.
            switch (io.IrOption = (ImageResizeOption)resizeBox.SelectedIndex)
            {
                case ImageResizeOption.Percentage: io.IrPercentage = width; break;
                case ImageResizeOption.LongestSide: io.IrLongestSide = width; io.IrLongestSideEnlarge = enlargeCheck.Checked; break;
                case ImageResizeOption.ShortestSide: io.IrShortestSide = width; io.IrShortestSideEnlarge = enlargeCheck.Checked; break;
                case ImageResizeOption.AbsoluteSize:
                    io.IrAbsoluteWidth = width; io.IrAbsoluteWidthUseOrig = width == 0;
                    io.IrAbsoluteHeight = height; io.IrAbsoluteHeightUseOrig = height == 0;
                    break;
                case ImageResizeOption.FixedWH: io.IrFixedWH = width > 0; io.IrFixedWHVal = width > 0 ? width : height; break;
                case ImageResizeOption.MaxWH:
                    io.IrMaxWidth = width; io.IrMaxWidthUseOrig = width == 0;
                    io.IrMaxHeight = height; io.IrMaxHeightUseOrig = height == 0;
                    break;
            }

            o.OutputDirectory = outputDirEdit.Text;
            o.PreserveDirectoryStructure = preserveStructureCheck.Checked;
            o.OverwriteExistingFiles = overwriteCheck.Checked;
            o.FileRenameOptions.FrApplyRenameSettings = renameCheck.Checked;
            return o;
        }

        /// <summary>Writes the options, less the input files, with the options version.</summary>
        public void SavePreset(string path)
        {
            // Json.NET serializes instance members only, so the version is added by hand as the
            // first property. The input files are removed so that a preset never carries files.
            var json = JObject.FromObject(GetOptions());
            json.Remove(nameof(BatchOptions.InputFiles));
            json.AddFirst(new JProperty(nameof(BatchOptions.OptionsVersion), BatchOptions.OptionsVersion));
            File.WriteAllText(path, json.ToString());
        }

        /// <summary>Takes the options of a preset, keeping the input files; a preset that cannot be read is refused with a message.</summary>
        public bool LoadPreset(string path)
        {
            BatchOptions loaded;
            try
            {
                var json = JObject.Parse(File.ReadAllText(path));
                // A missing version reads as null and fails the comparison just as a different
                // number does, so that preset is refused with the version message.
                if ((int?)json[nameof(BatchOptions.OptionsVersion)] != BatchOptions.OptionsVersion)
                    throw new InvalidDataException(strings.BatchPresetOtherVersion);
                loaded = json.ToObject<BatchOptions>();
            }
            catch (Exception e) when (e is IOException || e is JsonException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                XtraMessageBox.Show(string.Format(strings.BatchErrorPresetNotLoaded, path, e.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The current input list replaces whatever the preset holds, so loading a preset
            // leaves the files unchanged.
            loaded.InputFiles = inputList.Items.Cast<string>().ToList();
            SetOptions(loaded);
            return true;
        }

        static void Select(ComboBoxEdit box, int fileTypeId)
        {
            var items = box.Properties.Items.Cast<ComboBoxTagItem>().ToList();
            // An id not in the combo gives -1, which is raised to 0, so the first target is
            // selected.
            box.SelectedIndex = Math.Max(0, items.FindIndex(item => ((FileType)item.Tag).Id == fileTypeId));
        }

        static int SelectedId(ComboBoxEdit box) => ((FileType)((ComboBoxTagItem)box.SelectedItem).Tag).Id;

        /// <summary>Keeps the shown category's type filter in the options.</summary>
        void KeepTypeFilter()
        {
            if (shownCategory < 0)
                return;
            var ids = Enumerable.Range(0, typeFilterList.Items.Count).Where(typeFilterList.GetItemChecked)
                .Select(i => ((ConvertFileTypeItem)typeFilterList.Items[i]).FileType.Id).ToList();
            options.TypeFilterOptions[shownCategory] = new FilterOptions(ids, matchSignatureCheck.Checked);
        }

        /// <summary>Shows the types and the target page of the chosen category; with no filter kept, all its types are checked.</summary>
        void ShowCategory()
        {
            // This must run before shownCategory changes, so the checks on screen are stored under
            // the category they belong to.
            KeepTypeFilter();
            var category = categories[categoryBox.SelectedIndex];
            shownCategory = (int)category;
            options.TypeFilterOptions.TryGetValue(shownCategory, out FilterOptions filter);
            typeFilterList.Items.Clear();
            foreach (var type in FileType.All.Where(t => t.Category == category))
                typeFilterList.Items.Add(new ConvertFileTypeItem(type), filter?.SelectedTypeIds == null || filter.SelectedTypeIds.Contains(type.Id));
            matchSignatureCheck.Checked = filter?.MatchBinarySignature ?? false;
            targetTabs.SelectedTabPage = targetPages[Array.IndexOf(categories, category)];
        }

        void ShowPdfOptions()
        {
            var po = options.PdfOptions;
            // An unknown id gives a null type name through ?., and an end page of int.MaxValue
            // shows as the last-page text.
            pdfOptionsLabel.Text = po == null ? "" : string.Format(strings.BatchPdfOptionsSummary, FileType.FromId(po.PdfConvertToFileTypeId)?.Type, po.PdfStartPage,
                po.PdfEndPage == int.MaxValue ? strings.BatchPdfLastPage : po.PdfEndPage.ToString(), po.PdfDpi);
        }

        void addFilesButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    inputList.Items.AddRange(dialog.FileNames.Cast<object>().ToArray());
        }

        void addFolderButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    inputList.Items.Add(dialog.SelectedPath);
        }

        void browseOutputButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = outputDirEdit.Text })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    outputDirEdit.Text = dialog.SelectedPath;
        }

        /// <summary>The page lists of the PDF dialog run to the largest page count of the input PDFs.</summary>
        void pdfOptionsButton_Click(object sender, EventArgs e)
        {
            int pages = 1;
            // The count starts at 1 so the dialog always gets at least one page. A PDF whose page
            // count cannot be read is skipped.
            foreach (var (file, _) in BatchWorker.ExpandInputs(GetOptions()).Where(input => FileType.FromExtension(Path.GetExtension(input.file)) == FileType.pdf))
                try { pages = Math.Max(pages, BatchWorker.PdfPageCount(file)); } catch (Exception) { }
            using (var dialog = new PdfSaveOptionsForm(pages))
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    options.PdfOptions = dialog.GetOptions();
                    ShowPdfOptions();
                }
        }

        /// <summary>The dialog gives options whose apply flag is off: the window's check keeps it, and OK turns it on.</summary>
        void renameSettingsButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new FileRenameSettingsForm(options.FileRenameOptions))
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog's options replace the stored ones, and the check is set so that
                    // they are applied.
                    options.FileRenameOptions = dialog.GetOptions();
                    renameCheck.Checked = true;
                }
        }

        void savePresetButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = strings.BatchPresets + " (*.json)|*.json" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SavePreset(dialog.FileName);
        }

        void loadPresetButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = strings.BatchPresets + " (*.json)|*.json" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadPreset(dialog.FileName);
        }

        /// <summary>Refuses with a message when there is nothing to convert; otherwise converts in the background, listing each result.</summary>
        void convertButton_Click(object sender, EventArgs e)
        {
            var o = GetOptions();
            if (o.InputFiles.Count == 0)
            {
                XtraMessageBox.Show(strings.BatchErrorNoInputFiles, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            convertButton.Enabled = false;
            resultsList.Items.Clear();
            void OnUi(Action action) { if (!IsDisposed) BeginInvoke(action); }
            // BatchWorker runs on the thread pool and reports each result through the callback.
            // The continuation then posts a summary. For 5 results with 1 skipped and 1 failed, it
            // counts 3 without error, 1 with error and 1 skipped.
            Task.Run(() => new BatchWorker(o).Run(result => OnUi(() => resultsList.Items.Add(result))))
                .ContinueWith(t => OnUi(() =>
                {
                    convertButton.Enabled = true;
                    // A faulted task carries an AggregateException, and the message of its first
                    // inner exception is shown.
                    resultsList.Items.Add(t.IsFaulted ? string.Format(strings.BatchStopped, t.Exception.InnerException.Message)
                        : string.Format(strings.BatchDone, t.Result.Count(r => !r.Skipped && r.Error == null), t.Result.Count(r => r.Error != null && !r.Skipped), t.Result.Count(r => r.Skipped)));
                }));
        }

        /// <summary>
        /// Lays out every control in code through local helpers. Combo makes read-only combo boxes
        /// preselected at index 0. Types labels each FileType as "Type (*.ext)" and keeps the type
        /// as the tag, which Select and SelectedId rely on. One tab page is created per category,
        /// in the order of categories. The category combo's handler is attached after its index is
        /// set, and it acts only once shownCategory is 0 or more.
        /// </summary>
        void InitializeComponent()
        {
            T Add<T>(Control parent, T control, int x, int y, int width, int height, string text = null, string name = null) where T : Control
            {
                control.SetBounds(x, y, width, height);
                if (text != null) control.Text = text;
                if (name != null) control.Name = name;
                parent.Controls.Add(control);
                return control;
            }
            ComboBoxEdit Combo(Control parent, int x, int y, int width, string name, IEnumerable<object> items)
            {
                var box = Add(parent, new ComboBoxEdit(), x, y, width, 21, null, name);
                box.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                box.Properties.Items.AddRange(items.ToArray());
                box.SelectedIndex = 0;
                return box;
            }
            IEnumerable<object> Types(IEnumerable<FileType> types) => types.Select(t => new ComboBoxTagItem($"{t.Type} (*.{t.Extension})", t));
            SimpleButton Button(Control parent, int x, int y, int width, string text, string name, EventHandler click)
            {
                var button = Add(parent, new SimpleButton(), x, y, width, 23, text, name);
                button.Click += click;
                return button;
            }
            NumericUpDown Number(Control parent, int x, int y, string name, int max) => Add(parent, new NumericUpDown { Maximum = max }, x, y, 70, 21, null, name);

            Text = strings.HomeConvertFilesCapitalized;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(784, 600);
            MinimumSize = new System.Drawing.Size(800, 638);

            var inputGroup = Add(this, new GroupControl(), 12, 8, 376, 268, strings.BatchFilesToConvert);
            inputList = Add(inputGroup, new ListBox { HorizontalScrollbar = true, SelectionMode = SelectionMode.MultiExtended }, 8, 20, 360, 186, null, "inputList");
            Button(inputGroup, 8, 212, 86, strings.BatchAddFiles, "addFilesButton", addFilesButton_Click);
            Button(inputGroup, 98, 212, 86, strings.BatchAddFolder, "addFolderButton", addFolderButton_Click);
            Button(inputGroup, 188, 212, 86, strings.BatchRemove, "removeButton", (s, e) => { foreach (var item in inputList.SelectedItems.Cast<object>().ToList()) inputList.Items.Remove(item); });
            Button(inputGroup, 278, 212, 86, strings.BatchClear, "clearButton", (s, e) => inputList.Items.Clear());
            includeSubfoldersCheck = Add(inputGroup, new CheckEdit(), 8, 240, 300, 20, strings.BatchIncludeSubfolders, "includeSubfoldersCheck");

            var fromGroup = Add(this, new GroupControl(), 396, 8, 376, 268, strings.BatchConvertFrom);
            categoryBox = Combo(fromGroup, 8, 20, 360, "categoryBox", categories.Select(c => c.ToString()));
            categoryBox.SelectedIndexChanged += (s, e) => { if (shownCategory >= 0) ShowCategory(); };
            typeFilterList = Add(fromGroup, new CheckedListBox { CheckOnClick = true }, 8, 48, 360, 186, null, "typeFilterList");
            matchSignatureCheck = Add(fromGroup, new CheckEdit(), 8, 240, 360, 20, strings.BatchMatchSignature, "matchSignatureCheck");

            var toGroup = Add(this, new GroupControl(), 12, 282, 376, 190, strings.BatchConvertTo);
            targetTabs = Add(toGroup, new XtraTabControl(), 2, 18, 372, 170, null, "targetTabs");
            targetPages = categories.Select(c => new XtraTabPage { Name = c.ToString().ToLowerInvariant() + "Page" }).ToArray();
            targetTabs.TabPages.AddRange(targetPages);
            XtraTabPage Page(FileTypeCategory c) => targetPages[Array.IndexOf(categories, c)];
            LabelControl Label(Control parent, int x, int y, string text) => Add(parent, new LabelControl(), x, y, 110, 20, text);

            Label(Page(FileTypeCategory.Text), 6, 9, strings.BatchDocumentType);
            textTargetBox = Combo(Page(FileTypeCategory.Text), 120, 6, 240, "textTargetBox", Types(Enum.GetValues(typeof(TextConvertOption)).Cast<TextConvertOption>().Select(BatchWorker.TextTarget)));
            Label(Page(FileTypeCategory.Spreadsheet), 6, 9, strings.BatchSpreadsheetType);
            spreadsheetTargetBox = Combo(Page(FileTypeCategory.Spreadsheet), 120, 6, 240, "spreadsheetTargetBox", Types(Enum.GetValues(typeof(SpreadsheetConvertOption)).Cast<SpreadsheetConvertOption>().Select(BatchWorker.SpreadsheetTarget)));
            Label(Page(FileTypeCategory.Audio), 6, 9, strings.BatchAudioType);
            audioTargetBox = Combo(Page(FileTypeCategory.Audio), 120, 6, 240, "audioTargetBox", Types(BatchWorker.AudioTargets));
            Label(Page(FileTypeCategory.Video), 6, 9, strings.BatchVideoType);
            videoTargetBox = Combo(Page(FileTypeCategory.Video), 120, 6, 240, "videoTargetBox", Types(BatchWorker.VideoTargets));
            Label(Page(FileTypeCategory.Email), 6, 9, strings.BatchEmailConvertTo);
            emailTargetBox = Combo(Page(FileTypeCategory.Email), 120, 6, 240, "emailTargetBox", new object[] { strings.BatchEmailOutlookMessage + " (*.msg)", strings.BatchEmailMessage + " (*.eml)", strings.BatchEmailText });
            Label(Page(FileTypeCategory.Email), 6, 37, strings.BatchEmailBodyAs);
            emailBodyBox = Combo(Page(FileTypeCategory.Email), 120, 34, 240, "emailBodyBox", new object[] { strings.BatchEmailBodyHtml + " (*.html)", strings.BatchEmailBodyRtf + " (*.rtf)", strings.BatchEmailBodyTxt + " (*.txt)" });
            emailTargetBox.SelectedIndexChanged += (s, e) => emailBodyBox.Enabled = emailTargetBox.SelectedIndex == (int)EmailConvertOption.Text;
            pdfOptionsLabel = Label(Page(FileTypeCategory.Pdf), 6, 9, "");
            pdfOptionsLabel.AutoSizeMode = LabelAutoSizeMode.None;
            pdfOptionsLabel.Width = 356;
            Button(Page(FileTypeCategory.Pdf), 6, 34, 120, strings.BatchPdfOptions, "pdfOptionsButton", pdfOptionsButton_Click);

            var imagePage = Page(FileTypeCategory.Image);
            Label(imagePage, 6, 9, strings.BatchImageType);
            imageFormatBox = Combo(imagePage, 120, 6, 240, "imageFormatBox", Types(BatchWorker.ImageTargets));
            Label(imagePage, 6, 37, strings.BatchJpegQuality);
            jpegQualityEdit = Number(imagePage, 120, 34, "jpegQualityEdit", 100);
            lzwCheck = Add(imagePage, new CheckEdit(), 200, 34, 160, 20, strings.BatchLzwCompression, "lzwCheck");
            Label(imagePage, 6, 65, strings.BatchRotate);
            rotateBox = Combo(imagePage, 120, 62, 240, "rotateBox", new object[] { strings.PdfSaveOptionsNone, "90°", "180°", "270°" });
            Label(imagePage, 6, 93, strings.BatchResize);
            resizeBox = Combo(imagePage, 120, 90, 240, "resizeBox", resizeNames);
            Label(imagePage, 6, 121, strings.BatchResizeSize);
            resizeWidthEdit = Number(imagePage, 120, 118, "resizeWidthEdit", 100000);
            resizeHeightEdit = Number(imagePage, 194, 118, "resizeHeightEdit", 100000);
            enlargeCheck = Add(imagePage, new CheckEdit(), 270, 118, 100, 20, strings.BatchEnlarge, "enlargeCheck");

            var outputGroup = Add(this, new GroupControl(), 396, 282, 376, 190, strings.BatchOutput);
            Add(outputGroup, new LabelControl(), 8, 24, 60, 20, strings.BatchOutputFolder);
            outputDirEdit = Add(outputGroup, new TextEdit(), 60, 21, 216, 21, null, "outputDirEdit");
            Button(outputGroup, 282, 20, 86, strings.BatchBrowse, "browseOutputButton", browseOutputButton_Click);
            preserveStructureCheck = Add(outputGroup, new CheckEdit(), 8, 52, 360, 20, strings.BatchPreserveStructure, "preserveStructureCheck");
            overwriteCheck = Add(outputGroup, new CheckEdit(), 8, 78, 360, 20, strings.BatchOverwrite, "overwriteCheck");
            renameCheck = Add(outputGroup, new CheckEdit(), 8, 104, 220, 20, strings.BatchRename, "renameCheck");
            Button(outputGroup, 232, 102, 136, strings.BatchRenameSettings, "renameSettingsButton", renameSettingsButton_Click);

            resultsList = Add(this, new ListBox { HorizontalScrollbar = true }, 12, 480, 760, 80, null, "resultsList");
            Button(this, 12, 567, 100, strings.BatchLoadPreset, "loadPresetButton", loadPresetButton_Click);
            Button(this, 118, 567, 100, strings.BatchSavePreset, "savePresetButton", savePresetButton_Click);
            convertButton = Button(this, 586, 567, 90, strings.BatchConvert, "convertButton", convertButton_Click);
            Button(this, 682, 567, 90, strings.BatchClose, "closeButton", (s, e) => Close());
            AcceptButton = convertButton;
        }
    }
}
