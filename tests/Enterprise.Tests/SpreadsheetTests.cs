/*
 * Tests the spreadsheet window. Each test gets a temporary folder holding a two-row CSV and a
 * one-sheet XLSX built with ClosedXML, opened through the main form into child windows. Tests edit
 * grid cells, click bar items read from private fields by reflection, and check saved files,
 * titles and the modified flag. The nested Answers class answers modal prompts in order while a
 * click blocks. Dispose closes the main form and then deletes the folder with everything written
 * into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using garnotro.Data;
using garnotro.Forms;
using garnotro.Helper;
using Xunit;

namespace Enterprise.Tests
{
    public class SpreadsheetTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, named with the GUID's 32 hex digits.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "sstests-" + Guid.NewGuid().ToString("N"));
        readonly MainForm main = new MainForm();
        readonly string csv, xlsx;

        public SpreadsheetTests()
        {
            main.Show();
            Directory.CreateDirectory(dir);
            csv = Path.Combine(dir, "a.csv");
            // The header line is not set apart: it appears as grid row 0, and "apple,3" is row 1.
            File.WriteAllText(csv, "name,qty\r\napple,3\r\n");
            xlsx = Path.Combine(dir, "b.xlsx");
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.AddWorksheet("Fruit");
                sheet.Cell(1, 1).Value = "pear";
                // Stored as a number, and the grid is expected to show it as 4.5.ToString(), that
                // is, in the current culture.
                sheet.Cell(1, 2).Value = 4.5;
                workbook.Properties.Title = "Stock";
                workbook.Properties.Author = "Ann";
                workbook.SaveAs(xlsx);
            }
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Opens the file the way MainForm does once the licence allows viewing.</summary>
        SpreadsheetForm2 Open(string path, FileType type)
        {
            main.OpenInViewer(path, type);
            return main.MdiChildren.OfType<SpreadsheetForm2>().Last();
        }

        static DataGridView Grid(SpreadsheetForm2 form) => form.GetSpreadsheetControl().Controls.OfType<DataGridView>().Single();

        /// <summary>
        /// The grid indexer takes column first, while this helper takes row first. The value is
        /// cast to string, so the cells hold text.
        /// </summary>
        static string Cell(SpreadsheetForm2 form, int row, int column) => (string)Grid(form)[column, row].Value;

        static void Edit(SpreadsheetForm2 form, int row, int column, string text)
        {
            var grid = Grid(form);
            // Selecting the cell, beginning an edit with the text selected, replacing the text and
            // ending the edit commits the value as typing would.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Clicks the private bar item without checking whether it is enabled.
        /// </summary>
        static void Click(Form form, string itemName) =>
            ((BarItem)form.GetType().GetField(itemName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).PerformClick();

        [Fact]
        public void OpensCsvAndXlsx()
        {
            var a = Open(csv, FileType.csv);
            Assert.Equal("a.csv", a.Text);
            Assert.Equal(new[] { "name", "qty", "apple", "3" }, new[] { Cell(a, 0, 0), Cell(a, 0, 1), Cell(a, 1, 0), Cell(a, 1, 1) });
            var b = Open(xlsx, FileType.xlsx);
            Assert.Equal(new[] { "pear", 4.5.ToString() }, new[] { Cell(b, 0, 0), Cell(b, 0, 1) });
            Assert.False(b.IsModified());
            string broken = Path.Combine(dir, "c.xlsx");
            File.WriteAllText(broken, "not a workbook");
            string caption = null;
            // A plain-text file under .xlsx must raise a box titled "Error".
            TestEnvironment.WithDialog(() => Open(broken, FileType.xlsx), dialog => { caption = dialog.Text; dialog.Close(); });
            Assert.Equal("Error", caption);
            // Only the two windows opened earlier may remain, so a failed open leaves no window.
            TestEnvironment.WaitFor(() => main.MdiChildren.Length == 2);
        }

        [Fact]
        public void EditingACellMarksTheTitle()
        {
            var form = Open(csv, FileType.csv);
            // Row 1, column 1 holds the quantity "3" from the CSV.
            Edit(form, 1, 1, "7");
            Assert.Equal("7", Cell(form, 1, 1));
            Assert.True(form.IsModified());
            Assert.Equal("a.csv*", form.Text);
        }

        [Fact]
        public void SaveXlsxShowsTheCompatibilityWarning()
        {
            var form = Open(xlsx, FileType.xlsx);
            Edit(form, 1, 0, "plum");
            // Cancelling the compatibility warning saves nothing and keeps the changes.
            using (new Answers("Cancel"))
                Click(form, "fileSaveItem1");
            Assert.True(form.IsModified());
            using (new Answers("Save in this format and don't ask again"))
                Click(form, "fileSaveItem1");
            using (var workbook = new XLWorkbook(xlsx))
                Assert.Equal("plum", workbook.Worksheet(1).Cell(2, 1).GetString());
            Assert.Equal("b.xlsx", form.Text);
            Edit(form, 1, 0, "fig");
            // Called outside Answers, so any prompt here would block the test.
            Click(form, "fileSaveItem1"); // no more questions for this file
            Assert.False(form.IsModified());
        }

        [Fact]
        public void SaveCsvAsksToOverwrite()
        {
            var form = Open(csv, FileType.csv);
            Edit(form, 1, 1, "7");
            // "No" to overwriting leaves the CSV byte for byte as written. "Yes" writes the edited
            // quantity and clears the star.
            using (new Answers("No"))
                Click(form, "fileSaveItem1");
            Assert.Equal("name,qty\r\napple,3\r\n", File.ReadAllText(csv));
            using (new Answers("Yes"))
                Click(form, "fileSaveItem1");
            Assert.Equal("name,qty\r\napple,7\r\n", File.ReadAllText(csv));
            Assert.Equal("a.csv", form.Text);
        }

        [Fact]
        public void SaveAsXlsxCsvAndHtml()
        {
            var form = Open(csv, FileType.csv);
            Edit(form, 1, 0, "kiwi");
            string asCsv = Path.Combine(dir, "d.csv"), asHtml = Path.Combine(dir, "d.html"), asXlsx = Path.Combine(dir, "d.xlsx");
            // The CSV save-as expects the file dialog and then two prompts, answered Yes and then
            // OK.
            using (new Answers(asCsv, "Yes", "OK"))
                Click(form, "fileSaveAsItem1");
            Assert.Equal("name,qty\r\nkiwi,3\r\n", File.ReadAllText(asCsv));
            using (new Answers(asHtml, "OK"))
                Click(form, "fileSaveAsItem1");
            // The HTML export writes numeric cells with class "n".
            Assert.Contains("<td>kiwi</td><td class=\"n\">3</td>", File.ReadAllText(asHtml));
            Assert.Equal(csv, form.GetCurrentFilePath()); // exports keep the document where it was
            using (new Answers("/proc/unwritable.xlsx", "OK")) // a folder where no file can be made
                Click(form, "fileSaveAsItem1");
            Assert.Equal(csv, form.GetCurrentFilePath()); // a failed save keeps the document and its changes
            Assert.True(form.IsModified());
            // Saving as xlsx raises no prompt after the file dialog.
            using (new Answers(asXlsx))
                Click(form, "fileSaveAsItem1");
            using (var workbook = new XLWorkbook(asXlsx))
                Assert.Equal(3, workbook.Worksheet(1).Cell(2, 2).GetDouble());
            Assert.Equal(asXlsx, form.GetCurrentFilePath());
            Assert.Equal("d.xlsx", form.Text);
            Assert.False(form.IsModified());
        }

        [Fact]
        public void ClosingWithChangesAsks()
        {
            var form = Open(csv, FileType.csv);
            // An unmodified file closes with no prompt.
            Assert.True(form.CloseFile());
            Edit(form, 1, 1, "8");
            // Cancel keeps the window (false). Yes and Yes save the edit and close (true).
            using (new Answers("Cancel"))
                Assert.False(form.CloseFile());
            using (new Answers("Yes", "Yes"))
                Assert.True(form.CloseFile());
            Assert.Equal("name,qty\r\napple,8\r\n", File.ReadAllText(csv));
            // A save that fails keeps the window open with its changes.
            Edit(form, 1, 1, "9");
            // Holding the CSV open with read-only sharing makes writing it fail. The save is
            // answered Yes, the error box OK, and CloseFile must return false.
            using (File.Open(csv, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (new Answers("Yes", "OK"))
                Assert.False(form.CloseFile());
            Assert.True(form.IsModified());
        }

        [Fact]
        public void WorkbookInformationGroup()
        {
            var form = Open(xlsx, FileType.xlsx);
            // Loads the file information directly and hands it to the form, instead of waiting for
            // the window to load it.
            var info = FileInfoLoader.Load(xlsx, FileType.xlsx, true, false);
            form.OnFileInfoLoaded(info);
            var group = info.SpecificFileInfoGroups.Single(g => g.Title == "Document Information");
            // The group has 13 entries, and an unset property such as Manager is shown as "--".
            Assert.Equal(13, group.Items.Count);
            Assert.Contains(Tuple.Create("Title", "Stock"), group.Items);
            Assert.Contains(Tuple.Create("Author", "Ann"), group.Items);
            Assert.Contains(Tuple.Create("Manager", "--"), group.Items);
        }

        /// <summary>Answers the modal dialogs in turn: a button by its text; in the file dialog, the file name.</summary>
        sealed class Answers : IDisposable
        {
            /// <summary>
            /// Answers are used in order, one per tick that finds a modal form.
            /// </summary>
            readonly Queue<string> answers;
            /// <summary>
            /// The WinForms timer ticks on the UI thread, including inside a modal dialog's loop.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };

            public Answers(params string[] answers)
            {
                this.answers = new Queue<string>(answers);
                timer.Tick += Tick;
                timer.Start();
            }

            void Tick(object sender, EventArgs e)
            {
                // Takes the newest open modal form on each tick; no list of answered forms is
                // kept.
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null || answers.Count == 0)
                    return;
                string answer = answers.Dequeue();
                try
                {
                    // File dialogs, recognised by the type name DialogForm, get a path. Otherwise
                    // any IButtonControl whose caption, with "&" removed, equals the answer is
                    // clicked.
                    if (box.GetType().Name == "DialogForm")
                        TestEnvironment.AnswerFileDialog(box, answer);
                    else
                        ((IButtonControl)All(box).First(c => c is IButtonControl && c.Text.Replace("&", "") == answer)).PerformClick();
                }
                catch (InvalidOperationException) { box.Close(); }
            }

            static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

            /// <summary>
            /// The timer stops first, and then every answer must have been used.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
                Assert.Empty(answers);
            }
        }
    }
}
