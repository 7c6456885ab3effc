/*
 * Runs BatchWorker conversions and BatchConvertForm dialogs against files created in a per-test
 * temporary folder. It then reads the outputs back to check sizes, names, encodings and round
 * trips. Options builds the shared BatchOptions from a category, the inputs and the out subfolder.
 * Each test adds its category-specific settings before calling Run, whose results carry
 * OutputFiles and Error for each input. WritePdf builds a minimal PDF by hand, and Find locates
 * named controls for the form tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Data;
using garnotro.Data.Batch;
using garnotro.Forms.Batch;
using garnotro.Forms.Batch.Worker;
using Newtonsoft.Json;
using Xunit;

namespace Enterprise.Tests
{
    public class BatchTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder keeps runs apart. xUnit creates a new instance for each test, so the
        /// constructor and Dispose create the folder and recursively delete it around every test.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "batch-" + Guid.NewGuid().ToString("N"));
        string Out => Path.Combine(dir, "out");

        public BatchTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { Directory.Delete(dir, true); }

        BatchOptions Options(FileTypeCategory category, params string[] inputs) => new BatchOptions
        {
            ConvertFromCategory = (int)category, InputFiles = inputs.ToList(), OutputDirectory = Out,
        };

        [Fact]
        public void ImagesBecomeResizedRotatedPngsNamedByCounter()
        {
            string a = Path.Combine(dir, "a.bmp"), b = Path.Combine(dir, "b.jpg");
            new Bitmap(40, 20).Save(a, ImageFormat.Bmp);
            new Bitmap(60, 30).Save(b, ImageFormat.Jpeg);
            var options = Options(FileTypeCategory.Image, a, b);
            // a.bmp, 40x20, rotated 90 degrees is 20x40, and at 50 percent it is 10x20. b.jpg goes
            // from 60x30 to 30x60 and then 15x30, the sizes asserted below.
            options.ImageOptions = new ImageOptions { ConvertTo = FileType.png.Id, ImageRotate = ImageRotateOption.Rotate90, IrOption = ImageResizeOption.Percentage, IrPercentage = 50 };
            // A counter starting at 7 names the inputs photo007 and photo008, in input order.
            options.FileRenameOptions = new FileRenameOptions { FrApplyRenameSettings = true, FrOption = FileRenamingOption.Counter, FrBaseFilename = "photo", FrCounterStartValue = 7, FrCounterLeadingZeros = 2 };

            var results = new BatchWorker(options).Run();

            Assert.Equal(new[] { "photo007.png", "photo008.png" }, results.SelectMany(r => r.OutputFiles).Select(Path.GetFileName));
            using (var first = new Bitmap(Path.Combine(Out, "photo007.png")))
            using (var second = new Bitmap(Path.Combine(Out, "photo008.png")))
            {
                Assert.Equal(ImageFormat.Png, first.RawFormat);
                Assert.Equal(new Size(10, 20), first.Size);
                Assert.Equal(new Size(15, 30), second.Size);
            }
        }

        [Fact]
        public void TextFilesBecomeRtfAndHtml()
        {
            // Braces and the backslash are RTF control characters, é is outside ASCII, and angle
            // brackets need HTML escaping, so one string exercises each escape. The \r\n splits it
            // into two paragraphs.
            string text = "First {line} \\ café\r\nSecond <line>";
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt");
            File.WriteAllText(a, text);
            File.WriteAllText(b, "Other");
            var options = Options(FileTypeCategory.Text, a, b);
            options.TextOptionFileTypeId = FileType.rtf.Id;
            // The same options object is run twice with only the target type changed, so both runs
            // write into the same out folder.
            var rtf = new BatchWorker(options).Run().SelectMany(r => r.OutputFiles).ToList();
            options.TextOptionFileTypeId = FileType.html.Id;
            var html = new BatchWorker(options).Run().SelectMany(r => r.OutputFiles).ToList();

            Assert.Equal(new[] { "a.rtf", "b.rtf" }, rtf.Select(Path.GetFileName));
            Assert.StartsWith(@"{\rtf1", File.ReadAllText(rtf[0]));
            // RTF writes é (0xE9 in Windows-1252) as the hex escape \'E9 and puts a backslash
            // before braces and backslashes.
            Assert.Contains(@"First \{line\} \\ caf\'E9", File.ReadAllText(rtf[0]));
            Assert.Contains("<p>Second &lt;line&gt;</p>", File.ReadAllText(Path.Combine(Out, "a.html")));
            Assert.Contains("<p>Other</p>", File.ReadAllText(html[1]));
            // The RTF reads back to the same text.
            var back = Options(FileTypeCategory.Text, rtf[0]);
            back.TextOptionFileTypeId = FileType.txt.Id;
            // Converting the RTF back to txt must give back the text exactly, CRLF included.
            Assert.Equal(text, File.ReadAllText(new BatchWorker(back).Run()[0].OutputFiles[0]));
        }

        [Fact]
        public void CsvBecomesXlsxThatReadsBack()
        {
            string csv = Path.Combine(dir, "t.csv");
            // The quoted "a, b" field contains a comma, so a byte-for-byte match after the xlsx
            // round trip proves the quoting survives.
            File.WriteAllText(csv, "name,count\r\n\"a, b\",3\r\n");
            var options = Options(FileTypeCategory.Spreadsheet, csv);
            options.SpreadsheetConvertFileTypeId = FileType.xlsx.Id;
            string xlsx = new BatchWorker(options).Run().Single().OutputFiles.Single();
            var back = Options(FileTypeCategory.Spreadsheet, xlsx);
            back.SpreadsheetConvertFileTypeId = FileType.csv.Id;

            Assert.Equal(File.ReadAllText(csv), File.ReadAllText(new BatchWorker(back).Run().Single().OutputFiles.Single()));
            back.SpreadsheetConvertFileTypeId = FileType.xls.Id;
            // The xls target is expected to fail with an error naming Excel 97-2003.
            Assert.Contains("Excel 97-2003", new BatchWorker(back).Run().Single().Error);
        }

        [Fact]
        public void PdfPagesOneToTwoBecomePngsAt96Dpi()
        {
            string pdf = Path.Combine(dir, "doc.pdf");
            WritePdf(pdf, pages: 3);
            var options = Options(FileTypeCategory.Pdf, pdf);
            // Renders pages 1 to 2 of 3, and each output is named by its page number.
            options.PdfOptions = new PdfConvertOptions { PdfConvertToFileTypeId = FileType.png.Id, PdfStartPage = 1, PdfEndPage = 2, PdfDpi = 96 };

            var result = new BatchWorker(options).Run().Single();

            Assert.Null(result.Error);
            Assert.Equal(new[] { "doc-1.png", "doc-2.png" }, result.OutputFiles.Select(Path.GetFileName));
            // 72 by 144 points at 96 dpi is 72/72*96 = 96 by 144/72*96 = 192 pixels.
            using (var page = new Bitmap(result.OutputFiles[1]))
                Assert.Equal(new Size(96, 192), page.Size); // 72 x 144 points
        }

        [Fact]
        public void PresetIsSavedAndLoadedBack()
        {
            string preset = Path.Combine(dir, "preset.json");
            // A made-up input path is enough here, since the file itself is never read.
            using (var form = new BatchConvertForm(null, new[] { "/somewhere/x.png" }))
            {
                form.Show();
                Find<ComboBoxEdit>(form, "categoryBox").SelectedIndex = 5; // PDF
                Find<ComboBoxEdit>(form, "rotateBox").SelectedIndex = 2;
                Find<ComboBoxEdit>(form, "resizeBox").SelectedIndex = (int)ImageResizeOption.AbsoluteSize;
                Find<NumericUpDown>(form, "resizeWidthEdit").Value = 320;
                // Checking the first type filter together with signature matching fills
                // TypeFilterOptions for the PDF category, which is read back below.
                Find<CheckedListBox>(form, "typeFilterList").SetItemChecked(0, true);
                Find<CheckEdit>(form, "matchSignatureCheck").Checked = true;
                Find<TextEdit>(form, "outputDirEdit").Text = "/out";
                Find<CheckEdit>(form, "overwriteCheck").Checked = true;
                form.SavePreset(preset);
                var saved = form.GetOptions();
                // The preset JSON carries OptionsVersion at its top level.
                Assert.Equal(BatchOptions.OptionsVersion, (int)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(preset))["OptionsVersion"]);

                using (var loaded = new BatchConvertForm(preset))
                {
                    var options = loaded.GetOptions();
                    Assert.Empty(options.InputFiles);
                    // A loaded preset has no input files, so the saved copy's list is swapped in
                    // before the rest is compared as serialised JSON.
                    saved.InputFiles = options.InputFiles;
                    Assert.Equal(JsonConvert.SerializeObject(saved), JsonConvert.SerializeObject(options));
                    Assert.Equal((int)FileTypeCategory.Pdf, options.ConvertFromCategory);
                    Assert.True(options.TypeFilterOptions[(int)FileTypeCategory.Pdf].MatchBinarySignature);
                    Assert.Equal(320, options.ImageOptions.IrAbsoluteWidth);
                    // Only a width was given, so the height is expected to keep the original.
                    Assert.True(options.ImageOptions.IrAbsoluteHeightUseOrig);
                }
            }
        }

        [Fact]
        public void ConvertWithNoInputFilesIsRefusedWithAMessage()
        {
            using (var form = new BatchConvertForm())
            {
                form.Show();
                var shown = new List<string>();
                // The Forms timer ticks while PerformClick shows the message box modally. Each
                // tick records and closes every open form other than the batch form.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        // Mono's message box keeps its text in this field.
                        shown.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                Find<SimpleButton>(form, "convertButton").PerformClick();
                timer.Stop();

                // Expects exactly one message, titled with the form's caption, and no listed
                // results.
                Assert.Equal(form.Text + ": Add the files or folders to convert first.", Assert.Single(shown));
                Assert.Empty(Find<ListBox>(form, "resultsList").Items);
            }
        }

        [Fact]
        public void EmptyCounterStartKeepsOne()
        {
            using (var form = new FileRenameSettingsForm(new FileRenameOptions { FrCounterStartValue = 5 }))
            {
                // Empty text is expected to give 1, not the 5 passed in.
                Find<TextEdit>(form, "counterStartEdit").Text = "";
                Assert.Equal(1, form.GetOptions().FrCounterStartValue);
            }
        }

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>A PDF of blank 72 x 144 point pages.</summary>
        static void WritePdf(string path, int pages)
        {
            // Object 1 is the catalog, object 2 the page tree, and objects 3 to pages+2 the pages;
            // with 3 pages, Kids reads "3 0 R 4 0 R 5 0 R". The MediaBox sits on the tree and the
            // pages inherit it.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                $"<< /Type /Pages /Kids [{string.Join(" ", Enumerable.Range(3, pages).Select(i => i + " 0 R"))}] /Count {pages} /MediaBox [0 0 72 144] >>",
            };
            objects.AddRange(Enumerable.Repeat("<< /Type /Page /Parent 2 0 R >>", pages));
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // Each offset is the length written before its object. Because the text is saved
                // with Encoding.ASCII, character counts equal byte offsets.
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 heads the free list. Each xref line, including the space before \n, is 20
            // bytes long, as the format requires.
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            offsets.ForEach(offset => pdf.Append($"{offset:D10} 00000 n \n"));
            // Size counts the objects plus entry 0, and startxref gives the byte offset of the
            // xref keyword.
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }
    }
}
