/*
 * Tests the source-code viewer window. A fresh a.cs is opened through the main form, its
 * RichTextBox is edited, and ribbon items are clicked to check undo, find, save, the RTF and HTML
 * exports and a word-wrap setting kept across windows. Each test instance writes the file into its
 * own new folder and shows its own main form. Ribbon items are looked up by Name in the ribbon's
 * item collection and are clicked only while enabled. The nested Answers class answers the message
 * boxes and file dialogs raised during a click in order, polling with a timer while the click
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using garnotro;
using garnotro.Data;
using garnotro.Forms;
using garnotro.Helper;
using Xunit;

namespace Enterprise.Tests
{
    public class SourceCodeTests : IDisposable
    {
        /// <summary>
        /// Stored on disk with CRLF. The editor shows "\n" line breaks, so EditorText is the
        /// expected editor content, and saved files are expected back in CRLF.
        /// </summary>
        const string Code = "class A\r\n{\r\n    int x = 1; // x\r\n}\r\n";
        static readonly string EditorText = Code.Replace("\r\n", "\n");
        /// <summary>
        /// A new folder per test instance, so tests never share the file they edit.
        /// </summary>
        readonly string dir = TestEnvironment.NewFolder();
        readonly string path;
        readonly MainForm main = new MainForm();

        public SourceCodeTests()
        {
            path = Path.Combine(dir, "a.cs");
            File.WriteAllText(path, Code);
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        /// <summary>Opens the file the way MainForm does once the licence allows viewing.</summary>
        SourceCodeForm Open()
        {
            main.OpenInViewer(path, FileType.cs);
            // The newest SourceCodeForm child is the one just opened, and its content is checked
            // without waiting.
            return main.MdiChildren.OfType<SourceCodeForm>().Last();
        }

        /// <summary>
        /// Finds the control named "editor" anywhere in the form; Single requires exactly one.
        /// </summary>
        static RichTextBox Editor(Form form) => (RichTextBox)form.Controls.Find("editor", true).Single();

        /// <summary>
        /// Matches ribbon items by Name and casts them to T, which throws if the item is of another
        /// kind.
        /// </summary>
        static T Item<T>(Form form, string name) where T : BarItem =>
            (T)((RibbonControl)form.Controls.Find("ribbon", true).Single()).Items.Single(i => i.Name == name);

        // Clicks the ribbon item as a user can: only while it is enabled.
        static void Click(Form form, string name)
        {
            var item = Item<BarItem>(form, name);
            // The item name is the assertion message, so a failure names the disabled item.
            Assert.True(item.Enabled, name);
            item.PerformClick();
        }

        [Fact]
        public void OpensACsFile()
        {
            var form = Open();
            Assert.Equal("a.cs", form.Text);
            Assert.Equal(EditorText, Editor(form).Text);
            Assert.False(form.IsModified());
            var groups = ((RibbonControl)form.Controls.Find("ribbon", true).Single()).Pages[0].Groups;
            // Word wrap must sit in the "View" group and find in the "Search" group of the first
            // ribbon page.
            Assert.Equal("View", groups.Single(g => g.ItemLinks.Contains(Item<BarCheckItem>(form, "optWordWrapBarCheckItem5"))).Text);
            Assert.Equal("Search", groups.Single(g => g.ItemLinks.Contains(Item<BarButtonItem>(form, "findBarButtonItem1"))).Text);
        }

        [Fact]
        public void EditThenUndo()
        {
            var form = Open();
            Editor(form).Select(0, 0);
            // Inserting at offset 0 marks the title with "*". Undo must restore the text, drop the
            // star and disable save again.
            Editor(form).SelectedText = "// new\n";
            Assert.Equal("a.cs*", form.Text);
            Click(form, "undoBarButtonItem1");
            Assert.Equal(EditorText, Editor(form).Text);
            Assert.Equal("a.cs", form.Text);
            Assert.False(Item<BarItem>(form, "saveBarButtonItem1").Enabled);
        }

        [Fact]
        public void FindAndFindNext()
        {
            var form = Open();
            Click(form, "findBarButtonItem1");
            var prompt = Application.OpenForms["findPrompt"];
            // The uppercase search text must find the lowercase "x" in "int x". Find-next then
            // moves to the last "x", in the trailing comment.
            prompt.Controls["findTextBox"].Text = "X";
            ((Button)prompt.Controls["findNextButton"]).PerformClick();
            Assert.Equal(EditorText.IndexOf("x"), Editor(form).SelectionStart);
            Click(form, "findNextBarButtonItem1");
            Assert.Equal(EditorText.LastIndexOf("x"), Editor(form).SelectionStart);
        }

        [Fact]
        public void SaveAsksToOverwriteThenWrites()
        {
            var form = Open();
            // Typed at the caret with no selection, and the saved file expects it at the very
            // start.
            Editor(form).SelectedText = "// new\n";
            // "Yes" answers the overwrite question. The saved file turns the "\n" back into CRLF
            // and the star disappears.
            using (new Answers("Yes"))
                Click(form, "saveBarButtonItem1");
            Assert.Equal("// new\r\n" + Code, File.ReadAllText(path));
            Assert.Equal("a.cs", form.Text);
        }

        [Fact]
        public void CloseWithChangesAsksToSave()
        {
            var form = Open();
            Editor(form).SelectedText = "// new\n";
            // Cancelling the save question keeps the form alive.
            using (new Answers("Cancel"))
                form.Close();
            Assert.False(form.IsDisposed);
            // Two Yes answers: one to save the changes and one to confirm overwriting, as in the
            // plain save test. The form is then disposed with the edit on disk.
            using (new Answers("Yes", "Yes"))
                form.Close();
            Assert.True(form.IsDisposed);
            Assert.StartsWith("// new\r\n", File.ReadAllText(path));
        }

        [Fact]
        public void SaveAsRtfAndHtmlExports()
        {
            var form = Open();
            string rtf = Path.Combine(dir, "a.rtf"), html = Path.Combine(dir, "a.html");
            // Each save-as answers the file dialog with a path and then an OK box.
            using (new Answers(rtf, "OK"))
                Click(form, "saveAsBarButtonItem1");
            using (new Answers(html, "OK"))
                Click(form, "saveAsBarButtonItem1");
            Assert.StartsWith(@"{\rtf1", File.ReadAllText(rtf));
            // The RTF export ends each code line with \par. The HTML export keeps the code in a
            // pre block with CRLF line breaks.
            Assert.Contains(@"int x = 1; // x\par", File.ReadAllText(rtf));
            Assert.Contains("<pre>class A\r\n{\r\n", File.ReadAllText(html));
            // Both exports leave the window on the original a.cs.
            Assert.Equal(path, form.GetCurrentFilePath());
        }

        [Fact]
        public void ViewOptionSurvivesRestart()
        {
            var form = Open();
            // The expected value is the opposite of the stored one, because the click toggles it
            // and closing the form is expected to persist it.
            bool wrap = !Globals.LocalSettings.SrcEnableWordWrap;
            Click(form, "optWordWrapBarCheckItem5");
            form.Close();

            // The settings are reloaded from disk before reopening, so the new window must take
            // the wrap state from the saved settings. Both the check item and the editor's
            // WordWrap must follow it.
            Globals.LocalSettings = SettingsHelper.LoadLocalSettings();
            var again = Open();
            Assert.Equal(wrap, Item<BarCheckItem>(again, "optWordWrapBarCheckItem5").Checked);
            Assert.Equal(wrap, Editor(again).WordWrap);
        }

        /// <summary>
        /// Answers the modal boxes the form shows, in order: a button caption for a message box, a path for a file dialog.
        /// </summary>
        sealed class Answers : IDisposable
        {
            /// <summary>
            /// Answers are taken from the front, one per new dialog.
            /// </summary>
            readonly Queue<string> answers;
            /// <summary>
            /// The WinForms timer ticks on the UI thread, including inside a modal dialog's message
            /// loop.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Forms already open when the answers are set up are never answered.
            /// </summary>
            readonly List<Form> handled = Application.OpenForms.Cast<Form>().ToList();

            public Answers(params string[] answers)
            {
                this.answers = new Queue<string>(answers);
                timer.Tick += Tick;
                timer.Start();
            }

            void Tick(object sender, EventArgs e)
            {
                // The newest visible modal form that has not been answered yet.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => !handled.Contains(f) && f.Visible && f.Modal);
                // With no new box or no answers left, the tick does nothing and the box stays
                // open.
                if (box == null || answers.Count == 0)
                    return;
                handled.Add(box);
                string answer = answers.Dequeue();
                try
                {
                    // File dialogs are recognised by the type name DialogForm and get a path.
                    // Other boxes get a click on the button whose caption, with the "&" mnemonic
                    // markers removed, equals the answer; "&Yes" matches "Yes".
                    if (box.GetType().Name == "DialogForm")
                        TestEnvironment.AnswerFileDialog(box, answer);
                    else
                        All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick();
                }
                catch (InvalidOperationException) { box.Close(); }
            }

            static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

            /// <summary>
            /// The timer stops first, and then every queued answer must have been used; otherwise
            /// an expected prompt never appeared.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
                Assert.Empty(answers);
            }
        }
    }
}
