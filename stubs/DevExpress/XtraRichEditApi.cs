// Stand-in for DevExpress.XtraRichEdit.API.Native, .API.Layout, .Commands and .Services of the DevExpress WinForms
// suite: the document, its iterator and visitors, the page layout and its visitor, the commands behind the ribbon's
// items and the service that makes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentProperties
    {
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Creator { get; set; }
        public string LastModifiedBy { get; set; }
        public string Category { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
    }

    public class DocumentPosition
    {
        readonly int position;
        internal DocumentPosition(int position) { this.position = position; }
        public int ToInt() => position;
    }

    public class Document
    {
        readonly RichEditControl control;
        internal Document(RichEditControl control) { this.control = control; }
        public DocumentProperties DocumentProperties { get; internal set; } = new DocumentProperties();
        public DocumentPosition CaretPosition => new DocumentPosition(control.Box.SelectionStart);
        internal string Text => control.Box.Text;
    }

    public interface IDocumentVisitor
    {
        void Visit(DocumentText text);
    }

    /// <summary>
    /// Only plain text can be visited in this stub. The DevExpress base class also has empty
    /// virtual Visit overloads for paragraph ends, pictures, field parts and the other document
    /// elements.
    /// </summary>
    public abstract class DocumentVisitorBase : IDocumentVisitor
    {
        public virtual void Visit(DocumentText text) { }
    }

    public abstract class DocumentElementBase
    {
        public abstract void Accept(IDocumentVisitor visitor);
    }

    public class DocumentText : DocumentElementBase
    {
        internal DocumentText(string text) { Text = text; }
        public string Text { get; }
        public override void Accept(IDocumentVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Walks the document one paragraph's text at a time (the plain document has no fields to visit).</summary>
    public class DocumentIterator
    {
        readonly string[] paragraphs;
        int index = -1;
        /// <summary>
        /// The visitFieldResults argument is ignored, and each element is the whole text of one
        /// '\n'-separated line. The DevExpress iterator yields separate elements such as text runs,
        /// paragraph ends and pictures, and uses this flag to choose between visiting field codes
        /// and field results.
        /// </summary>
        public DocumentIterator(Document document, bool visitFieldResults) { paragraphs = document.Text.Split('\n'); }
        public DocumentElementBase Current { get; private set; }

        public bool MoveNext()
        {
            if (++index >= paragraphs.Length) return false;
            Current = new DocumentText(paragraphs[index]);
            return true;
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Layout
{
    public class FixedRange
    {
        internal FixedRange(int start, int length) { Start = start; Length = length; }
        public int Start { get; }
        public int Length { get; }
        /// <summary>A position at the row's end (before its line break) belongs to the row.</summary>
        public bool Contains(int position) => position >= Start && position <= Start + Length;
    }

    public class LayoutRow
    {
        internal LayoutRow(int start, int length) { Range = new FixedRange(start, length); }
        public FixedRange Range { get; }
    }

    public class LayoutPage
    {
        internal LayoutPage(int index, IList<LayoutRow> rows) { Index = index; Rows = rows; }
        public int Index { get; }
        internal IList<LayoutRow> Rows { get; }
    }

    public abstract class LayoutVisitor
    {
        /// <summary>
        /// This stub goes from a page straight to its rows. In DevExpress, the layout visitor
        /// descends through the page's areas and columns before it reaches rows.
        /// </summary>
        public void Visit(LayoutPage page)
        {
            foreach (var row in page.Rows) VisitRow(row);
        }

        protected virtual void VisitRow(LayoutRow row) { }
    }

    /// <summary>
    /// The plain print layout: each paragraph wraps at word ends into rows of at most CharsPerRow characters, and
    /// RowsPerPage rows fill an A4 page.
    /// </summary>
    public class DocumentLayout
    {
        internal const int CharsPerRow = 80, RowsPerPage = 46;
        List<LayoutRow> rows = new List<LayoutRow> { new LayoutRow(0, 0) };

        public event EventHandler DocumentFormatted;
        public bool IsDocumentFormattingCompleted { get; internal set; }
        public int GetPageCount() => (rows.Count + RowsPerPage - 1) / RowsPerPage;
        public LayoutPage GetPage(int pageIndex) => new LayoutPage(pageIndex, rows.Skip(pageIndex * RowsPerPage).Take(RowsPerPage).ToList());

        internal int GetPageIndex(int position)
        {
            int row = rows.FindIndex(r => r.Range.Contains(position));
            return (row < 0 ? rows.Count - 1 : row) / RowsPerPage;
        }

        internal void Format(string text)
        {
            var formatted = new List<LayoutRow>();
            int paragraphStart = 0;
            foreach (var paragraph in text.Split('\n'))
            {
                int start = 0;
                do
                {
                    int length = paragraph.Length - start;
                    if (length > CharsPerRow)
                    {
                        int lastSpace = paragraph.LastIndexOf(' ', start + CharsPerRow - 1, CharsPerRow);
                        length = lastSpace < start ? CharsPerRow : lastSpace + 1 - start;
                    }
                    formatted.Add(new LayoutRow(paragraphStart + start, length));
                    start += length;
                } while (start < paragraph.Length);
                paragraphStart += paragraph.Length + 1;
            }
            rows = formatted;
            IsDocumentFormattingCompleted = true;
        }

        internal void RaiseDocumentFormatted(object sender) => DocumentFormatted?.Invoke(sender, EventArgs.Empty);
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { Undo, Redo, FileSave, FileSaveAs, Print, PrintPreview, ShowDocumentPropertiesForm }

    public class CommandUIState
    {
        public bool Enabled { get; set; } = true;
    }

    /// <summary>A failure while executing goes to the control's UnhandledException event.</summary>
    public abstract class RichEditCommand
    {
        protected RichEditCommand(RichEditControl control) { Control = control; }
        public RichEditControl Control { get; }

        public void Execute()
        {
            try { ExecuteCore(); }
            catch (Exception e) when (Control.RaiseUnhandledException(e)) { }
        }

        public void UpdateUIState(CommandUIState state) => UpdateUIStateCore(state);
        protected abstract void ExecuteCore();
        protected virtual void UpdateUIStateCore(CommandUIState state) { }
    }

    /// <summary>Writes the document over its current file in its current format; enabled while it is modified.</summary>
    public class SaveDocumentCommand : RichEditCommand
    {
        public SaveDocumentCommand(RichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            var options = Control.Options.DocumentSaveOptions;
            if (string.IsNullOrEmpty(options.CurrentFileName))
                new SaveDocumentAsCommand(Control).Execute();
            else if (Control.Save(options.CurrentFileName, options.CurrentFormat))
                Control.Modified = false;
        }

        protected override void UpdateUIStateCore(CommandUIState state) => state.Enabled = Control.Modified;
    }

    public class SaveDocumentAsCommand : RichEditCommand
    {
        static readonly DocumentFormat[] formats = { DocumentFormat.OpenXml, DocumentFormat.Rtf, DocumentFormat.PlainText, DocumentFormat.Html };
        public SaveDocumentAsCommand(RichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            using (var dialog = new SaveFileDialog { Filter = "Word Document (*.docx)|*.docx|Rich Text Format (*.rtf)|*.rtf|Plain Text (*.txt)|*.txt|HTML (*.html)|*.html" })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                var format = formats[dialog.FilterIndex - 1];
                if (!Control.Save(dialog.FileName, format)) return;
                Control.Options.DocumentSaveOptions.CurrentFileName = dialog.FileName;
                Control.Options.DocumentSaveOptions.CurrentFormat = format;
                Control.Modified = false;
            }
        }
    }

    class UndoCommand : RichEditCommand
    {
        public UndoCommand(RichEditControl control) : base(control) { }
        protected override void ExecuteCore() => Control.Box.Undo();
        protected override void UpdateUIStateCore(CommandUIState state) => state.Enabled = Control.Box.CanUndo;
    }

    class RedoCommand : RichEditCommand
    {
        public RedoCommand(RichEditControl control) : base(control) { }
        protected override void ExecuteCore() => Control.Box.Redo();
        protected override void UpdateUIStateCore(CommandUIState state) => state.Enabled = Control.Box.CanRedo;
    }

    class PrintCommand : RichEditCommand
    {
        public PrintCommand(RichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            using (var dialog = new PrintDialog { Document = Control.CreatePrintDocument(), UseEXDialog = true })
                if (dialog.ShowDialog() == DialogResult.OK) dialog.Document.Print();
        }
    }

    class PrintPreviewCommand : RichEditCommand
    {
        public PrintPreviewCommand(RichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            using (var dialog = new PrintPreviewDialog { Document = Control.CreatePrintDocument() })
                dialog.ShowDialog(Control.FindForm());
        }
    }

    /// <summary>The document information (title, author...) in a property grid; an edit marks the document modified.</summary>
    class ShowDocumentPropertiesFormCommand : RichEditCommand
    {
        public ShowDocumentPropertiesFormCommand(RichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            using (var form = new Form { Text = "Document Properties", StartPosition = FormStartPosition.CenterParent, Width = 420, Height = 320 })
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = Control.Document.DocumentProperties, ToolbarVisible = false };
                grid.PropertyValueChanged += (s, e) => Control.Modified = true;
                form.Controls.Add(grid);
                form.ShowDialog(Control.FindForm());
            }
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        readonly RichEditControl control;
        public RichEditCommandFactoryService(RichEditControl control) { this.control = control; }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                case RichEditCommandId.Undo: return new UndoCommand(control);
                case RichEditCommandId.Redo: return new RedoCommand(control);
                case RichEditCommandId.FileSave: return new SaveDocumentCommand(control);
                case RichEditCommandId.FileSaveAs: return new SaveDocumentAsCommand(control);
                case RichEditCommandId.Print: return new PrintCommand(control);
                case RichEditCommandId.PrintPreview: return new PrintPreviewCommand(control);
                default: return new ShowDocumentPropertiesFormCommand(control);
            }
        }
    }
}
