/*
 * Drives the file browser and the split view through the main form: listing a folder, stepping
 * into a subfolder and back up, opening a file from the list, placing two viewers side by side,
 * and clicking the home screen's help icon. The constructor deletes the licence file and waits on
 * LicenseManager.Decide, so each test starts from the same licence state. The opened file is
 * expected in a RegisterToViewForm. Private controls are reached by their designer names, through
 * the Controls indexer or reflection.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using garnotro.Forms;
using garnotro.Lic;
using Xunit;

namespace Enterprise.Tests
{
    public class ExplorerTests
    {
        public ExplorerTests()
        {
            File.Delete(LicUtils.GetLicensePath());
            LicenseManager.Decide().Wait();
        }

        /// <summary>
        /// Replaces the selection with the one item whose text matches exactly. Single fails the
        /// test if no item or several items match. Clearing first leaves exactly one selected item,
        /// even when an earlier step selected another.
        /// </summary>
        static void Select(FileExplorerForm explorer, string text)
        {
            var list = (ListView)explorer.Controls["listView"];
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().Single(i => i.Text == text).Selected = true;
        }

        [Fact]
        public void BrowseListsAFolderGoesInAndUpAndOpensAFile()
        {
            string folder = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            string file = TestFiles.Jpeg(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "top.txt"), "x");
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                mainForm.DoOpenFileExplorer(folder);
                var explorer = Application.OpenForms.OfType<FileExplorerForm>().Last();
                var list = (ListView)explorer.Controls["listView"];
                // Subfolders show in brackets and come before files. This pair is the whole
                // listing of the folder built above.
                Assert.Equal(new[] { "[sub]", "top.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Select(explorer, "[sub]");
                // OpenSelected on a folder item changes CurrentFolder. On the file item further
                // down, it opens a viewer in the main form instead.
                explorer.OpenSelected(false);
                Assert.Equal(Path.Combine(folder, "sub"), explorer.CurrentFolder);
                explorer.GoUp();
                Assert.Equal(folder, explorer.CurrentFolder);
                explorer.ShowFolder(Path.Combine(folder, "sub"));
                Select(explorer, "photo.jpg");
                explorer.OpenSelected(false);
                // The only MDI child is the viewer for photo.jpg, and it reports the full path
                // that TestFiles.Jpeg wrote.
                Assert.Equal(file, Assert.IsType<RegisterToViewForm>(mainForm.MdiChildren.Single()).GetCurrentFilePath());
                explorer.Close();
            }
        }

        [Fact]
        public void SplitViewShowsBothFilesSideBySide()
        {
            string folder = TestEnvironment.NewFolder();
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                mainForm.DoOpenFile(TestFiles.Jpeg(folder));
                // DoExplorerOpenFile with true must end with both files visible together, as
                // checked below.
                mainForm.DoExplorerOpenFile(TestFiles.Wav(folder), true);
                // Sorting by Left makes index 0 the left pane. Normal state, equal Top and
                // non-overlapping edges mean the two viewers sit beside each other rather than
                // maximised or stacked.
                var children = mainForm.MdiChildren.OrderBy(c => c.Left).ToArray();
                Assert.Equal(2, children.Length);
                Assert.All(children, c => Assert.Equal(FormWindowState.Normal, c.WindowState));
                Assert.Equal(children[0].Top, children[1].Top);
                Assert.True(children[0].Right <= children[1].Left);
            }
        }

        [Fact]
        public void HelpIconOpensTheHelpLink()
        {
            string opened = TestFiles.FakeBrowser();
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<garnotro.Controls.HomeControl2>().Single();
                ((Control)home.Controls["helpPictureEdit"]).GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(home.Controls["helpPictureEdit"], new object[] { System.EventArgs.Empty });
                // The wait polls until the URL handed to the browser appears in the file from
                // TestFiles.FakeBrowser. Only the start is compared, because the query ends with a
                // value after v= that the test does not fix.
                TestEnvironment.WaitFor(() => File.Exists(opened));
                Assert.StartsWith("https://vendor.example/rd/garnotro4/links.php?l=help_me_decide&v=", File.ReadAllText(opened));
            }
        }
    }
}
