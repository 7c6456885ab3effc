/*
 * Exercises the rich-text viewer window through the main form. Each test opens a file into a child
 * window, drives it by clicking bar items or editing the inner RichTextBox, and then checks the
 * file on disk, the window title and the status captions. Private controls are reached by
 * reflection on their field names. Modal prompts raised during a click are answered from a queue
 * by a timer that ticks while the click blocks inside the dialog's message loop. Docx inputs are
 * built and read back with the Open XML SDK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DocumentFormat.OpenXml.Packaging;
using garnotro;
using garnotro.Data;
using garnotro.Forms;
using garnotro.Helper;
using Xunit;
using Wp = DocumentFormat.OpenXml.Wordprocessing;

namespace Enterprise.Tests
{
    public class RichEditTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own shown main form,
        /// and Dispose tears it down afterwards.
        /// </summary>
        readonly MainForm main = new MainForm();

        public RichEditTests() => main.Show();

        public void Dispose() => main.Dispose();

        /// <summary>Opens the file the way MainForm does once the licence allows viewing.</summary>
        RichEditForm2 Open(string path, FileType type)
        {
            // The newest RichEditForm2 among the MDI children is taken as the one just opened.
            main.OpenInViewer(path, type);
            var form = main.MdiChildren.OfType<RichEditForm2>().Last();
            // Waiting for the page caption means no assertion runs before the status bar has been
            // filled in.
            TestEnvironment.WaitFor(() => Item(form, "barStaticItem1").Caption != null);
            return form;
        }

        /// <summary>
        /// Reads a private instance field by its name. GetField returns null for a wrong name,
        /// which surfaces here as a NullReferenceException, and a field of another type fails the
        /// cast.
        /// </summary>
        static T Field<T>(RichEditForm2 form, string name) =>
            (T)typeof(RichEditForm2).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        static BarItem Item(RichEditForm2 form, string name) => Field<BarItem>(form, name);
        /// <summary>
        /// Single requires exactly one RichTextBox inside the rich edit control, and tests read and
        /// edit the text through it.
        /// </summary>
        static RichTextBox Box(RichEditForm2 form) => Field<RichEditControl>(form, "richEditControl1").Controls.OfType<RichTextBox>().Single();

        /// <summary>
        /// Writes a minimal document with one paragraph and one run per string. It also sets the
        /// title and creator package properties that the info-panel test reads back, and it returns
        /// the path so a call can be used inline.
        /// </summary>
        static string MakeDocx(string path, string title, params string[] paragraphs)
        {
            using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new Wp.Document(new Wp.Body(paragraphs.Select(p => new Wp.Paragraph(new Wp.Run(new Wp.Text(p))))));
                doc.PackageProperties.Title = title;
                doc.PackageProperties.Creator = "Ann Writer";
            }
            return path;
        }

        static string[] DocxParagraphs(string path)
        {
            // Opened read-only and returns each body paragraph's InnerText in document order, so
            // one line of the editor is expected to become one entry.
            using (var doc = WordprocessingDocument.Open(path, false))
                return doc.MainDocumentPart.Document.Body.Elements<Wp.Paragraph>().Select(p => p.InnerText).ToArray();
        }

        /// <summary>Runs action; each modal form it opens gets the next answer, and none may be left over or unexpected.</summary>
        static void Answering(Action action, params Action<Form>[] answers)
        {
            // Answers are used in the order the dialogs appear; for example, the HTML save-as
            // first fills the file dialog and then clicks OK.
            var queue = new Queue<Action<Form>>(answers);
            // Forms that are open before the action runs are marked handled up front, so only
            // dialogs the action opens are answered.
            var handled = new List<Form>(Application.OpenForms.Cast<Form>());
            var unexpected = new List<string>();
            // A WinForms timer ticks on the UI thread, and it still fires while ShowDialog runs
            // its modal loop inside action().
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Picks the newest visible modal form that has not been answered yet, one per
                    // tick.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !handled.Contains(f) && f.Visible && f.Modal);
                    if (dialog == null) return;
                    handled.Add(dialog);
                    try
                    {
                        // A dialog beyond the queued answers is recorded by its caption and
                        // closed, so action() can still return and the test fails at the assertion
                        // rather than hanging.
                        if (queue.Count > 0) queue.Dequeue()(dialog);
                        else { unexpected.Add(dialog.Text); dialog.Close(); }
                    }
                    catch (InvalidOperationException) { unexpected.Add(dialog.Text); dialog.Close(); }
                };
                timer.Start();
                action();
            }
            // These checks run after the using block has disposed the timer: no dialog may be
            // unanswered, and every queued answer must have been used.
            Assert.Empty(unexpected);
            Assert.Empty(queue);
        }

        /// <summary>
        /// Flattens the whole control tree depth-first, with each parent placed before its
        /// children, so buttons nested in panels are found.
        /// </summary>
        static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Clicks the button with this text (message boxes) or name (the warning form).</summary>
        static Action<Form> Click(string textOrName) =>
            f => ((IButtonControl)All(f).First(c => c is IButtonControl && (c.Text == textOrName || c.Name == textOrName))).PerformClick();

        /// <summary>
        /// Fills the file dialog with the path through the shared test helper.
        /// </summary>
        static Action<Form> SaveTo(string path) => f => TestEnvironment.AnswerFileDialog(f, path);

        [Fact]
        public void OpensTextRtfAndDocx()
        {
            string dir = TestEnvironment.NewFolder();
            // The file is written with CRLF, but the expected text uses "\n" because RichTextBox
            // reports line breaks as a single "\n".
            File.WriteAllText(Path.Combine(dir, "a.txt"), "plain line\r\nsecond");
            File.WriteAllText(Path.Combine(dir, "b.rtf"), @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 {\b bold} text\par next\par}");
            MakeDocx(Path.Combine(dir, "c.docx"), "T", "first paragraph", "second paragraph");
            foreach (var (name, type, text) in new[] { ("a.txt", FileType.txt, "plain line\nsecond"), ("b.rtf", FileType.rtf, "bold text\nnext"), ("c.docx", FileType.docx, "first paragraph\nsecond paragraph") })
                using (var form = Open(Path.Combine(dir, name), type))
                {
                    Assert.Equal(text, Box(form).Text);
                    // Straight after loading, the title is the bare file name with no "*", and the
                    // form is not modified.
                    Assert.Equal(name, form.Text);
                    Assert.False(form.IsModified());
                }
        }

        [Fact]
        public void UnreadableFileReportsAnOpenError()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "broken.docx");
            // Plain text under a .docx name, so loading it as Word fails.
            File.WriteAllText(path, "not a Word file");
            string caption = null;
            TestEnvironment.WithDialog(() => main.OpenInViewer(path, FileType.docx), dialog => { caption = dialog.Text; dialog.Close(); });
            Assert.Equal("Error", caption);
            // The error box is captured by its caption. The open then must leave no window on this
            // path.
            TestEnvironment.WaitFor(() => !main.MdiChildren.OfType<RichEditForm2>().Any(f => f.GetCurrentFilePath() == path));
        }

        [Fact]
        public void StatusBarShowsPageWordsLineAndColumn()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "s.txt");
            // Lines one and two hold 3 + 2 words, and 98 one-word lines follow, which gives the
            // 103 words below over 100 lines.
            File.WriteAllText(path, "one two three\nfour five\n" + string.Join("\n", Enumerable.Range(1, 98).Select(i => "w" + i)));
            using (var form = Open(path, FileType.txt))
            {
                // This is waited for rather than asserted, because Open only waits for the page
                // caption.
                TestEnvironment.WaitFor(() => Item(form, "barStaticItem2").Caption == "Words: 103");
                Box(form).Select("one two three\nfour".Length, 0);
                TestEnvironment.WaitFor(() => Item(form, "barStaticItem5").Caption == "Column: 5");
                Assert.Equal("Page 1 of 3", Item(form, "barStaticItem1").Caption);
                Assert.Equal("Line: 2", Item(form, "barStaticItem4").Caption);
                Box(form).Select(Box(form).TextLength, 0);
                // At the end of the 100-line text the expected line caption is 8, not 100, while
                // the page is 3 of 3, so the line shown is not the line number in the document.
                TestEnvironment.WaitFor(() => Item(form, "barStaticItem1").Caption == "Page 3 of 3");
                Assert.Equal("Line: 8", Item(form, "barStaticItem4").Caption);
            }
        }

        [Fact]
        public void ZoomPresetsAndViewFollowEachOther()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "z.txt");
            File.WriteAllText(path, "zoom");
            using (var form = Open(path, FileType.txt))
            {
                var zoom = (BarEditItem)Item(form, "zoomBarEditItem");
                var view = form.GetRichEditControl().ActiveView;
                // The edit value selects a zoom preset: 7 must give a factor of 2.0 shown as
                // "200%". Setting the view factor to 0.3 directly must move the edit value to 1,
                // so changes flow both ways.
                zoom.EditValue = 7;
                Assert.Equal(2f, view.ZoomFactor);
                Assert.Equal("200%", zoom.Caption);
                view.ZoomFactor = 0.3f;
                Assert.Equal(1, zoom.EditValue);
            }
        }

        [Fact]
        public void SpellCheckToggleIsRememberedForTheNextDocument()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "spell.txt");
            File.WriteAllText(path, "text");
            try
            {
                using (var form = Open(path, FileType.txt))
                {
                    // Spell checking starts as you type.
                    Assert.Equal(SpellCheckMode.AsYouType, form.GetRichEditControl().SpellChecker.SpellCheckMode);
                    // Clicking the check item turns it off, and closing the window is expected to
                    // store that choice.
                    Item(form, "enableSpellCheckItem").PerformClick();
                    form.Close();
                }
                // Reloading the settings from disk proves the choice was saved, not only changed
                // in memory.
                Globals.LocalSettings = SettingsHelper.LoadLocalSettings();
                Assert.False(Globals.LocalSettings.TextEnableSpellCheck);
                using (var form = Open(path, FileType.txt))
                {
                    Assert.False(((BarCheckItem)Item(form, "enableSpellCheckItem")).Checked);
                    // The next window starts unchecked and checks spelling only on demand.
                    Assert.Equal(SpellCheckMode.OnDemand, form.GetRichEditControl().SpellChecker.SpellCheckMode);
                }
            }
            finally
            {
                // Restores spell checking and saves it, so later tests start with the default even
                // if an assertion failed.
                Globals.LocalSettings.TextEnableSpellCheck = true;
                SettingsHelper.SaveLocalSettings(Globals.LocalSettings);
            }
        }

        [Fact]
        public void SaveAsksTheWordWarningThenOverwrites()
        {
            string path = MakeDocx(Path.Combine(TestEnvironment.NewFolder(), "w.docx"), "T", "old text");
            using (var form = Open(path, FileType.docx))
            {
                Box(form).AppendText(" and more");
                // An edit marks the title with "*".
                Assert.Equal("w.docx*", form.Text);
                // Saving a docx first shows a warning form, answered by the button named
                // secondOptionButton, and then the file is overwritten with the edited text.
                Answering(() => Item(form, "fileSaveItem1").PerformClick(), Click("secondOptionButton"));
                Assert.Equal(new[] { "old text and more" }, DocxParagraphs(path));
                Assert.Equal("w.docx", form.Text);
                Box(form).AppendText("!");
                // The second save passes no answers, so any dialog would fail the test: the
                // warning must not come back once answered.
                Answering(() => Item(form, "fileSaveItem1").PerformClick());
                Assert.Equal(new[] { "old text and more!" }, DocxParagraphs(path));
            }
        }

        [Fact]
        public void SaveOfRtfAsksBeforeOverwriting()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "r.rtf");
            File.WriteAllText(path, @"{\rtf1\ansi first\par}");
            using (var form = Open(path, FileType.rtf))
            {
                Box(form).AppendText(" edited");
                // Answering "No" to the overwrite question leaves the file untouched. "Yes" writes
                // it and clears the modified state.
                Answering(() => Item(form, "fileSaveItem1").PerformClick(), Click("No"));
                Assert.DoesNotContain("edited", File.ReadAllText(path));
                Answering(() => Item(form, "fileSaveItem1").PerformClick(), Click("Yes"));
                Assert.Contains("first edited", File.ReadAllText(path));
                Assert.False(form.IsModified());
            }
        }

        [Fact]
        public void SaveAsWritesRtfTextHtmlAndDocx()
        {
            string dir = TestEnvironment.NewFolder();
            string path = Path.Combine(dir, "orig.txt");
            // The ampersand checks that the HTML export escapes text, as "&amp;" in the assertion
            // below.
            File.WriteAllText(path, "Tom & Jerry\nsecond");
            using (var form = Open(path, FileType.txt))
            {
                var saveAs = Item(form, "fileSaveAsItem1");
                // The HTML export expects the file dialog and then one OK box.
                Answering(() => saveAs.PerformClick(), SaveTo(Path.Combine(dir, "out.html")), Click("OK"));
                Assert.Contains("<p>Tom &amp; Jerry</p>", File.ReadAllText(Path.Combine(dir, "out.html")));
                // Saving as .txt expects two prompts after the file dialog, answered Yes and then
                // OK. The file is written with CRLF although the editor holds "\n".
                Answering(() => saveAs.PerformClick(), SaveTo(Path.Combine(dir, "out.txt")), Click("Yes"), Click("OK"));
                Assert.Equal("Tom & Jerry\r\nsecond", File.ReadAllText(Path.Combine(dir, "out.txt")));
                // After the HTML and text saves the window still shows orig.txt, so those saves do
                // not move the window to the new file.
                Assert.Equal("orig.txt", form.Text);
                // A failed save keeps the window on its file; /proc is a folder where no file can be made.
                Answering(() => saveAs.PerformClick(), SaveTo("/proc/unwritable.rtf"), Click("OK"));
                Assert.Equal(path, form.GetCurrentFilePath());
                // Saving as RTF raises no prompt beyond the file dialog, and the window now titles
                // itself after out.rtf.
                Answering(() => saveAs.PerformClick(), SaveTo(Path.Combine(dir, "out.rtf")));
                Assert.StartsWith(@"{\rtf", File.ReadAllText(Path.Combine(dir, "out.rtf")));
                Assert.Equal("out.rtf", form.Text);
                Answering(() => saveAs.PerformClick(), SaveTo(Path.Combine(dir, "out.docx")));
                // Each editor line becomes one docx paragraph, and the window's path moves to the
                // new document.
                Assert.Equal(new[] { "Tom & Jerry", "second" }, DocxParagraphs(Path.Combine(dir, "out.docx")));
                Assert.Equal(Path.Combine(dir, "out.docx"), form.GetCurrentFilePath());
            }
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsks()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "c.txt");
            File.WriteAllText(path, "text");
            using (var form = Open(path, FileType.txt))
            {
                // Called outside Answering, so closing an unmodified file must succeed without
                // showing any prompt.
                Assert.True(form.CloseFile());
                Box(form).AppendText(" changed");
                bool closes = true;
                // Cancel keeps the file open (false). "No" closes it (true) without writing, so
                // the original text stays on disk.
                Answering(() => closes = form.CloseFile(), Click("Cancel"));
                Assert.False(closes);
                Answering(() => closes = form.CloseFile(), Click("No"));
                Assert.True(closes);
                Assert.Equal("text", File.ReadAllText(path));
            }
        }

        [Fact]
        public void InfoPanelShowsTheDocumentInformation()
        {
            string path = MakeDocx(Path.Combine(TestEnvironment.NewFolder(), "i.docx"), "Quarterly report", "body");
            using (var form = Open(path, FileType.docx))
            {
                // The file information arrives after the window opens, so the test waits until a
                // specific group exists.
                TestEnvironment.WaitFor(() => form.GetFileInfo()?.SpecificFileInfoGroups.Any() == true);
                var group = form.GetFileInfo().SpecificFileInfoGroups.Single();
                Assert.Equal("Document Information", group.Title);
                Assert.Contains(Tuple.Create("Title", "Quarterly report"), group.Items);
                Assert.Contains(Tuple.Create("Author", "Ann Writer"), group.Items);
                // A property the document does not set is shown as "--".
                Assert.Contains(Tuple.Create("Subject", "--"), group.Items);
            }
        }
    }
}
