// Stand-in for DevExpress.XtraRichEdit of the DevExpress WinForms suite: a plain word-processor control. A RichTextBox
// holds the text; plain text, RTF and .docx (paragraph text and core properties, through DocumentFormat.OpenXml) are
// read and written, HTML, MHT and PDF (through PDFsharp) exported; a plain page layout feeds the status bar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraSpellChecker;
using OpenXml = DocumentFormat.OpenXml;
using Wp = DocumentFormat.OpenXml.Wordprocessing;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { PlainText, Rtf, Html, OpenXml, Mht, OpenDocument, ePub, Doc }

    public class RichEditUnhandledExceptionEventArgs : EventArgs
    {
        public RichEditUnhandledExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public class RichEditInvalidFormatExceptionEventArgs : EventArgs
    {
        public RichEditInvalidFormatExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public delegate void RichEditUnhandledExceptionEventHandler(object sender, RichEditUnhandledExceptionEventArgs e);
    public delegate void RichEditInvalidFormatExceptionEventHandler(object sender, RichEditInvalidFormatExceptionEventArgs e);

    public class SpellCheckerOptions { public bool AutoDetectDocumentCulture { get; set; } = true; }

    public class DocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; } = DocumentFormat.OpenXml;
        public string CurrentFileName { get; set; } = "";
    }

    public class RichEditControlOptions
    {
        public SpellCheckerOptions SpellChecker { get; } = new SpellCheckerOptions();
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
    }

    public class PageLayoutInfo
    {
        public PageLayoutInfo(int pageIndex) { PageIndex = pageIndex; }
        public int PageIndex { get; }
    }

    public class RichEditView
    {
        protected readonly RichEditControl control;
        float zoomFactor = 1f;
        internal RichEditView(RichEditControl control) { this.control = control; }

        public float ZoomFactor
        {
            get => zoomFactor;
            set
            {
                if (zoomFactor == value) return;
                control.ScaleFonts(value / zoomFactor);
                zoomFactor = value;
                control.RaiseZoomChanged();
            }
        }

        /// <summary>The pages the box's client area shows, from its top row to its bottom row.</summary>
        public IList<PageLayoutInfo> GetVisiblePageLayoutInfos()
        {
            var box = control.Box;
            int first = control.DocumentLayout.GetPageIndex(box.GetCharIndexFromPosition(new System.Drawing.Point(0, 0)));
            int last = control.DocumentLayout.GetPageIndex(box.GetCharIndexFromPosition(new System.Drawing.Point(0, Math.Max(0, box.ClientSize.Height - 1))));
            return Enumerable.Range(first, Math.Max(1, last - first + 1)).Select(i => new PageLayoutInfo(i)).ToList();
        }
    }

    public class PageBasedRichEditView : RichEditView
    {
        internal PageBasedRichEditView(RichEditControl control) : base(control) { }
        /// <summary>The page holding the caret.</summary>
        public int CurrentPageIndex => control.DocumentLayout.GetPageIndex(control.Box.SelectionStart);
    }

    public class PrintLayoutView : PageBasedRichEditView
    {
        internal PrintLayoutView(RichEditControl control) : base(control) { }
    }

    public class RichEditViewRepository
    {
        internal RichEditViewRepository(RichEditControl control) { PrintLayoutView = new PrintLayoutView(control); }
        public PrintLayoutView PrintLayoutView { get; }
    }

    /// <summary>
    /// The editor. Loading and saving run in the caller's thread; formatting (the page layout) runs after each change
    /// from the message loop, then DocumentFormatted, SelectionChanged and UpdateUI follow.
    /// </summary>
    public class RichEditControl : Control
    {
        internal readonly RichTextBox Box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, HideSelection = false };
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        bool loading, modified, formatPending;

        public RichEditControl()
        {
            Controls.Add(Box);
            Views = new RichEditViewRepository(this);
            Document = new Document(this);
            DocumentLayout = new DocumentLayout();
            services[typeof(IRichEditCommandFactoryService)] = new RichEditCommandFactoryService(this);
            Box.TextChanged += (s, e) =>
            {
                if (loading) return;
                Modified = true;
                ContentChanged?.Invoke(this, EventArgs.Empty);
                ScheduleFormat();
            };
            Box.SelectionChanged += (s, e) => { if (!loading) RaiseSelectionChanged(); };
            Box.MouseWheel += (s, e) =>
            {
                if (ModifierKeys == Keys.Control)
                    ActiveView.ZoomFactor = Math.Max(0.1f, Math.Min(5f, (float)Math.Round(ActiveView.ZoomFactor + Math.Sign(e.Delta) * 0.1f, 1)));
            };
        }

        public event EventHandler SelectionChanged, DocumentLoaded, ContentChanged, ModifiedChanged, ZoomChanged, UpdateUI;
        public event RichEditUnhandledExceptionEventHandler UnhandledException;
        public event RichEditInvalidFormatExceptionEventHandler InvalidFormatException;

        public Document Document { get; private set; }
        public DocumentLayout DocumentLayout { get; }
        public RichEditViewRepository Views { get; }
        public RichEditView ActiveView => Views.PrintLayoutView;
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public SpellChecker SpellChecker { get; set; } = new SpellChecker();

        public bool Modified
        {
            get => modified;
            set
            {
                if (modified == value) return;
                modified = value;
                ModifiedChanged?.Invoke(this, EventArgs.Empty);
                UpdateUI?.Invoke(this, EventArgs.Empty);
            }
        }

        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out var service) ? (T)service : null;
        public void ReplaceService<T>(T service) where T : class => services[typeof(T)] = service;

        /// <summary>The box binds no Ctrl+letter command of its own besides the editing ones, so nothing is left to unbind.</summary>
        public void RemoveShortcutKey(Keys key, Keys modifier) { }

        /// <summary>An HTML document: its text, with block ends as line breaks.</summary>
        public string HtmlText
        {
            set
            {
                var text = Regex.Replace(value, @"(?is)<(script|style|head)\b.*?</\1>", "");
                text = Regex.Replace(text, @"(?i)</p>|</h\d>|</li>|</div>|<br\s*/?>", "\n");
                SetDocument(WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", "")).Trim('\n'), null, new DocumentProperties());
            }
        }

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            try
            {
                switch (format)
                {
                    case DocumentFormat.PlainText:
                        SetDocument(File.ReadAllText(fileName), null, new DocumentProperties());
                        break;
                    case DocumentFormat.Rtf:
                        var rtf = File.ReadAllText(fileName, Encoding.Default);
                        if (!rtf.TrimStart().StartsWith(@"{\rtf"))
                            throw new FormatException("The file is not an RTF document.");
                        SetDocument(null, rtf, new DocumentProperties());
                        break;
                    case DocumentFormat.OpenXml:
                        LoadOpenXml(fileName);
                        break;
                    default:
                        throw new FormatException("This editor cannot read " + format + " documents.");
                }
            }
            catch (Exception e) when (e is FormatException || e is OpenXmlPackageException || e is InvalidDataException || e is System.Xml.XmlException)
            {
                InvalidFormatException?.Invoke(this, new RichEditInvalidFormatExceptionEventArgs(e));
            }
            catch (Exception e) when (RaiseUnhandledException(e)) { }
        }

        void LoadOpenXml(string fileName)
        {
            using (var document = WordprocessingDocument.Open(fileName, false))
            {
                var body = document.MainDocumentPart?.Document?.Body ?? throw new FormatException("The file holds no Word document body.");
                var p = document.PackageProperties;
                var properties = new DocumentProperties { Title = p.Title, Subject = p.Subject, Creator = p.Creator, LastModifiedBy = p.LastModifiedBy, Category = p.Category, Keywords = p.Keywords, Description = p.Description };
                SetDocument(string.Join("\n", body.Descendants<Wp.Paragraph>().Select(para => para.InnerText)), null, properties);
            }
        }

        void SetDocument(string text, string rtf, DocumentProperties properties)
        {
            loading = true;
            if (rtf != null)
                SetRtf(ScaledRtf(rtf, ActiveView.ZoomFactor));
            else
            {
                Box.Text = text.Replace("\r\n", "\n").Replace('\r', '\n');
                if (ActiveView.ZoomFactor != 1) SetRtf(ScaledRtf(Box.Rtf, ActiveView.ZoomFactor));
            }
            Box.Select(0, 0);
            Box.ClearUndo();
            loading = false;
            Document = new Document(this) { DocumentProperties = properties };
            Modified = false;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
            ScheduleFormat();
        }

        void SetRtf(string rtf)
        {
            Box.Rtf = rtf;
            // The box reads the last paragraph's mark as one more line break.
            if (Box.Text.EndsWith("\n")) { Box.Select(Box.TextLength - 1, 1); Box.SelectedText = ""; }
        }

        /// <summary>The box draws no zoom of its own: the view's zoom scales the font sizes it shows.</summary>
        static string ScaledRtf(string rtf, float factor) =>
            factor == 1 ? rtf : Regex.Replace(rtf, @"\\fs(\d+)", m => @"\fs" + Math.Max(1, (int)Math.Round(int.Parse(m.Groups[1].Value) * factor)));

        internal void ScaleFonts(float factor)
        {
            int start = Box.SelectionStart, length = Box.SelectionLength;
            loading = true;
            SetRtf(ScaledRtf(Box.Rtf, factor));
            Box.Select(start, length);
            loading = false;
        }

        public void SaveDocument(string fileName, DocumentFormat format) => Save(fileName, format);

        /// <summary>False when writing failed and a handler took the exception.</summary>
        internal bool Save(string fileName, DocumentFormat format)
        {
            try
            {
                var paragraphs = Box.Text.Split('\n');
                switch (format)
                {
                    case DocumentFormat.PlainText:
                        File.WriteAllText(fileName, string.Join("\r\n", paragraphs));
                        break;
                    case DocumentFormat.Rtf:
                        // Mono's box writes a character outside ASCII as an escaped backslash and its hex code (\\'E9), not as \'E9.
                        File.WriteAllText(fileName, Regex.Replace(ScaledRtf(Box.Rtf, 1 / ActiveView.ZoomFactor), @"\\\\'([0-9A-F]{2})", @"\'$1"), Encoding.Default);
                        break;
                    case DocumentFormat.OpenXml:
                        SaveOpenXml(fileName, paragraphs);
                        break;
                    case DocumentFormat.Html:
                        File.WriteAllText(fileName, ToHtml(paragraphs));
                        break;
                    case DocumentFormat.Mht:
                        File.WriteAllText(fileName, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"; type=\"text/html\"\r\n\r\n--part\r\n" +
                            "Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: 8bit\r\n\r\n" + ToHtml(paragraphs) + "\r\n--part--\r\n");
                        break;
                    default:
                        throw new NotSupportedException("This editor cannot write " + format + " documents.");
                }
                return true;
            }
            catch (Exception e) when (RaiseUnhandledException(e)) { return false; }
        }

        void SaveOpenXml(string fileName, string[] paragraphs)
        {
            using (var document = WordprocessingDocument.Create(fileName, OpenXml.WordprocessingDocumentType.Document))
            {
                document.AddMainDocumentPart().Document = new Wp.Document(new Wp.Body(paragraphs.Select(text =>
                    new Wp.Paragraph(new Wp.Run(new Wp.Text(text) { Space = OpenXml.SpaceProcessingModeValues.Preserve })))));
                var d = Document.DocumentProperties;
                var p = document.PackageProperties;
                p.Title = d.Title; p.Subject = d.Subject; p.Creator = d.Creator; p.LastModifiedBy = d.LastModifiedBy;
                p.Category = d.Category; p.Keywords = d.Keywords; p.Description = d.Description;
                p.Modified = DateTime.UtcNow;
            }
        }

        string ToHtml(string[] paragraphs) =>
            "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n<title>" + WebUtility.HtmlEncode(Document.DocumentProperties.Title ?? "") + "</title>\r\n</head>\r\n<body>\r\n" +
            string.Concat(paragraphs.Select(p => "<p>" + (p.Length == 0 ? "&nbsp;" : WebUtility.HtmlEncode(p)) + "</p>\r\n")) + "</body>\r\n</html>\r\n";

        /// <summary>One PDF page per layout page, each row of it one line.</summary>
        public void ExportToPdf(string fileName)
        {
            try
            {
                PdfFonts.Register();
                // A control with no window (no message loop) has not laid its text out yet.
                if (!DocumentLayout.IsDocumentFormattingCompleted) DocumentLayout.Format(Box.Text);
                var pdf = new PdfSharp.Pdf.PdfDocument();
                pdf.Info.Title = Document.DocumentProperties.Title ?? "";
                var font = new PdfSharp.Drawing.XFont(PdfFonts.Family, 10);
                var text = Box.Text;
                for (int i = 0; i < DocumentLayout.GetPageCount(); i++)
                {
                    var page = pdf.AddPage();
                    page.Size = PdfSharp.PageSize.A4;
                    using (var graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page))
                    {
                        double y = 72;
                        foreach (var row in DocumentLayout.GetPage(i).Rows)
                        {
                            graphics.DrawString(text.Substring(row.Range.Start, row.Range.Length), font, PdfSharp.Drawing.XBrushes.Black, 72, y);
                            y += 15;
                        }
                    }
                }
                pdf.Save(fileName);
            }
            catch (Exception e) when (RaiseUnhandledException(e)) { }
        }

        /// <summary>True when a handler took the exception; false lets it go on to the caller.</summary>
        internal bool RaiseUnhandledException(Exception exception)
        {
            var args = new RichEditUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        internal void RaiseZoomChanged() => ZoomChanged?.Invoke(this, EventArgs.Empty);

        void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            UpdateUI?.Invoke(this, EventArgs.Empty);
        }

        void ScheduleFormat()
        {
            DocumentLayout.IsDocumentFormattingCompleted = false;
            if (formatPending || !IsHandleCreated) return;
            formatPending = true;
            BeginInvoke((MethodInvoker)Format);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DocumentLayout.IsDocumentFormattingCompleted) ScheduleFormat();
        }

        /// <summary>Lays the text out; the caret's page and row may have moved with it.</summary>
        void Format()
        {
            formatPending = false;
            if (IsDisposed) return;
            DocumentLayout.Format(Box.Text);
            DocumentLayout.RaiseDocumentFormatted(this);
            RaiseSelectionChanged();
        }

        /// <summary>Lines of the layout for printing and the print preview, page by page.</summary>
        internal System.Drawing.Printing.PrintDocument CreatePrintDocument()
        {
            var print = new System.Drawing.Printing.PrintDocument { DocumentName = Options.DocumentSaveOptions.CurrentFileName };
            int pageIndex = 0;
            print.BeginPrint += (s, e) => pageIndex = 0;
            print.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top;
                foreach (var row in DocumentLayout.GetPage(pageIndex).Rows)
                {
                    e.Graphics.DrawString(Box.Text.Substring(row.Range.Start, row.Range.Length), Box.Font, System.Drawing.Brushes.Black, e.MarginBounds.Left, y);
                    y += Box.Font.GetHeight(e.Graphics);
                }
                e.HasMorePages = ++pageIndex < DocumentLayout.GetPageCount();
            };
            return print;
        }
    }

    static class PdfFonts
    {
        internal const string Family = "DejaVu Sans";

        /// <summary>PDFsharp finds no fonts of its own here: every face comes from Debian's DejaVu Sans.</summary>
        internal static void Register()
        {
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new Resolver();
        }

        class Resolver : PdfSharp.Fonts.IFontResolver
        {
            public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new PdfSharp.Fonts.FontResolverInfo(Family);
            public byte[] GetFont(string faceName) => File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
        }
    }
}

