// Stand-in for DevExpress.XtraSpreadsheet of the DevExpress WinForms suite: a SpreadsheetControl showing the
// workbook's sheets in a DataGridView (cells edited in place, undo/redo), its options, load/save/export calls and
// events, and the command service through which its commands (save, save as, print ...) are made.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;

namespace DevExpress.XtraSpreadsheet
{
    using DevExpress.Spreadsheet; // inside, so that its DocumentFormat wins over the OpenXml package's namespace

    public class SpreadsheetInvalidFormatExceptionEventArgs : EventArgs
    {
        public SpreadsheetInvalidFormatExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public class SpreadsheetUnhandledExceptionEventArgs : EventArgs
    {
        public SpreadsheetUnhandledExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public class SpreadsheetBehaviorOptions
    {
        /// <summary>True: the grid takes the dark colours when the application skin is "Dark".</summary>
        public bool UseSkinColors { get; set; } = true;
    }

    public class SpreadsheetSaveOptions
    {
        /// <summary>Where and how the Save command writes the document.</summary>
        public string CurrentFileName { get; set; } = "";
        public DocumentFormat CurrentFormat { get; set; } = DocumentFormat.Xlsx;
    }

    public class SpreadsheetControlOptions
    {
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
        public SpreadsheetSaveOptions Save { get; } = new SpreadsheetSaveOptions();
    }

    public class SpreadsheetControl : UserControl
    {
        readonly DataGridView grid;
        readonly ToolStrip sheetTabs;
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        readonly Stack<(Worksheet Sheet, int Row, int Column, Cell Before, Cell After)> undo = new Stack<(Worksheet, int, int, Cell, Cell)>(), redo = new Stack<(Worksheet, int, int, Cell, Cell)>();
        readonly Dictionary<Keys, SpreadsheetCommandId> shortcuts = new Dictionary<Keys, SpreadsheetCommandId>
        {
            { Keys.Control | Keys.N, SpreadsheetCommandId.FileNew }, { Keys.Control | Keys.S, SpreadsheetCommandId.FileSave },
            { Keys.Control | Keys.Z, SpreadsheetCommandId.Undo }, { Keys.Control | Keys.Y, SpreadsheetCommandId.Redo },
            { Keys.Control | Keys.P, SpreadsheetCommandId.Print },
        };
        Workbook document;
        bool modified;

        public SpreadsheetControl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.CellSelect, RowHeadersWidth = 56,
                BackgroundColor = SystemColors.Window, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
            };
            grid.CellValueNeeded += (s, e) => e.Value = document.ActiveSheet.GetText(e.RowIndex, e.ColumnIndex);
            grid.CellValuePushed += (s, e) => SetCell(document.ActiveSheet, e.RowIndex, e.ColumnIndex, new Cell { Value = Cell.Parse(e.Value as string, CultureInfo.CurrentCulture) });
            grid.CellFormatting += (s, e) =>
            {
                if (document.ActiveSheet[e.RowIndex, e.ColumnIndex]?.Value is double) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            };
            grid.RowPostPaint += (s, e) => TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), grid.Font,
                new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height), grid.RowHeadersDefaultCellStyle.ForeColor);
            grid.SelectionChanged += (s, e) => OnUpdateUI();
            grid.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Delete) return;
                foreach (DataGridViewCell cell in grid.SelectedCells)
                    SetCell(document.ActiveSheet, cell.RowIndex, cell.ColumnIndex, null);
                grid.Invalidate();
            };
            sheetTabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            Controls.Add(grid);
            Controls.Add(sheetTabs);
            services[typeof(ISpreadsheetCommandFactoryService)] = new SpreadsheetCommandFactoryService(this);
            SetDocument(Workbook.CreateEmpty());
        }

        public IWorkbook Document => document;
        public SpreadsheetControlOptions Options { get; } = new SpreadsheetControlOptions();
        public bool Modified { get => modified; set { modified = value; OnUpdateUI(); } }

        public event EventHandler DocumentLoaded;
        public event EventHandler ContentChanged;
        public event EventHandler UpdateUI;
        public event EventHandler<SpreadsheetInvalidFormatExceptionEventArgs> InvalidFormatException;
        public event EventHandler<SpreadsheetUnhandledExceptionEventArgs> UnhandledException;

        public T GetService<T>() where T : class => services.TryGetValue(typeof(T), out object service) ? (T)service : null;
        public void ReplaceService<T>(T service) where T : class => services[typeof(T)] = service;
        public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id) => GetService<ISpreadsheetCommandFactoryService>().CreateCommand(id);

        public void RemoveShortcutKey(Keys key, Keys modifier) => shortcuts.Remove(key | modifier);

        /// <summary>A format the file does not fit raises InvalidFormatException, a file that can't be read
        /// UnhandledException; either leaves an empty workbook. Success raises DocumentLoaded.</summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            try
            {
                SetDocument(Workbook.Load(fileName, format));
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException || ex is UnauthorizedAccessException)
            {
                SetDocument(Workbook.CreateEmpty());
                if (!ReportUnhandled(ex)) throw;
                return;
            }
            catch (Exception ex)
            {
                SetDocument(Workbook.CreateEmpty());
                InvalidFormatException?.Invoke(this, new SpreadsheetInvalidFormatExceptionEventArgs(ex));
                return;
            }
            Options.Save.CurrentFileName = fileName;
            Options.Save.CurrentFormat = format;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the document; it stays Modified (Save clears that). Errors go to UnhandledException.</summary>
        public void SaveDocument(string fileName, DocumentFormat format) => TryRun(() => document.Save(fileName, format));

        public void ExportToPdf(string fileName) => TryRun(() => document.ExportToPdf(fileName));

        bool TryRun(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                if (!ReportUnhandled(ex)) throw;
                return false;
            }
        }

        bool ReportUnhandled(Exception ex)
        {
            var args = new SpreadsheetUnhandledExceptionEventArgs(ex);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        void SetDocument(Workbook workbook)
        {
            document = workbook;
            undo.Clear();
            redo.Clear();
            sheetTabs.Items.Clear();
            for (int i = 0; i < workbook.Worksheets.Count; i++)
            {
                int index = i;
                sheetTabs.Items.Add(new ToolStripButton(workbook.Worksheets[i].Name, null, (s, e) => { document.ActiveSheetIndex = index; ShowSheet(); }));
            }
            ShowSheet();
            Modified = false;
        }

        void ShowSheet()
        {
            var sheet = document.ActiveSheet;
            for (int i = 0; i < sheetTabs.Items.Count; i++)
                ((ToolStripButton)sheetTabs.Items[i]).Checked = i == document.ActiveSheetIndex;
            grid.RowCount = 0;
            grid.ColumnCount = Math.Max(26, sheet.ColumnCount + 1);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.HeaderText = ColumnName(column.Index);
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Width = 80;
            }
            grid.RowCount = Math.Max(100, sheet.RowCount + 1);
            grid.Invalidate();
        }

        static string ColumnName(int index) => (index >= 26 ? ColumnName(index / 26 - 1) : "") + (char)('A' + index % 26);

        void SetCell(Worksheet sheet, int row, int column, Cell cell, bool record = true)
        {
            Cell before = sheet[row, column];
            if ((before?.Text ?? "") == (cell?.Text ?? "") && before?.Formula == cell?.Formula) return;
            sheet.Set(row, column, cell);
            if (record)
            {
                undo.Push((sheet, row, column, before, cell));
                redo.Clear();
            }
            if (sheet == document.ActiveSheet)
            {
                if (row + 1 >= grid.RowCount) grid.RowCount = row + 2;
                if (column + 1 >= grid.ColumnCount) ShowSheet();
            }
            modified = true;
            ContentChanged?.Invoke(this, EventArgs.Empty);
            OnUpdateUI();
        }

        void UndoRedo(Stack<(Worksheet Sheet, int Row, int Column, Cell Before, Cell After)> from, Stack<(Worksheet, int, int, Cell, Cell)> to, bool isUndo)
        {
            if (from.Count == 0) return;
            var step = from.Pop();
            SetCell(step.Sheet, step.Row, step.Column, isUndo ? step.Before : step.After, false);
            to.Push(step);
            grid.Invalidate();
        }

        void OnUpdateUI() => UpdateUI?.Invoke(this, EventArgs.Empty);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Here only the skin named "Dark" gives dark colours, and only when the handle is
            // created. DevExpress paints the control from whichever skin is active and repaints it
            // when the skin changes.
            bool dark = Options.Behavior.UseSkinColors && UserLookAndFeel.Default.SkinName == "Dark";
            grid.DefaultCellStyle.BackColor = grid.BackgroundColor = dark ? Color.FromArgb(45, 45, 48) : SystemColors.Window;
            grid.DefaultCellStyle.ForeColor = dark ? Color.Gainsboro : SystemColors.WindowText;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!grid.IsCurrentCellInEditMode && shortcuts.TryGetValue(keyData, out SpreadsheetCommandId id))
            {
                CreateCommand(id).Execute();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal bool IsCommandEnabled(SpreadsheetCommandId id) =>
            id == SpreadsheetCommandId.FileSave ? Modified : id == SpreadsheetCommandId.Undo ? undo.Count > 0 : id == SpreadsheetCommandId.Redo ? redo.Count > 0 : true;

        internal void ExecuteCommand(SpreadsheetCommandId id)
        {
            switch (id)
            {
                case SpreadsheetCommandId.FileNew:
                    SetDocument(Workbook.CreateEmpty());
                    Options.Save.CurrentFileName = "";
                    break;
                case SpreadsheetCommandId.FileSave:
                    if (string.IsNullOrEmpty(Options.Save.CurrentFileName))
                        CreateCommand(SpreadsheetCommandId.FileSaveAs).Execute();
                    else if (TryRun(() => document.Save(Options.Save.CurrentFileName, Options.Save.CurrentFormat)))
                        Modified = false;
                    break;
                case SpreadsheetCommandId.FileSaveAs:
                    using (var dialog = new SaveFileDialog { Filter = "Excel Workbook (*.xlsx)|*.xlsx|CSV (*.csv)|*.csv|Text (*.txt)|*.txt", FileName = Options.Save.CurrentFileName })
                    {
                        var format = new[] { DocumentFormat.Xlsx, DocumentFormat.Csv, DocumentFormat.Text };
                        if (dialog.ShowDialog(this) == DialogResult.OK && TryRun(() => document.Save(dialog.FileName, format[dialog.FilterIndex - 1])))
                        {
                            Options.Save.CurrentFileName = dialog.FileName;
                            Options.Save.CurrentFormat = format[dialog.FilterIndex - 1];
                            Modified = false;
                        }
                    }
                    break;
                case SpreadsheetCommandId.Undo: UndoRedo(undo, redo, true); break;
                case SpreadsheetCommandId.Redo: UndoRedo(redo, undo, false); break;
                case SpreadsheetCommandId.Print:
                case SpreadsheetCommandId.PrintPreview:
                    using (var printDocument = CreatePrintDocument())
                    {
                        if (id == SpreadsheetCommandId.PrintPreview)
                            using (var preview = new PrintPreviewDialog { Document = printDocument })
                                preview.ShowDialog(this);
                        else
                            using (var dialog = new PrintDialog { Document = printDocument })
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                    printDocument.Print();
                    }
                    break;
                case SpreadsheetCommandId.ShowDocumentProperties:
                    using (var form = new Form { Text = "Document Properties", Size = new Size(420, 440), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
                    {
                        var properties = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = document.DocumentProperties, ToolbarVisible = false };
                        properties.PropertyValueChanged += (s, e) => Modified = true;
                        form.Controls.Add(properties);
                        form.ShowDialog(this);
                    }
                    break;
            }
        }

        PrintDocument CreatePrintDocument()
        {
            var font = new Font(FontFamily.GenericMonospace, 9);
            var pages = document.LayOutPages(9, 9 * 0.6f);
            int next = 0;
            var printDocument = new PrintDocument { DocumentName = Path.GetFileName(Options.Save.CurrentFileName) };
            printDocument.BeginPrint += (s, e) => next = 0;
            printDocument.PrintPage += (s, e) =>
            {
                // Page layout is in points; the printer's graphics are in hundredths of an inch.
                foreach (var (x, y, text) in pages[next])
                    e.Graphics.DrawString(text, font, Brushes.Black, x * 100 / 72, y * 100 / 72);
                e.HasMorePages = ++next < pages.Count;
            };
            printDocument.Disposed += (s, e) => font.Dispose();
            return printDocument;
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Export
{
    public class HtmlDocumentExporterOptions
    {
        public Html.CssPropertiesExportType CssPropertiesExportType { get; set; }
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }
}

namespace DevExpress.XtraSpreadsheet.Export.Html
{
    /// <summary>Style: the cell styles go to a style block in the page's head.</summary>
    public enum CssPropertiesExportType { Style }
}

namespace DevExpress.XtraSpreadsheet.Services
{
    /// <summary>Makes the control's commands; replace it (SpreadsheetControl.ReplaceService) to change what a command does.</summary>
    public interface ISpreadsheetCommandFactoryService
    {
        SpreadsheetCommand CreateCommand(SpreadsheetCommandId id);
    }

    class SpreadsheetCommandFactoryService : ISpreadsheetCommandFactoryService
    {
        readonly SpreadsheetControl control;
        public SpreadsheetCommandFactoryService(SpreadsheetControl control) { this.control = control; }
        public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id) => new SpreadsheetCommand(control, id);
    }
}

namespace DevExpress.XtraSpreadsheet.Commands
{
    public enum SpreadsheetCommandId { FileNew, FileSave, FileSaveAs, Undo, Redo, Print, PrintPreview, ShowDocumentProperties }

    public class CommandUIState
    {
        public bool Enabled { get; set; }
    }

    /// <summary>One of the control's commands; Execute runs it, UpdateUIState tells whether it is enabled now.</summary>
    public class SpreadsheetCommand
    {
        public SpreadsheetCommand(SpreadsheetControl control, SpreadsheetCommandId id) { Control = control; Id = id; }
        public SpreadsheetControl Control { get; }
        public SpreadsheetCommandId Id { get; }
        public virtual void Execute() => Control.ExecuteCommand(Id);
        public virtual void UpdateUIState(CommandUIState state) => state.Enabled = Control.IsCommandEnabled(Id);
    }
}

namespace DevExpress.XtraSpreadsheet.UI
{
    using System.ComponentModel;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;

    /// <summary>A bar button bound to one of the spreadsheet's commands by a SpreadsheetBarController.</summary>
    public class SpreadsheetCommandBarButtonItem : BarButtonItem
    {
        protected SpreadsheetCommandBarButtonItem(SpreadsheetCommandId commandId, string caption)
        {
            CommandId = commandId;
            Caption = caption;
        }

        public SpreadsheetCommandId CommandId { get; }
    }

    public class UndoItem : SpreadsheetCommandBarButtonItem { public UndoItem() : base(SpreadsheetCommandId.Undo, "Undo") { } }
    public class RedoItem : SpreadsheetCommandBarButtonItem { public RedoItem() : base(SpreadsheetCommandId.Redo, "Redo") { } }
    public class FileSaveItem : SpreadsheetCommandBarButtonItem { public FileSaveItem() : base(SpreadsheetCommandId.FileSave, "Save") { } }
    public class FileSaveAsItem : SpreadsheetCommandBarButtonItem { public FileSaveAsItem() : base(SpreadsheetCommandId.FileSaveAs, "Save As") { } }
    public class PrintItem : SpreadsheetCommandBarButtonItem { public PrintItem() : base(SpreadsheetCommandId.Print, "Print") { } }
    public class PrintPreviewItem : SpreadsheetCommandBarButtonItem { public PrintPreviewItem() : base(SpreadsheetCommandId.PrintPreview, "Print Preview") { } }
    public class ShowDocumentPropertiesFormItem : SpreadsheetCommandBarButtonItem { public ShowDocumentPropertiesFormItem() : base(SpreadsheetCommandId.ShowDocumentProperties, "Document Properties") { } }

    /// <summary>Contextual pages shown while the selection is in a table, chart or pivot table; this workbook
    /// model has none of these, so their pages stay hidden.</summary>
    public class TableToolsRibbonPageCategory : RibbonPageCategory { }
    public class ChartToolsRibbonPageCategory : RibbonPageCategory { }
    public class PivotTableToolsRibbonPageCategory : RibbonPageCategory { }

    /// <summary>Runs its items' commands on the control when clicked and sets their Enabled on each UpdateUI.</summary>
    public class SpreadsheetBarController : Component
    {
        SpreadsheetControl control;

        public SpreadsheetBarController(IContainer container) { container.Add(this); }

        public List<SpreadsheetCommandBarButtonItem> BarItems { get; } = new List<SpreadsheetCommandBarButtonItem>();

        public SpreadsheetControl Control
        {
            get => control;
            set
            {
                control = value;
                foreach (var item in BarItems)
                    item.ItemClick += (s, e) => control.CreateCommand(item.CommandId).Execute();
                control.UpdateUI += (s, e) => UpdateItems();
                UpdateItems();
            }
        }

        void UpdateItems()
        {
            foreach (var item in BarItems)
            {
                var state = new CommandUIState();
                control.CreateCommand(item.CommandId).UpdateUIState(state);
                item.Enabled = state.Enabled;
            }
        }
    }
}
