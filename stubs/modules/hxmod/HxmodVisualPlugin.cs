// Stand-in for the native hex viewer module (lib\hxmod.dll): shows a file as a hex dump (offset, bytes, ASCII)
// or as text, finds text in it and reports its state to the host as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace hxmod
{
    /// <summary>
    /// Draws only the lines in view, so large files stay cheap; the hex view holds the file's bytes one char each.
    /// </summary>
    public class HxmodVisualPlugin : UserControl, IHYCrossPlatformVisualPlugin, IHxmod
    {
        const int BytesPerLine = 16;
        const int HexColumn = 10;
        const int AsciiColumn = 61;
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        IHxmodHost host;
        bool textMode;
        string content = "";
        int[] lineStarts = { 0 };
        int selStart, selLength;
        readonly float charWidth;
        readonly int lineHeight;

        public HxmodVisualPlugin()
        {
            Font = new Font(FontFamily.GenericMonospace, 9f);
            BackColor = SystemColors.Window;
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            Size size = TextRenderer.MeasureText(new string('0', 100), Font, Size.Empty, TextFormatFlags.NoPadding);
            charWidth = size.Width / 100f;
            lineHeight = size.Height;
        }

        /// <summary>
        /// The lines the view shows now.
        /// </summary>
        public override string Text
        {
            get
            {
                int first = -AutoScrollPosition.Y / lineHeight;
                int last = Math.Min(LineCount, first + ClientSize.Height / lineHeight + 1);
                return string.Join("\n", Enumerable.Range(first, Math.Max(0, last - first)).Select(Line));
            }
            // A value set here is discarded, unlike a WinForms Control, which stores its Text.
            set { }
        }

        int LineCount => textMode ? lineStarts.Length : (content.Length + BytesPerLine - 1) / BytesPerLine;

        int LineStart(int line) => textMode ? lineStarts[line] : line * BytesPerLine;

        int LineEnd(int line) => textMode ? (line + 1 < lineStarts.Length ? lineStarts[line + 1] : content.Length) : Math.Min(content.Length, (line + 1) * BytesPerLine);

        int LineOf(int index)
        {
            if (!textMode)
                return index / BytesPerLine;
            int i = Array.BinarySearch(lineStarts, index);
            return i >= 0 ? i : ~i - 1;
        }

        /// <summary>
        /// Column of the index's cell in its line: the hex digits in the hex view.
        /// </summary>
        int ColumnOf(int index, int line)
        {
            int k = index - LineStart(line);
            return textMode ? k : HexColumn + 3 * k + k / 8;
        }

        string Line(int line)
        {
            int start = LineStart(line), end = LineEnd(line);
            if (textMode)
            {
                // The line break is not shown.
                while (end > start && (content[end - 1] == '\n' || content[end - 1] == '\r'))
                    end--;
                char[] chars = content.ToCharArray(start, end - start);
                for (int i = 0; i < chars.Length; i++)
                    if (char.IsControl(chars[i]))
                        chars[i] = ' ';
                return new string(chars);
            }
            var hex = new StringBuilder(start.ToString("X8") + " ");
            var ascii = new StringBuilder();
            for (int k = 0; k < BytesPerLine; k++)
            {
                if (k == 8)
                    hex.Append(' ');
                if (start + k < end)
                {
                    char c = content[start + k];
                    hex.Append(' ').Append(((int)c).ToString("X2"));
                    ascii.Append(c >= 0x20 && c < 0x7F ? c : '.');
                }
                else
                    hex.Append("   ");
            }
            return hex + "  |" + ascii + "|";
        }

        public void SetHost(IHxmodHost hxmodHost)
        {
            host = hxmodHost;
        }

        public void OpenFile(string filePath, bool textMode)
        {
            content = textMode ? File.ReadAllText(filePath) : Latin1.GetString(File.ReadAllBytes(filePath));
            this.textMode = textMode;
            selStart = selLength = 0;
            int width = AsciiColumn + BytesPerLine + 1;
            if (textMode)
            {
                var starts = new List<int> { 0 };
                for (int i = 0; i < content.Length; i++)
                    if (content[i] == '\n')
                        starts.Add(i + 1);
                lineStarts = starts.ToArray();
                width = Enumerable.Range(0, LineCount).Max(l => LineEnd(l) - LineStart(l));
            }
            AutoScrollMinSize = new Size((int)Math.Ceiling(width * charWidth), LineCount * lineHeight);
            AutoScrollPosition = Point.Empty;
            Invalidate();
            report(textMode ? LineCount.ToString("N0") + " lines" : content.Length.ToString("N0") + " bytes");
        }

        /// <summary>
        /// Selects the next (or previous) match after the selection, ignoring case; the hex view looks for the
        /// text's UTF-8 bytes. With no match the selection is dropped, so the next search starts over.
        /// </summary>
        public void FindNext(string searchString, bool searchBackward)
        {
            if (string.IsNullOrEmpty(searchString))
                return;
            string pattern = textMode ? searchString : Latin1.GetString(Encoding.UTF8.GetBytes(searchString));
            int found;
            if (searchBackward)
            {
                int from = Math.Min((selLength > 0 ? selStart : content.Length) + pattern.Length - 2, content.Length - 1);
                found = from < 0 ? -1 : content.LastIndexOf(pattern, from, StringComparison.OrdinalIgnoreCase);
            }
            else
                found = content.IndexOf(pattern, selLength > 0 ? selStart + selLength : 0, StringComparison.OrdinalIgnoreCase);

            if (found < 0)
            {
                selLength = 0;
                Invalidate();
                report("No match for \"" + searchString + "\"");
                return;
            }
            selStart = found;
            selLength = pattern.Length;
            int line = LineOf(found);
            var at = new Rectangle((int)(ColumnOf(found, line) * charWidth), line * lineHeight, (int)charWidth, lineHeight);
            var view = new Rectangle(-AutoScrollPosition.X, -AutoScrollPosition.Y, ClientSize.Width, ClientSize.Height);
            if (!view.Contains(at))
                AutoScrollPosition = new Point(Math.Max(0, at.X - view.Width / 3), Math.Max(0, at.Y - view.Height / 3));
            Invalidate();
            report(textMode ? "Match at line " + (line + 1) + ", column " + (found - LineStart(line) + 1) : "Match at offset 0x" + found.ToString("X8"));
        }

        void report(string msg)
        {
            host?.OnStateUpdated(msg);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int first = -AutoScrollPosition.Y / lineHeight;
            int last = Math.Min(LineCount, first + ClientSize.Height / lineHeight + 2);
            for (int line = first; line < last; line++)
            {
                int y = line * lineHeight + AutoScrollPosition.Y;
                for (int i = Math.Max(selStart, LineStart(line)); i < Math.Min(selStart + selLength, LineEnd(line)); i++)
                {
                    mark(e.Graphics, ColumnOf(i, line), textMode ? 1 : 2, y);
                    if (!textMode)
                        mark(e.Graphics, AsciiColumn + i - LineStart(line), 1, y);
                }
                // Zero-width non-joiners between the chars keep the font from shaping ligatures (fi, ff), which
                // would pull the rest of the line off the column grid the selection is marked on.
                TextRenderer.DrawText(e.Graphics, string.Join("\u200C", Line(line).ToCharArray()), Font, new Point(AutoScrollPosition.X, y), ForeColor, TextFormatFlags.NoPadding);
            }
        }

        void mark(Graphics g, int column, int width, int y)
        {
            g.FillRectangle(Brushes.Yellow, AutoScrollPosition.X + column * charWidth, y, width * charWidth, lineHeight);
        }
    }
}
