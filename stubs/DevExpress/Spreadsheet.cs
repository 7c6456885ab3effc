// Stand-in for DevExpress.Spreadsheet (the workbook API) of the DevExpress WinForms suite: a workbook of sheets of
// cells, read from and written to CSV/text (own code), xlsx (ClosedXML) and xls (read only, ExcelDataReader),
// exported to HTML and to a plain PDF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ClosedXML.Excel;
using DevExpress.XtraSpreadsheet.Export;
using DocumentFormat.OpenXml.Packaging;
using ExcelDataReader;

namespace DevExpress.Spreadsheet
{
    /// <summary>
    /// Holds a workbook as named sheets whose non-empty cells sit in a dictionary keyed by
    /// zero-based row and column, with Set dropping a cell that has neither value nor formula. Load
    /// and Save choose a route by DocumentFormat. Comma or tab separated text goes through a
    /// quote-aware scanner and writer of its own. Xlsx goes through ClosedXML, with the document
    /// properties read from the Open XML package, and xls is read through ExcelDataReader. The HTML
    /// and PDF exports cover only the active sheet; for PDF, LayOutPages first places cell texts on
    /// A4 pages, then the PDF objects, cross-reference table and trailer are written by hand.
    /// </summary>
    public enum DocumentFormat { Undefined, Xlsx, Xls, Xlt, Xltx, Xltm, Xlsm, Csv, Text, OpenXml = Xlsx }

    public class DocumentProperties
    {
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Author { get; set; }
        public string LastModifiedBy { get; set; }
        public string Manager { get; set; }
        public string Category { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }
        public string ContentStatus { get; set; }
        public string DocumentRevision { get; set; }
        public string DocumentVersion { get; set; }
        public string Application { get; set; }
        public string Version { get; set; }
    }

    public interface IWorkbook
    {
        DocumentProperties DocumentProperties { get; }
        void ExportToHtml(string fileName, HtmlDocumentExporterOptions options);
    }

    /// <summary>A cell's value (string, double, bool, DateTime or TimeSpan) and the formula that gave it, if any.</summary>
    internal class Cell
    {
        public object Value;
        public string Formula;

        public string Text
        {
            get
            {
                switch (Value)
                {
                    case null: return "";
                    case bool b: return b ? "TRUE" : "FALSE";
                    case double d: return d.ToString("G15", CultureInfo.CurrentCulture);
                    case DateTime t: return t.TimeOfDay == TimeSpan.Zero ? t.ToShortDateString() : t.ToString("g");
                    default: return Convert.ToString(Value, CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>Typed value of entered or imported text: a number, TRUE/FALSE, else the text; null when empty.</summary>
        public static object Parse(string text, IFormatProvider culture)
        {
            if (string.IsNullOrEmpty(text)) return null;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out double d)) return d;
            if (bool.TryParse(text, out bool b)) return b;
            return text;
        }
    }

    /// <summary>A named sheet holding its non-empty cells by (row, column), both counted from 0.</summary>
    internal class Worksheet
    {
        public string Name;
        public readonly Dictionary<(int Row, int Column), Cell> Cells = new Dictionary<(int, int), Cell>();

        public int RowCount => Cells.Count == 0 ? 0 : Cells.Keys.Max(k => k.Row) + 1;
        public int ColumnCount => Cells.Count == 0 ? 0 : Cells.Keys.Max(k => k.Column) + 1;
        public Cell this[int row, int column] => Cells.TryGetValue((row, column), out Cell cell) ? cell : null;
        public string GetText(int row, int column) => this[row, column]?.Text ?? "";

        public void Set(int row, int column, Cell cell)
        {
            if (cell == null || cell.Value == null && cell.Formula == null) Cells.Remove((row, column));
            else Cells[(row, column)] = cell;
        }

        public List<string[]> GetTextRows() =>
            Enumerable.Range(0, RowCount).Select(r => Enumerable.Range(0, ColumnCount).Select(c => GetText(r, c)).ToArray()).ToList();
    }

    internal class Workbook : IWorkbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
        public int ActiveSheetIndex { get; set; }
        public Worksheet ActiveSheet => Worksheets[ActiveSheetIndex];
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

        public static Workbook CreateEmpty()
        {
            var workbook = new Workbook();
            workbook.Worksheets.Add(new Worksheet { Name = "Sheet1" });
            return workbook;
        }

        public static Workbook Load(string fileName, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Csv: return LoadDelimited(fileName, ',');
                case DocumentFormat.Text: return LoadDelimited(fileName, '\t');
                case DocumentFormat.Xls:
                case DocumentFormat.Xlt: return LoadXls(fileName);
                default: return LoadXlsx(fileName);
            }
        }

        public void Save(string fileName, DocumentFormat format)
        {
            switch (format)
            {
                case DocumentFormat.Csv: SaveDelimited(fileName, ','); break;
                case DocumentFormat.Text: SaveDelimited(fileName, '\t'); break;
                case DocumentFormat.Xls:
                // Saving to xls or xlt throws in this stub, while the DevExpress workbook can
                // write the Excel 97-2003 format.
                case DocumentFormat.Xlt: throw new NotSupportedException("Writing the Excel 97-2003 format is not available.");
                default: SaveXlsx(fileName); break;
            }
        }

        static Workbook LoadDelimited(string fileName, char separator)
        {
            var workbook = CreateEmpty();
            string text = File.ReadAllText(fileName);
            int row = 0, column = 0, i = 0;
            var field = new StringBuilder();
            bool quoted = false, any = false;
            void EndField()
            {
                workbook.ActiveSheet.Set(row, column, new Cell { Value = quoted ? (field.Length == 0 ? null : field.ToString()) : Cell.Parse(field.ToString(), CultureInfo.InvariantCulture) });
                field.Clear();
                quoted = false;
                column++;
            }
            while (i < text.Length)
            {
                char ch = text[i++];
                any = true;
                if (ch == '"' && field.Length == 0 && !quoted)
                {
                    quoted = true;
                    for (; i < text.Length && (text[i] != '"' || i + 1 < text.Length && text[i + 1] == '"'); i++)
                        field.Append(text[i] == '"' ? text[++i] : text[i]); // "" inside quotes is one quote
                    i++;
                }
                else if (ch == separator) EndField();
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && i < text.Length && text[i] == '\n') i++;
                    EndField();
                    row++;
                    column = 0;
                    any = false;
                }
                else field.Append(ch);
            }
            if (any) EndField();
            return workbook;
        }

        void SaveDelimited(string fileName, char separator)
        {
            var sheet = ActiveSheet;
            using (var writer = new StreamWriter(fileName, false, new UTF8Encoding(true)))
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    var fields = Enumerable.Range(0, sheet.ColumnCount).Select(c =>
                    {
                        object value = sheet[r, c]?.Value;
                        string text = value is double d ? d.ToString("R", CultureInfo.InvariantCulture)
                            : value is DateTime t ? t.ToString(t.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                            : sheet.GetText(r, c);
                        return text.IndexOfAny(new[] { separator, '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
                    });
                    writer.Write(string.Join(separator.ToString(), fields) + "\r\n");
                }
        }

        static Workbook LoadXlsx(string fileName)
        {
            var workbook = new Workbook();
            using (var xl = new XLWorkbook(fileName))
            {
                foreach (var ws in xl.Worksheets)
                {
                    var sheet = new Worksheet { Name = ws.Name };
                    foreach (var xc in ws.CellsUsed())
                    {
                        XLCellValue value;
                        try { value = xc.Value; }
                        catch (Exception) { value = xc.CachedValue; }
                        object v = value.IsBlank ? null : value.IsBoolean ? value.GetBoolean() : value.IsNumber ? value.GetNumber()
                            : value.IsDateTime ? value.GetDateTime() : value.IsTimeSpan ? (object)value.GetTimeSpan() : value.ToString();
                        sheet.Set(xc.Address.RowNumber - 1, xc.Address.ColumnNumber - 1, new Cell { Value = v, Formula = xc.HasFormula ? xc.FormulaA1 : null });
                    }
                    if (ws.TabActive) workbook.ActiveSheetIndex = workbook.Worksheets.Count;
                    workbook.Worksheets.Add(sheet);
                }
            }
            if (workbook.Worksheets.Count == 0)
                workbook.Worksheets.Add(new Worksheet { Name = "Sheet1" });
            using (var package = SpreadsheetDocument.Open(fileName, false))
            {
                var core = package.PackageProperties;
                var app = package.ExtendedFilePropertiesPart?.Properties;
                var p = workbook.DocumentProperties;
                p.Title = core.Title; p.Subject = core.Subject; p.Author = core.Creator; p.LastModifiedBy = core.LastModifiedBy;
                p.Category = core.Category; p.Keywords = core.Keywords; p.Description = core.Description; p.ContentStatus = core.ContentStatus;
                p.DocumentRevision = core.Revision; p.DocumentVersion = core.Version;
                p.Manager = app?.Manager?.Text; p.Application = app?.Application?.Text; p.Version = app?.ApplicationVersion?.Text;
            }
            return workbook;
        }

        void SaveXlsx(string fileName)
        {
            using (var xl = new XLWorkbook())
            {
                foreach (var sheet in Worksheets)
                {
                    var ws = xl.AddWorksheet(sheet.Name);
                    foreach (var entry in sheet.Cells)
                    {
                        var xc = ws.Cell(entry.Key.Row + 1, entry.Key.Column + 1);
                        object v = entry.Value.Value;
                        xc.Value = v is double d ? d : v is bool b ? b : v is DateTime t ? t : v is TimeSpan s ? s : (XLCellValue)Convert.ToString(v, CultureInfo.InvariantCulture);
                        if (entry.Value.Formula != null) xc.FormulaA1 = entry.Value.Formula;
                    }
                }
                xl.Worksheet(ActiveSheetIndex + 1).SetTabActive();
                var p = DocumentProperties;
                xl.Properties.Title = p.Title; xl.Properties.Subject = p.Subject; xl.Properties.Author = p.Author;
                xl.Properties.LastModifiedBy = p.LastModifiedBy; xl.Properties.Manager = p.Manager; xl.Properties.Category = p.Category;
                xl.Properties.Keywords = p.Keywords; xl.Properties.Comments = p.Description; xl.Properties.Status = p.ContentStatus;
                xl.SaveAs(fileName);
            }
        }

        static Workbook LoadXls(string fileName)
        {
            var workbook = new Workbook();
            using (var stream = File.OpenRead(fileName))
            using (var reader = ExcelReaderFactory.CreateBinaryReader(stream))
                do
                {
                    var sheet = new Worksheet { Name = reader.Name };
                    for (int r = 0; reader.Read(); r++)
                        for (int c = 0; c < reader.FieldCount; c++)
                        {
                            object v = reader.GetValue(c);
                            sheet.Set(r, c, new Cell { Value = v is int || v is long || v is float || v is decimal ? Convert.ToDouble(v) : v });
                        }
                    workbook.Worksheets.Add(sheet);
                } while (reader.NextResult());
            return workbook;
        }

        public void ExportToHtml(string fileName, HtmlDocumentExporterOptions options)
        {
            // The page is a plain bordered table of the active sheet's cell texts, with numbers
            // right-aligned; the cell formatting that the DevExpress HTML export carries over is
            // not written here.
            var sheet = ActiveSheet;
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"").Append(options.Encoding.WebName).Append("\">\r\n<title>")
                .Append(WebUtility.HtmlEncode(sheet.Name)).Append("</title>\r\n<style>\r\ntable { border-collapse: collapse; font-family: Calibri, Arial, sans-serif; font-size: 11pt; }\r\n")
                .Append("td { border: 1px solid #d4d4d4; padding: 2px 6px; }\r\ntd.n { text-align: right; }\r\n</style>\r\n</head>\r\n<body>\r\n<table>\r\n");
            for (int r = 0; r < sheet.RowCount; r++)
            {
                html.Append("<tr>");
                for (int c = 0; c < sheet.ColumnCount; c++)
                    html.Append(sheet[r, c]?.Value is double ? "<td class=\"n\">" : "<td>").Append(WebUtility.HtmlEncode(sheet.GetText(r, c))).Append("</td>");
                html.Append("</tr>\r\n");
            }
            html.Append("</table>\r\n</body>\r\n</html>\r\n");
            File.WriteAllText(fileName, html.ToString(), options.Encoding);
        }

        /// <summary>The active sheet laid out as text on A4 pages: per page, each text with its left and top in points.</summary>
        public List<List<(float X, float Y, string Text)>> LayOutPages(float fontSize, float charWidth)
        {
            const float pageWidth = 595, pageHeight = 842, margin = 36;
            var rows = ActiveSheet.GetTextRows();
            var widths = Enumerable.Range(0, rows.Count == 0 ? 0 : rows[0].Length).Select(c => Math.Min(40, Math.Max(1, rows.Max(r => r[c].Length)))).ToList();
            var pages = new List<List<(float, float, string)>>();
            float lineHeight = fontSize * 1.3f;
            int linesPerPage = (int)((pageHeight - 2 * margin) / lineHeight);
            if (rows.Count == 0) pages.Add(new List<(float, float, string)>());
            for (int r = 0; r < rows.Count; r++)
            {
                if (r % linesPerPage == 0) pages.Add(new List<(float, float, string)>());
                float x = margin, y = margin + (r % linesPerPage) * lineHeight;
                for (int c = 0; c < widths.Count && x < pageWidth - margin; c++)
                {
                    int room = Math.Min(widths[c], (int)((pageWidth - margin - x) / charWidth));
                    string text = rows[r][c].Length > room ? rows[r][c].Substring(0, room) : rows[r][c];
                    if (text.Length > 0) pages[pages.Count - 1].Add((x, y, text));
                    x += (widths[c] + 2) * charWidth;
                }
            }
            return pages;
        }

        /// <summary>Writes the laid-out pages as a PDF in the standard Courier font.</summary>
        public void ExportToPdf(string fileName)
        {
            // Pages hold only monospaced Courier text cut to column widths, without the cell
            // formatting, borders or fonts that the DevExpress PDF export renders; any character
            // above 255 becomes '?'.
            const float fontSize = 9;
            var pages = LayOutPages(fontSize, fontSize * 0.6f);
            var latin1 = Encoding.GetEncoding(28591);
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT\n/F1 " + fontSize.ToString(CultureInfo.InvariantCulture) + " Tf\n");
                foreach (var (x, y, text) in page)
                {
                    string escaped = new string(text.Select(ch => ch > 255 ? '?' : ch).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                    content.AppendFormat(CultureInfo.InvariantCulture, "1 0 0 1 {0:0.##} {1:0.##} Tm ({2}) Tj\n", x, 842 - y - fontSize, escaped);
                }
                content.Append("ET");
                objects.Add("<< /Length " + latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";
            using (var stream = new MemoryStream())
            {
                void Write(string s) { var bytes = latin1.GetBytes(s); stream.Write(bytes, 0, bytes.Length); }
                Write("%PDF-1.4\n");
                var offsets = new List<long>();
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    Write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                long xref = stream.Position;
                Write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
                Write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }
    }
}
