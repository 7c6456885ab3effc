/*
 * Covers the ways a file reaches a viewer while the licence is expired: the command line, the home
 * screen's Open tile, and a drop onto the home screen. It also covers the activation dialog
 * refusing a key. The constructor deletes the licence file and asserts that Decide ends Expired,
 * so each opened file lands in RegisterToViewForm. ShownRegisterToView is the shared check: it
 * requires a single such child, titled with the file name, whose info panel lists that name.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro;
using garnotro.Controls;
using garnotro.Forms;
using garnotro.Helper;
using garnotro.Lic;
using Xunit;

namespace Enterprise.Tests
{
    public class OpeningTests
    {
        public OpeningTests()
        {
            File.Delete(LicUtils.GetLicensePath());
            Assert.Equal(LicenseState.Expired, LicenseManager.Decide().Result);
        }

        static RegisterToViewForm ShownRegisterToView(MainForm mainForm, string path)
        {
            var child = Assert.IsType<RegisterToViewForm>(mainForm.MdiChildren.Single());
            Assert.Equal(Path.GetFileName(path), child.Text);
            // The info panel fills in after the form is shown, so the test waits for
            // fiScrollableControl to exist before reading it.
            TestEnvironment.WaitFor(() => child.Controls.Find("fiScrollableControl", true).Any());
            Assert.Contains(child.Controls.Find("fiScrollableControl", true).Single().Controls.Cast<Control>(), c => c.Text == Path.GetFileName(path));
            return child;
        }

        [Fact]
        public void CommandLineFileOpensInRegisterToViewAndClosingBringsHomeBack()
        {
            string path = TestFiles.Jpeg(TestEnvironment.NewFolder());
            using (var mainForm = new MainForm(path))
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<HomeControl2>().Single();
                var child = ShownRegisterToView(mainForm, path);
                // The home control is hidden while a child is open, and closing the last child
                // brings it back.
                Assert.False(home.Visible);
                child.Close();
                Assert.Empty(mainForm.MdiChildren);
                Assert.True(home.Visible);
            }
        }

        [Fact]
        public void OpenTileOpensTheChosenFile()
        {
            string path = TestFiles.Wav(TestEnvironment.NewFolder());
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<HomeControl2>().Single();
                // The Open tile shows a modal file dialog, which is answered with the WAV path.
                TestEnvironment.WithDialog(() => ((SimpleButton)home.Controls["btnOpen"]).PerformClick(), dialog => TestEnvironment.AnswerFileDialog(dialog, path));
                ShownRegisterToView(mainForm, path);
            }
        }

        [Fact]
        public void DroppedFileOpensAndDroppedFolderOpensBrowse()
        {
            string folder = TestEnvironment.NewFolder();
            string path = TestFiles.Jpeg(folder);
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<HomeControl2>().Single();
                // What WinForms raises on the control under the mouse when the drop lands.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path, folder }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // OnDragDrop is protected, so reflection raises it on the home control with both a
                // file and a folder in one drop.
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(home, new object[] { drop });
                ShownRegisterToView(mainForm, path);
                // The dropped file also becomes the newest recent document.
                Assert.Equal(path, RecentDocumentsHelper.GetRecentDocuments().First());
                var explorer = Application.OpenForms.OfType<FileExplorerForm>().Last();
                Assert.Equal(folder, explorer.CurrentFolder);
                // The dropped folder opens in a browser window that lists only the JPEG created
                // there.
                Assert.Equal(new[] { "photo.jpg" }, ((ListView)explorer.Controls["listView"]).Items.Cast<ListViewItem>().Select(i => i.Text));
                explorer.Close();
            }
        }

        /// <summary>
        /// The well-formed key reaches the server once and is refused with code 33. The blank key
        /// is rejected before any request is made.
        /// </summary>
        [Theory]
        [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "The licence server refused the activation (code 33).", 1)]
        [InlineData("  ", "Please enter your licence key.", 0)]
        public void ActivateNowShowsTheRefusalAndRegistersNothing(string key, string expected, int requests)
        {
            string path = TestFiles.Jpeg(TestEnvironment.NewFolder());
            // The licence text and the server's request count are captured first, so the test can
            // show that activation changed neither the file nor the count beyond what is expected.
            string licence = LicUtils.LoadLicenseFileData();
            int requestsBefore = TestEnvironment.Server.LicenceRequests;
            using (var mainForm = new MainForm(path))
            {
                mainForm.Show();
                var child = ShownRegisterToView(mainForm, path);
                string status = null;
                TestEnvironment.WithDialog(() => ((SimpleButton)child.Controls.Find("registerButton", true).Single()).PerformClick(), dialog =>
                {
                    dialog.Controls["keyEdit"].Text = key;
                    ((SimpleButton)dialog.Controls["activateButton"]).PerformClick();
                    // The dialog's own loop runs the activation; its answer ends up in the status label.
                    var poll = new Timer { Interval = 50 };
                    poll.Tick += (s, e) =>
                    {
                        status = dialog.Controls["statusLabel"].Text;
                        // A non-empty status with the Activate button enabled again marks the end
                        // of the attempt. The timer is disposed before the dialog closes, so it
                        // stops polling.
                        if (status.Length > 0 && dialog.Controls["activateButton"].Enabled)
                        {
                            poll.Dispose();
                            dialog.Close();
                        }
                    };
                    poll.Start();
                });
                Assert.Equal(expected, status);
                Assert.Equal(requests, TestEnvironment.Server.LicenceRequests - requestsBefore);
                // A refused activation leaves the licence file exactly as it was and the state
                // Expired.
                Assert.Equal(licence, LicUtils.LoadLicenseFileData());
                Assert.Equal(LicenseState.Expired, LicenseManager.State);
                // A file opened afterwards still goes to RegisterToViewForm, so the refusal
                // unlocked nothing.
                mainForm.DoOpenFile(TestFiles.Wav(TestEnvironment.NewFolder()));
                Assert.All(mainForm.MdiChildren, child => Assert.IsType<RegisterToViewForm>(child));
            }
        }
    }
}
