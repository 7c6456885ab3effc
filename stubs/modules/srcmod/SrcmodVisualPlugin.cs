// Stand-in for the native source editor module (lib\srcmod.dll, plug-in "SrcmodVisualPlugin"): a plain text editor
// with a line-number gutter, a find prompt and HTML/RTF export. It highlights nothing; the syntax tree is a plain
// panel beside the text, and the ruler and code folding options are kept but draw nothing. Undo and redo keep their own
// history of edits (Mono's text box undo loses characters).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace srcmod
{
    public class SrcmodVisualPlugin : UserControl, IHYCrossPlatformVisualPlugin, ISrcmod
    {
        readonly RichTextBox editor = new RichTextBox
        {
            Name = "editor", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, AcceptsTab = true, WordWrap = false,
            DetectUrls = false, HideSelection = false, Font = new Font(FontFamily.GenericMonospace, 10f)
        };
        readonly LineNumberGutter gutter;
        readonly Panel syntaxTreePanel = new Panel { Name = "syntaxTreePanel", Dock = DockStyle.Left, Width = 200, BackColor = SystemColors.Window };
        readonly Splitter splitter = new Splitter { Dock = DockStyle.Left, BackColor = SystemColors.ControlDark };

        ISrcmodHost host;
        string lexerLibPath, filePath, savedText = "", searchText;
        bool showRuler, enableCodeFolding;
        Encoding encoding = new UTF8Encoding(false);
        string newLine = "\r\n";
        Form findPrompt;

        // One edit: at Start, Removed was replaced by Inserted.
        class Edit { public int Start; public string Removed, Inserted; }
        readonly Stack<Edit> undoEdits = new Stack<Edit>(), redoEdits = new Stack<Edit>();
        string lastText = "";
        bool applyingEdit;

        public SrcmodVisualPlugin()
        {
            gutter = new LineNumberGutter(editor) { Name = "lineNumbers", Dock = DockStyle.Left };
            // Docking runs from the last control added: tree, splitter, gutter, then the text fills the rest.
            Controls.AddRange(new Control[] { editor, gutter, splitter, syntaxTreePanel });
            editor.TextChanged += (s, e) => { RecordEdit(); gutter.UpdateWidth(); Notify("text"); };
            editor.SelectionChanged += (s, e) => { gutter.Invalidate(); Notify("selection"); };
            editor.VScroll += (s, e) => gutter.Invalidate();
            // The editor's own undo and rich paste keys go to this module's history and plain paste.
            editor.KeyDown += (s, e) =>
            {
                if (e.Control && (e.KeyCode == Keys.Z || e.KeyCode == Keys.Y || e.KeyCode == Keys.V))
                {
                    e.SuppressKeyPress = true;
                    if (e.KeyCode == Keys.Z) Undo(); else if (e.KeyCode == Keys.Y) Redo(); else Paste();
                }
            };
            splitter.SplitterMoved += (s, e) => Notify("layout");
        }

        /// <summary>
        /// Puts the change since the last text on the undo history: the span between the common start and end.
        /// </summary>
        void RecordEdit()
        {
            string text = editor.Text;
            if (!applyingEdit && text != lastText)
            {
                int start = 0, end = 0;
                while (start < text.Length && start < lastText.Length && text[start] == lastText[start])
                    start++;
                while (end < text.Length - start && end < lastText.Length - start && text[text.Length - 1 - end] == lastText[lastText.Length - 1 - end])
                    end++;
                undoEdits.Push(new Edit { Start = start, Removed = lastText.Substring(start, lastText.Length - start - end), Inserted = text.Substring(start, text.Length - start - end) });
                redoEdits.Clear();
            }
            lastText = text;
        }

        void ApplyEdit(Edit edit, bool undo)
        {
            applyingEdit = true;
            editor.Select(edit.Start, (undo ? edit.Inserted : edit.Removed).Length);
            editor.SelectedText = undo ? edit.Removed : edit.Inserted;
            applyingEdit = false;
            (undo ? redoEdits : undoEdits).Push(edit);
            Notify(undo ? "undo" : "redo");
        }

        void Notify(string what)
        {
            host?.OnStateUpdated(what);
        }

        public void SetHost(ISrcmodHost srcmodHost)
        {
            host = srcmodHost;
        }

        public void SetLexerLibPath(string lexerPath)
        {
            lexerLibPath = lexerPath;
        }

        public void SetLocale(int code)
        {
        }

        public void SetViewOptions(bool syntaxTree, bool lineNumbers, bool ruler, bool codeFolding, bool wordWrap)
        {
            syntaxTreePanel.Visible = splitter.Visible = syntaxTree;
            gutter.Visible = lineNumbers;
            showRuler = ruler;
            enableCodeFolding = codeFolding;
            editor.WordWrap = wordWrap;
            gutter.Invalidate();
        }

        public bool Undo()
        {
            if (!CanUndo())
                return false;
            ApplyEdit(undoEdits.Pop(), true);
            return true;
        }

        public bool Redo()
        {
            if (!CanRedo())
                return false;
            ApplyEdit(redoEdits.Pop(), false);
            return true;
        }

        public bool Cut()
        {
            if (!CanCut())
                return false;
            editor.Cut();
            return true;
        }

        public bool Copy()
        {
            if (!CanCopy())
                return false;
            editor.Copy();
            return true;
        }

        public bool Paste()
        {
            if (!CanPaste())
                return false;
            // Plain text only: rich clipboard content would bring its fonts into the source.
            editor.SelectedText = Clipboard.GetText();
            return true;
        }

        public bool SelectAll()
        {
            editor.SelectAll();
            return true;
        }

        public bool CanUndo() => undoEdits.Count > 0;

        public bool CanRedo() => redoEdits.Count > 0;

        public bool CanCut() => editor.SelectionLength > 0 && !editor.ReadOnly;

        public bool CanCopy() => editor.SelectionLength > 0;

        public bool CanPaste() => !editor.ReadOnly && Clipboard.ContainsText();

        /// <summary>
        /// Loads the file as text; its encoding (BOM) and line ends are kept for Save.
        /// </summary>
        public bool OpenFile(string filePath)
        {
            string text;
            using (var reader = new StreamReader(filePath, new UTF8Encoding(false), true))
            {
                text = reader.ReadToEnd();
                encoding = reader.CurrentEncoding;
            }
            newLine = text.Contains("\n") && !text.Contains("\r\n") ? "\n" : "\r\n";
            this.filePath = filePath;
            applyingEdit = true;
            editor.Text = text.Replace("\r\n", "\n");
            applyingEdit = false;
            undoEdits.Clear();
            redoEdits.Clear();
            editor.Select(0, 0);
            savedText = editor.Text;
            Notify("opened");
            return true;
        }

        /// <summary>
        /// Shows the find prompt (not modal): its Find Next searches the text typed there.
        /// </summary>
        public bool OpenSearch()
        {
            if (findPrompt == null || findPrompt.IsDisposed)
            {
                var box = new TextBox { Name = "findTextBox", Location = new Point(8, 10), Width = 200 };
                var button = new Button { Name = "findNextButton", Text = "Find Next", Location = new Point(216, 8), Width = 80 };
                findPrompt = new Form
                {
                    Name = "findPrompt", Text = "Find", FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual, ClientSize = new Size(304, 40), AcceptButton = button
                };
                findPrompt.Controls.AddRange(new Control[] { box, button });
                button.Click += (s, e) =>
                {
                    searchText = box.Text;
                    if (!FindNext())
                        System.Media.SystemSounds.Beep.Play();
                };
                findPrompt.Location = PointToScreen(new Point(Math.Max(0, Width - findPrompt.Width - 24), 24));
            }
            TextBox findTextBox = (TextBox)findPrompt.Controls["findTextBox"];
            findTextBox.Text = searchText ?? editor.SelectedText;
            findPrompt.Show(FindForm());
            findTextBox.SelectAll();
            findTextBox.Focus();
            return true;
        }

        public bool CanFindNext() => !string.IsNullOrEmpty(searchText);

        /// <summary>
        /// Selects the next occurrence (ignoring case) after the selection, wrapping round to the start.
        /// </summary>
        public bool FindNext()
        {
            if (!CanFindNext())
                return false;
            string text = editor.Text;
            int index = text.IndexOf(searchText, editor.SelectionStart + editor.SelectionLength, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                index = text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                return false;
            editor.Select(index, searchText.Length);
            editor.ScrollToCaret();
            Notify("found");
            return true;
        }

        /// <summary>
        /// No printer device here: nothing is printed.
        /// </summary>
        public bool Print()
        {
            return false;
        }

        public bool Modified() => editor.Text != savedText;

        public bool Save(string filePath)
        {
            File.WriteAllText(filePath, editor.Text.Replace("\n", newLine), encoding);
            this.filePath = filePath;
            savedText = editor.Text;
            Notify("saved");
            return true;
        }

        public bool ExportToHtml(string filePath)
        {
            string title = WebUtility.HtmlEncode(Path.GetFileName(this.filePath));
            string body = WebUtility.HtmlEncode(editor.Text).Replace("\n", "\r\n");
            File.WriteAllText(filePath, "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n<title>" + title
                + "</title>\r\n</head>\r\n<body>\r\n<pre>" + body + "</pre>\r\n</body>\r\n</html>\r\n", new UTF8Encoding(false));
            return true;
        }

        public bool ExportToRtf(string filePath)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}\f0\fs20 ");
            foreach (char c in editor.Text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    rtf.Append('\\').Append(c);
                else if (c == '\n')
                    rtf.Append("\\par\r\n");
                else if (c == '\t')
                    rtf.Append("\\tab ");
                else if (c > 127)
                    rtf.Append("\\u").Append((int)(short)c).Append('?');
                else
                    rtf.Append(c);
            }
            File.WriteAllText(filePath, rtf.Append('}').ToString(), Encoding.ASCII);
            return true;
        }

        public bool CloseDialogs()
        {
            findPrompt?.Close();
            return true;
        }

        public void SetSize(int w, int h)
        {
            Size = new Size(w, h);
        }

        public void SetSyntaxTreeWidth(int w)
        {
            syntaxTreePanel.Width = w;
        }

        public int GetSyntaxTreeWidth()
        {
            return syntaxTreePanel.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                findPrompt?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws the numbers of the text lines shown in the editor beside them.
        /// </summary>
        class LineNumberGutter : Control
        {
            readonly RichTextBox editor;

            public LineNumberGutter(RichTextBox editor)
            {
                this.editor = editor;
                DoubleBuffered = true;
                BackColor = SystemColors.Control;
                ForeColor = SystemColors.GrayText;
                Font = editor.Font;
                UpdateWidth();
            }

            public void UpdateWidth()
            {
                int lines = 1;
                foreach (char c in editor.Text)
                    if (c == '\n')
                        lines++;
                Width = TextRenderer.MeasureText(new string('9', Math.Max(3, lines.ToString().Length)), Font).Width + 8;
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                string text = editor.Text;
                int start = editor.GetCharIndexFromPosition(new Point(1, 1));
                start = start > 0 ? text.LastIndexOf('\n', start - 1) + 1 : 0;
                int line = 1;
                for (int i = 0; i < start; i++)
                    if (text[i] == '\n')
                        line++;
                while (true)
                {
                    int y = editor.GetPositionFromCharIndex(start).Y;
                    if (y > Height)
                        break;
                    TextRenderer.DrawText(e.Graphics, line.ToString(), Font, new Rectangle(0, y, Width - 4, Font.Height), ForeColor,
                        TextFormatFlags.Right | TextFormatFlags.NoPadding);
                    int next = text.IndexOf('\n', start);
                    if (next < 0)
                        break;
                    start = next + 1;
                    line++;
                }
            }
        }
    }
}
