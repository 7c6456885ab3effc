/*
 * Exercises the file-information pipeline. FileInfoLoader builds a FileInfo and delivers it
 * through IFileInfoLoaderCallbacks, and FileInfoControl turns it into labels and a menu. Viewers
 * show or hide that panel according to a local setting, and local settings and recent documents
 * persist across reloads. Load is the shared entry: it waits for the callback and checks that the
 * callback ran on the test thread, so the result can go straight into WinForms controls.
 * ViewersHideThePanelWhileTheSettingIsOff restores the setting it changes in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using garnotro;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Helper;
using Xunit;
using FileInfo = garnotro.Data.FileInfo;

namespace Enterprise.Tests
{
    public class FileInfoTests
    {
        /// <summary>
        /// Implements the callback on a Form and records both the delivered info and the managed
        /// thread id that delivered it. Load uses the thread id to prove the callback ran on the
        /// thread that started the load.
        /// </summary>
        class Receiver : Form, IFileInfoLoaderCallbacks
        {
            public FileInfo Loaded;
            public int CallbackThread;

            public void OnFileInfoLoaded(FileInfo fileInfo)
            {
                CallbackThread = Thread.CurrentThread.ManagedThreadId;
                Loaded = fileInfo;
            }
        }

        static FileInfo Load(string path)
        {
            using (var receiver = new Receiver())
            {
                // FileType is chosen from the extension alone. The unrecognised .qqq file in a
                // later test therefore goes through the same path.
                new FileInfoLoader(receiver).Execute(path, FileType.FromExtension(Path.GetExtension(path)), true, true, false);
                // WaitFor polls until the callback sets Loaded. The using block disposes the
                // receiver only afterwards, so it is still alive when the callback arrives.
                TestEnvironment.WaitFor(() => receiver.Loaded != null);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, receiver.CallbackThread);
                return receiver.Loaded;
            }
        }

        /// <summary>
        /// Items are label/value pairs. Single fails the test if the label is missing or appears
        /// twice in the group.
        /// </summary>
        static string Value(FileInfoGroup group, string label) => group.Items.Single(i => i.Item1 == label).Item2;

        [Fact]
        public void LoaderFillsTheGeneralAndExifToolGroups()
        {
            string folder = TestEnvironment.NewFolder();
            var jpeg = Load(TestFiles.Jpeg(folder));
            Assert.Equal("photo.jpg", Value(jpeg.GeneralFileInfo, "Name"));
            Assert.Equal(folder, Value(jpeg.GeneralFileInfo, "Folder"));
            Assert.Equal("JPEG Image", Value(jpeg.GeneralFileInfo, "Type"));
            // Only the suffix is fixed, because the generated JPEG's byte count is not pinned
            // here.
            Assert.EndsWith(" bytes", Value(jpeg.GeneralFileInfo, "Size"));
            Assert.Equal("JPEG", Value(jpeg.ExifToolFileInfo, "FileType"));
            var wav = Load(TestFiles.Wav(folder));
            Assert.Equal("WAV", Value(wav.ExifToolFileInfo, "FileType"));
            // The WAV file has a known length, so its size text ends with the exact byte count,
            // comma-grouped and in brackets.
            Assert.EndsWith("(16,044 bytes)", Value(wav.GeneralFileInfo, "Size"));
        }

        [Fact]
        public void PanelShowsTheGroupsAndTheFileInfoDotComButton()
        {
            string folder = TestEnvironment.NewFolder();
            var known = Load(TestFiles.Jpeg(folder));
            File.WriteAllText(Path.Combine(folder, "data.qqq"), "x");
            // A file with an unrecognised extension still gets a FileInfo. The panel later shows
            // it with a submit button instead of the view button.
            var unknown = Load(Path.Combine(folder, "data.qqq"));
            using (var form = new Form())
            {
                var control = new FileInfoControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.RefreshFileInfo(known);
                // Group titles, labels with a trailing colon, and values are separate child
                // controls of fiScrollableControl, so plain text matching finds each one.
                var texts = control.Controls.Find("fiScrollableControl", true).Single().Controls.Cast<Control>().Select(c => c.Text).ToList();
                Assert.Contains("General", texts);
                Assert.Contains("ExifTool", texts);
                Assert.Contains("Name:", texts);
                Assert.Contains("photo.jpg", texts);
                Assert.Contains("View at FileInfo.com", texts);
                // Hovering a label asks the panel's tooltip handler for the full text of a cut-off value.
                var onMouseEnter = typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
                // OnMouseEnter is protected. Invoking it on every LabelControl runs the hover path
                // for each row, and the test only requires that none of them throws.
                foreach (var label in control.Controls.Find("fiScrollableControl", true).Single().Controls.OfType<LabelControl>())
                    onMouseEnter.Invoke(label, new object[] { EventArgs.Empty });
                // The current scrollable panel is kept so the test can check that a refresh
                // discards it rather than reusing it.
                var replaced = control.Controls.Find("fiScrollableControl", true).Single();
                control.RefreshFileInfo(unknown);
                // Disposal shows the previous rows were released, not merely hidden.
                Assert.True(replaced.IsDisposed);
                texts = control.Controls.Find("fiScrollableControl", true).Single().Controls.Cast<Control>().Select(c => c.Text).ToList();
                Assert.Contains("Submit to FileInfo.com", texts);
            }
        }

        [Fact]
        public void PanelMenuCopiesShowsAndSavesTheInfo()
        {
            string path = TestFiles.Jpeg(TestEnvironment.NewFolder());
            var info = Load(path);
            using (var form = new Form())
            {
                var control = new FileInfoControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.RefreshFileInfo(info);
                // The menu items are private fields of FileInfoControl, fetched by name through
                // reflection. PerformClick runs their click handlers without opening the menu.
                BarItem Item(string name) => (BarItem)typeof(FileInfoControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);

                Item("copyFileInfoButton").PerformClick();
                // The copied text is written as "label: value" lines.
                Assert.Contains("Name: photo.jpg", Clipboard.GetText());
                Item("copyFilePathButton").PerformClick();
                Assert.Equal(path, Clipboard.GetText());
                Item("showAsTextButton").PerformClick();
                var textForm = Application.OpenForms.OfType<garnotro.Misc.FileInfoTextForm>().Single();
                // The text form includes the ExifTool group in the same "label: value" format.
                Assert.Contains("FileType: JPEG", textForm.Controls["fileInfoTextBox"].Text);
                textForm.Close();

                string saved = Path.Combine(TestEnvironment.NewFolder(), "info.txt");
                // The save dialog is modal, so WithDialog pairs the click with a handler that
                // types the target path. The file is read only after the dialog has closed.
                TestEnvironment.WithDialog(() => Item("saveButton").PerformClick(), dialog => TestEnvironment.AnswerFileDialog(dialog, saved));
                Assert.Contains("Name: photo.jpg", File.ReadAllText(saved));
            }
        }

        [Fact]
        public void ViewersHideThePanelWhileTheSettingIsOff()
        {
            string path = Path.Combine(TestEnvironment.NewFolder(), "a.cs");
            File.WriteAllText(path, "class A { }");
            // The setting is switched off before the main form exists, so the viewer is created
            // with the panel hidden. Globals.LocalSettings is static and shared by every test in
            // the process, which is why finally switches it back on.
            Globals.LocalSettings.ShowFileInfoPanel = false;
            try
            {
                using (var main = new garnotro.Forms.MainForm())
                {
                    main.Show();
                    main.OpenInViewer(path, FileType.FromExtension(".cs"));
                    var viewer = (garnotro.Forms.IFileTypeOpener)main.MdiChildren.Single();
                    var panel = main.MdiChildren.Single().Controls.Find("fileInfoControl", true).Single();
                    Assert.False(panel.Visible);
                    // Toggling shows the panel and also saves the setting. The reload on the next
                    // line confirms the save.
                    viewer.ToggleFileInfoView();
                    Assert.True(panel.Visible);
                    Assert.True(SettingsHelper.LoadLocalSettings().ShowFileInfoPanel);
                }
            }
            finally
            {
                Globals.LocalSettings.ShowFileInfoPanel = true;
            }
        }

        [Fact]
        public void SettingsAndRecentDocumentsSurviveARestart()
        {
            string changed = null;
            // Records the last changed property name, so the test can check that assigning
            // AVVolume raises PropertyChanged with that name.
            Globals.LocalSettings.PropertyChanged += (s, e) => changed = e.PropertyName;
            Globals.LocalSettings.AVVolume = 37;
            Assert.Equal("AVVolume", changed);
            Assert.True(SettingsHelper.SaveLocalSettings(Globals.LocalSettings));
            // LoadLocalSettings returns a new settings object, so the 37 must have come through
            // the save.
            Assert.Equal(37, SettingsHelper.LoadLocalSettings().AVVolume);

            RecentDocumentsHelper.AddRecentDocument("/tmp/a.txt");
            RecentDocumentsHelper.AddRecentDocument("/tmp/b.txt");
            // Adding a.txt again moves it to the front instead of creating a second entry. The
            // order becomes a, then b.
            RecentDocumentsHelper.AddRecentDocument("/tmp/a.txt");
            // Clearing the private static list forces LoadRecentDocuments to read the entries
            // back, as a restart would.
            typeof(RecentDocumentsHelper).GetField("recentDocuments", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Take(2) is used because the stored list may hold older entries from other tests
            // after these two.
            Assert.Equal(new[] { "/tmp/a.txt", "/tmp/b.txt" }, RecentDocumentsHelper.LoadRecentDocuments().Take(2));
        }
    }
}
